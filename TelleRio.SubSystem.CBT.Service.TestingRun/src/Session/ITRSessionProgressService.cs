/*
 * Declares reading and saving of a session's current TRSessionProcess; here, unlike the login
 * lookup, the session source argument is required.
 */
using TelleRio.SubSystem.CBT.TestingRun.Session;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Session
{
	public interface ITRSessionProgressService
	{
        TRSessionProcess GetCurrentSessionProcessBySessionSID(string sessionSID, ITRSessionSource sessionSource);
		void SaveCurrentSessionProcess(TRSessionProcess sessionProcess);
	}
}
