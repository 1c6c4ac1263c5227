/*
 * Status values: one Demo state and five Real states, numbered from 0.
 */
using System;

namespace ExamFSFR.My.Enum
{
	public enum StatusTrenajer
	{
		Demo,
		Real_Active,
		Real_Passive,
		Real_Expire,
		Real_Disable,
		Real_Need_Synchronize
	}
}
