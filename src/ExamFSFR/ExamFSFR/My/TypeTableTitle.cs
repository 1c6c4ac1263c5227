/*
 * Table title placement, None, Top or Left; None is the default.
 */
namespace ExamFSFR.My
{
	public enum TypeTableTitle
	{
		None,
		Top,
		Left
	}
}
