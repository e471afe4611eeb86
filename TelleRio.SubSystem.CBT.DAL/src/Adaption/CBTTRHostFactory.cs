/*
 * Converts between CBT_TR_HOST rows and TRHost objects in both directions. Loading turns the row's
 * TESTING SID back into a testing object through the supplied source. Saving stores only that
 * testing's SID, and a null input gives null either way.
 */
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Host;
using TelleRio.SubSystem.CBT.Model.Host;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    public static class CBTTRHostFactory
    {

        public static TRHost MakeTestingHostFromEntity(CBT_TR_HOST entity_TestingHost, ITRTestingSource testingSource) {
            if (entity_TestingHost == null)
                return null;
            HostInfo hostInfo = new HostInfo(entity_TestingHost.NAME, entity_TestingHost.MAC, entity_TestingHost.IP);
            // testingSource is dereferenced here, so it must be non-null whenever the entity is
            // non-null.
            return new TRHost(entity_TestingHost.SID, hostInfo, testingSource.GetTRTestingBySID(entity_TestingHost.TESTING));
        }

        public static CBT_TR_HOST MakeEntityFromTestingHost(TRHost testingHost) {
            if (testingHost == null)
                return null;
            // This check runs only in debug builds. In release builds a host without a testing
            // throws at the next line when Testing.SID is read.
            System.Diagnostics.Debug.Assert(testingHost.Testing != null);
            return new CBT_TR_HOST(testingHost.SID, testingHost.HostInfo.Name, testingHost.HostInfo.MAC, testingHost.HostInfo.IP, testingHost.Testing.SID);
        }

    }
}
