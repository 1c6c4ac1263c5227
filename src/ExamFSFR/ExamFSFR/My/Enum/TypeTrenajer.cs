/*
 * Kinds numbered from 1 in declared order, so Exam1 is 4 and Exam7_Comment is 19; only ExamBase,
 * Exam1 and Exam5 have Task members.
 */
using System;

namespace ExamFSFR.My.Enum
{
	public enum TypeTrenajer
	{
		ExamBase = 1,
		ExamBase_Comment,
		ExamBase_Task,
		Exam1,
		Exam1_Comment,
		Exam1_Task,
		Exam2,
		Exam2_Comment,
		Exam3,
		Exam3_Comment,
		Exam4,
		Exam4_Comment,
		Exam5,
		Exam5_Comment,
		Exam5_Task,
		Exam6,
		Exam6_Comment,
		Exam7,
		Exam7_Comment
	}
}
