/*
 * Four training modes: ByNum (0), then three random variants.
 */
namespace ExamFSFR.My
{
	public enum TypeTraining
	{
		ByNum,
		RandomChapter,
		RandomAll,
		RandomSomeChapter
	}
}
