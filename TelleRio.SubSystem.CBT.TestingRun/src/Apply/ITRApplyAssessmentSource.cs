/*
 * Declares a lookup that resolves a TRApplyAssessment from its SID string.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
	public interface ITRApplyAssessmentSource
	{
		TRApplyAssessment GetTRApplyAssessmentBySID(String applyAssessmentSID);
	}
}
