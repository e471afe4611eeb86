/*
 * Declares a lookup that resolves a TRApplyAssessmentPaper from its SID string.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
	public interface ITRApplyAssessmentPaperSource
	{
		TRApplyAssessmentPaper GetTRApplyAssessmentPaperBySID(String applyAssessmentPaperSID);
	}
}
