/*
 * Declares a lookup that resolves a TRSession from its SID string.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.Session;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
	public interface ITRSessionSource
	{
		TRSession GetTRSessionBySID(String sessionSID);
	}
}
