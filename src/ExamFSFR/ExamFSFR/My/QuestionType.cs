/*
 * Question kinds; None is -1 and String starts at 1, so 0 names nothing.
 */
using System;

namespace ExamFSFR.My
{
	public enum QuestionType
	{
		None = -1,
		String = 1,
		Picture,
		Table
	}
}
