/*
 * Form modes for exam and training, each stopped, stopped with result, or started.
 */
namespace ExamFSFR
{
	public enum FormState
	{
		None,
		Exam_stop,
		Exam_stop_with_result,
		Exam_start,
		Train_stop,
		Train_stop_with_result,
		Train_start
	}
}
