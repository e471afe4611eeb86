/*
 * Declares a lookup that resolves a TRAssessment from its SID string.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
	public interface ITRAssessmentSource
	{
		TRAssessment GetTRAssessmentBySID(String assessmentSID);
	}
}
