/*
 * Declares a lookup that resolves a TRExam from its SID string.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Exam
{
	public interface ITRExamSource
	{
		TRExam GetTestingRunExamBySID(String examSID);
	}
}
