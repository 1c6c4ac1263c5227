/*
 * Seventeen statistic kinds numbered 0 to 16, from Exam through TeamListForId; Exam is the
 * default.
 */
namespace ExamFSFR.My
{
	public enum StatisticType
	{
		Exam,
		Train,
		Exam_and_Train,
		Page,
		Section,
		Citing,
		Editions,
		Articles,
		Team,
		ArticlesAuthors,
		Referee,
		RefereeForId,
		Represent,
		Edition,
		EditionForId,
		Organization,
		TeamListForId
	}
}
