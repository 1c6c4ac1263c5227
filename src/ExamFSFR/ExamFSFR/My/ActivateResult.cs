/*
 * Three activation outcomes; Valid is 0, so it is the default value.
 */
namespace ExamFSFR.My
{
	public enum ActivateResult
	{
		Valid,
		Invalid,
		Noread
	}
}
