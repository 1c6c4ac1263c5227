/*
 * Alignment starts at 1; Center's explicit 3 equals its implicit value, so Justify is 4.
 */
namespace ExamFSFR
{
	public enum TextAlign
	{
		Left = 1,
		Right,
		Center = 3,
		Justify
	}
}
