/*
 * Four remark modes from None (0) through Popup (3).
 */
using System;

namespace ExamFSFR.My.Enum
{
	public enum eRemarkType
	{
		None,
		Some,
		All,
		Popup
	}
}
