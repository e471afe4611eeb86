/*
 * Declares saving of a TRSessionLogin and updates to its last communication time, login state and
 * login address, each addressed by session SID; the lookup takes an optional session source that
 * defaults to null.
 */
using static TelleRio.Biz.DataField.LoginState;
using TelleRio.SubSystem.CBT.TestingRun.Session;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Session
{
	public interface ITRSessionLoginService
	{
        void SaveSessionLogin(TRSessionLogin sessionLogin);
        void UpdateSessionLoginLastCommTime(string sessionSID);
        void UpdateSessionLoginState(string sessionSID, LoginStateValue loginState);
        void UpdateSessionLoginAddress(string sessionSID, string loginAddress);
        TRSessionLogin GetSessionLoginBySessionSID(string sessionSID, ITRSessionSource sessionSource = null);
	}
}
