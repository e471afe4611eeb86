/*
 * Adapts a TRSession to ITRApplyAssessmentOwner. The owner SID is the session's own SID, and both
 * the testing SID and the TRTesting come from the session's TestingSID.
 */
using System;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.TestingRun.Session;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
	public class TRApplyAssessmentOwnerSession : ITRApplyAssessmentOwner
	{
		private TRSession session = null;

		public TRApplyAssessmentOwnerSession(TRSession session)
		{
			// Debug.Assert is compiled only into debug builds, so the non-null requirement is
			// checked there and nowhere else.
			Debug.Assert(session != null);

			this.session = session;
		}

		#region ITRApplyAssessmentOwner Members

		public String GetTRApplyAssessmentOwnerSID()
		{
			return this.session.GetSID();
		}

		public String GetTRTestingSID()
		{
			return this.session.TestingSID;
		}

		public TRTesting GetTRTesting()
		{
			// Calls TRTesting.MakeWithSID on every call; this class stores no TRTesting of its
			// own.
			return TRTesting.MakeWithSID(this.GetTRTestingSID());
		}

		#endregion
	}
}
