/*
 * Declares two ways of picking one TRSession from a sequence: a valid one and the latest one.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.TestingRun.Session;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Session
{
	public interface ITRSessionSelectService
	{
        TRSession GetValidSession(IEnumerable<TRSession> sessions);
        TRSession GetLatestSession(IEnumerable<TRSession> sessions);
	}
}
