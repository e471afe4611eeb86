/*
 * Declares session lookups by SID or by current token, plus a list of the sessions created by one
 * account within a testing.
 */
using TelleRio.SubSystem.CBT.TestingRun.Session;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Session
{
	public interface ITRSessionQueryService
	{
        TRSession GetSessionBySID(string sessionSID);
        TRSession GetSessionByCurrentToken(string currToken);
        TRSessionList GetSessionsByCreateAccount(string testingSID, string accountSID);
	}
}
