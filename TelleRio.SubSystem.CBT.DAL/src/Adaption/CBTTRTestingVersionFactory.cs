/*
 * Converts testing versions between the CBT_TR_TESTING_VERSION entity and the TRTestingVersion
 * model, with the owning TRTesting supplied by the caller on load and reduced to its SID on save.
 */
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    public class CBTTRTestingVersionFactory
    {
        public static TRTestingVersion MakeTestingVersionFromEntity(
            CBT_TR_TESTING_VERSION entity_TestingVersion,
            TRTesting testing)
        {
            // Only SID, creation time and SEQ come from the entity; no content value is passed to
            // this constructor.
            return new TRTestingVersion(
                entity_TestingVersion.SID,
                entity_TestingVersion.CREATE_TIME,
                testing,
                entity_TestingVersion.SEQ);
        }

        public static CBT_TR_TESTING_VERSION MakeEntityFromTestingVersion(
            TRTestingVersion testingVersion)
        {
            return new CBT_TR_TESTING_VERSION(
                testingVersion.SID,
                testingVersion.CreateTime,
                testingVersion.Testing.SID,
                testingVersion.Seq,
                testingVersion.Content);
        }

    }
}
