/*
 * Converts computer-test arrangement records between the stored WELSAVIO_CBT_TESTING_ARRANGE row
 * and the NCRECBTTestingArrange model. Reading handles one row at a time in
 * MakeTestingArrangeFromEntity. It turns the candidate, assessment and open SIDs into model
 * objects by asking the three sources the caller passes in. The list method repeats this for each
 * row. Writing goes the other way and copies only SIDs and the seat, so it needs no source.
 */
using TelleRio.SubSystem.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.SQLServer;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using System.Diagnostics;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    /// <summary>
    /// 机试安排模型工厂
    /// </summary>
    public static class NCRECBTTestingArrangeFactory
    {
        #region 机试安排

        /// <summary>
        /// Builds the arrangement by resolving the candidate, assessment and open SIDs through the
        /// three sources; a lookup whose result is not the WELSAVIO type passes null through the
        /// "as" cast instead of throwing.
        /// </summary>
        public static NCRECBTTestingArrange MakeTestingArrangeFromEntity(
            WELSAVIO_CBT_TESTING_ARRANGE entity_TestingArrange,
            ICBTTestingOpenSource testingOpenSource,
            ICBTTestingCandidateSource testingCandidateSource,
            ICBTTestingAssessmentSource testingAssessmentSource)
        {
            // Debug.Assert checks only in debug builds. In a release build a null source is not
            // caught here and fails with a NullReferenceException when its lookup is called below.
            Debug.Assert(testingOpenSource != null);
            Debug.Assert(testingCandidateSource != null);
            Debug.Assert(testingAssessmentSource != null);

            // This check comes after the asserts but before any lookup, so a null row returns null
            // without calling any source.
            if (entity_TestingArrange == null)
            {
                return null;
            }

            return new NCRECBTTestingArrange(
                entity_TestingArrange.SID,
                testingCandidateSource.GetCBTTestingCandidateBySID(entity_TestingArrange.TESTING_CANDIDATE) as NCRECBTTestingCandidate,
                testingAssessmentSource.GetCBTTestingAssessmentBySID(entity_TestingArrange.TESTING_ASSESSMENT) as NCRECBTTestingAssessment,
                testingOpenSource.GetCBTTestingOpenBySID(entity_TestingArrange.TESTING_OPEN) as NCRECBTTestingOpen,
                entity_TestingArrange.TESTING_SEAT
                );
        }

        public static NCRECBTTestingArrangeList MakeTestingArrangesFromEntities(
            IEnumerable<WELSAVIO_CBT_TESTING_ARRANGE> entity_TestingArranges, 
            ICBTTestingOpenSource testingOpenSource,
            ICBTTestingCandidateSource testingCandidateSource,
            ICBTTestingAssessmentSource testingAssessmentSource)
        {
            // Only the open source is asserted here. The other two are asserted inside
            // MakeTestingArrangeFromEntity, once for every entity.
            Debug.Assert(testingOpenSource != null);

            NCRECBTTestingArrangeList testingArrangeList = new NCRECBTTestingArrangeList();

            // A null sequence throws here, and an empty one gives an empty list. A null element is
            // not skipped; it adds a null item to the list.
            foreach (WELSAVIO_CBT_TESTING_ARRANGE entity in entity_TestingArranges)
            {
                testingArrangeList.Add(MakeTestingArrangeFromEntity(entity, testingOpenSource, testingCandidateSource, testingAssessmentSource));
            }

            return testingArrangeList;
        }

        public static WELSAVIO_CBT_TESTING_ARRANGE MakeEntityFromTestingArrange(NCRECBTTestingArrange testingArrange)
        {
            if (testingArrange == null)
            {
                return null;
            }

            // Each related item is written as the SID the model returns for it. The sixth value,
            // from GetTestingSID, has no counterpart when reading, because
            // MakeTestingArrangeFromEntity does not pass any testing SID from the row to the
            // model.
            WELSAVIO_CBT_TESTING_ARRANGE entity_TestingArrange = new WELSAVIO_CBT_TESTING_ARRANGE(
                testingArrange.SID,
                testingArrange.GetTestingCandidateSID(),
                testingArrange.GetTestingAssessmentSID(),
                testingArrange.GetTestingOpenSID(),
                testingArrange.TestingSeat,
                testingArrange.GetTestingSID()
                );

            return entity_TestingArrange;
        }

        #endregion
    }
}
