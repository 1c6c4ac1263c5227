/*
 * Eleven result map item styles numbered 0 to 10; NoSelect is the default.
 */
namespace ExamFSFR.My
{
	public enum ResultMapItemStyle
	{
		NoSelect,
		NoneAnswer,
		RightAnswer,
		WrongAnswer,
		AllNoAnswer,
		NoAnswer,
		Right,
		RightGray,
		Wrong,
		WrongGray,
		WrongYellow
	}
}
