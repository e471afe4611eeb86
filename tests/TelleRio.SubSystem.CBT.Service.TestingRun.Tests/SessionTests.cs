/*
 * Tests the session login service against a store seeded with one session row, S1. The first test
 * saves a login, changes its address and reads it back. The second updates the address of a
 * session that does not exist.
 */
using System;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Exception;
using TelleRio.SubSystem.CBT.Service.TestingRun.Session.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Session;
using Xunit;

namespace TRServiceTests
{
    public class SessionTests
    {
        [Fact]
        public void SessionLoginIsSavedAndUpdated()
        {
            using (var store = new Store())
            {
                // Seeds session row S1, which every later call in this test addresses by SID.
                store.Factory.GetCBTTRSessionDAO().InsertSession(new CBT_TR_SESSION("S1", DateTime.Now, "K1", 0, 1, "tok", "", "T1", 1));
                var service = new CBTTRSessionLoginService(store.Factory);

                service.SaveSessionLogin(new TRSessionLogin(TRSession.MakeWithSID("S1"), LoginState.LoginStateValue.Online, "host-a", DateTime.Now));
                // Only the address is changed. The assertions expect the Online state saved just
                // before to survive, and "host-b" to replace "host-a".
                service.UpdateSessionLoginAddress("S1", "host-b");
                var login = service.GetSessionLoginBySessionSID("S1");

                Assert.Equal(LoginState.LoginStateValue.Online, login.LoginState);
                Assert.Equal("host-b", login.LoginAddress);
            }
        }

        [Fact]
        public void UpdatingAnUnknownSessionFails()
        {
            using (var store = new Store())
            {
                // "nope" matches no session row. The test expects the DAL's unexpected-result
                // exception rather than a silent no-op.
                Assert.Throws<CBTDBOperateResultNotExpectedException>(() => new CBTTRSessionLoginService(store.Factory).UpdateSessionLoginAddress("nope", "x"));
            }
        }
    }
}
