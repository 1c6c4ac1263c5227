/*
 * Server outcome codes numbered from 1, so the default zero matches no member.
 */
namespace ExamFSFR.BL
{
	public enum ServerResult
	{
		OK = 1,
		Error_KEY_NOT_EXIST,
		Error_KEY_LOCK,
		Error_KEY_EXPIRE,
		Error_KEY_MAX,
		Error_EXIST_ACTIVE_KEY,
		Error_TYPE_TRENAJER,
		Error_NO_DATA_READ,
		Error_PROCESS,
		Error_COMPUTER_PARAM
	}
}
