namespace ExamFSFR.My
{
	public enum ResultMapItemStyle
	{
		NoSelect,
		NoneAnswer,
		RightAnswer,
		WrongAnswer
	}
}
