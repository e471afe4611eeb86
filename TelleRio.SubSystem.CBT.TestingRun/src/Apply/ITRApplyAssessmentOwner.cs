/*
 * Declares an owner that reports its own SID, its testing SID and the matching TRTesting object.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
	public interface ITRApplyAssessmentOwner
	{
		String GetTRApplyAssessmentOwnerSID();
		String GetTRTestingSID();
		TRTesting GetTRTesting();
	}
}
