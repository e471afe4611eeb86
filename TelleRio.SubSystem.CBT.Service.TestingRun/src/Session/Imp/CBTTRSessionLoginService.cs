/*
 * Writes and reads session login data through the session DAO supplied by the injected factory.
 * Each update method makes one DAO update call and treats an affected-row count below 1 as
 * failure, throwing the exception from MakeOneButZero. Because of that, a missing session row
 * surfaces as an exception rather than a silent no-op. The read method maps the loaded entity back
 * into a TRSessionLogin bound to a session source.
 */
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Exception;
using TelleRio.SubSystem.CBT.TestingRun.Session;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Session.Imp
{
    public class CBTTRSessionLoginService : ITRSessionLoginService
    {
        private ICBTTRDAOFactory testingRunDAOFactory;

        public CBTTRSessionLoginService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        /// <summary>
        /// The DAO is requested from the factory on every call rather than kept in a field.
        /// </summary>
        protected ICBTTRSessionDAO GetCBTTestingRunSessionDAO()
        {
            return testingRunDAOFactory.GetCBTTRSessionDAO();
        }

        public void SaveSessionLogin(TRSessionLogin sessionLogin)
        {
            // The domain object is converted to an entity before the update. An update touching no
            // row throws.
            if (this.GetCBTTestingRunSessionDAO().UpdateSessionLogin(CBTTRSessionLoginFactory.MakeEntityFromTestingRunSessionLogin(sessionLogin)) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        public void UpdateSessionLoginLastCommTime(string sessionSID)
        {
            // No time value is passed from here; the DAO method is responsible for the timestamp
            // it writes.
            if (this.GetCBTTestingRunSessionDAO().UpdateSessionLoginLastCommTimeWithCurrentTime(sessionSID) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        public void UpdateSessionLoginState(string sessionSID, LoginState.LoginStateValue loginState)
        {
            // The enum value is stored as the integer produced by LoginState.ConvertToInteger.
            if (this.GetCBTTestingRunSessionDAO().UpdateSessionLoginState(sessionSID, LoginState.ConvertToInteger(loginState)) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        public void UpdateSessionLoginAddress(string sessionSID, string loginAddress)
        {
            if (this.GetCBTTestingRunSessionDAO().UpdateSessionLoginAddress(sessionSID, loginAddress) < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        public TRSessionLogin GetSessionLoginBySessionSID(string sessionSID, ITRSessionSource sessionSource = null)
        {
            // An omitted source is replaced with TempObjectTRSessionSource.GetInstance(), so the
            // mapping always receives a non-null source.
            if (sessionSource == null)
            {
                sessionSource = TempObjectTRSessionSource.GetInstance();
            }
            return CBTTRSessionLoginFactory.MakeTestingRunSessionLoginFromEntity(this.GetCBTTestingRunSessionDAO().LoadSessionLoginBySessionSID(sessionSID), sessionSource);
        }
    }
}
