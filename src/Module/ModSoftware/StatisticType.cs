namespace ExamFSFR.My
{
	public enum StatisticType
	{
		Exam,
		Train,
		Exam_and_Train
	}
}
