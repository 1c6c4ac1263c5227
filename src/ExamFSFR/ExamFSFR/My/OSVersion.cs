/*
 * Windows versions plus X64, with Unknown as the zero default.
 */
namespace ExamFSFR.My
{
	public enum OSVersion
	{
		Unknown,
		Windows_3,
		Windows_NT_4,
		Windows_95,
		Windows_98,
		Windows_Server_2000,
		Windows_Server_2003,
		Windows_XP,
		Windows_Vista,
		Windows_7,
		X64
	}
}
