/*
 * Converts in both directions between the WELSAVIO_CBT_TESTING_PAPER entity and the
 * NCRECBTTestingPaper model, and maps a sequence of entities into an NCRECBTTestingPaperList.
 * Going to the model, the owning testing is resolved through an ICBTTestingSource only when one is
 * passed; going back, only its SID is stored.
 */
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType.Key;
using TelleRio.SubSystem.CBT.Model.DataContent;

using TALVEVEX.WELSAVIO.CBT.Model;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    public static class NCRECBTTestingPaperFactory
    {
        /// <summary>
        /// Returns null for a null entity. The stored integer using-state becomes a UsingState
        /// object, and Testing is assigned only when a source is given.
        /// </summary>
        public static NCRECBTTestingPaper MakeTestingPaperFromEntity(WELSAVIO_CBT_TESTING_PAPER entityPaper,ICBTTestingSource testingSource=null)
        {
            if (null == entityPaper)
            {
                return null;
            }
            else
            {
                NCRECBTTestingPaper testingPaper = new NCRECBTTestingPaper(entityPaper.SID, entityPaper.NAME, entityPaper.CODE, entityPaper.EFFECTIVE_BEGIN_TIME, entityPaper.EFFECTIVE_END_TIME, entityPaper.DATA_NAME, TelleRio.Biz.DataField.UsingState.ConvertFromInteger(entityPaper.DATA_CONTENT_USING_STATE), entityPaper.DATA_CONTENT);
                if (null != testingSource)
                {
                    // The lookup result is cast to NCRECBTTesting, so a source returning another
                    // type throws InvalidCastException, while a null result leaves Testing null.
                    testingPaper.Testing = (NCRECBTTesting)testingSource.GetCBTTestingBySID(entityPaper.TESTING);
                }
                return testingPaper;
            }
        }
        public static NCRECBTTestingPaperList MakeTestingPaperFromEntities(IEnumerable<WELSAVIO_CBT_TESTING_PAPER> entityPapers, ICBTTestingSource testingSource)
        {
            NCRECBTTestingPaperList cbtTestingPaperList = new NCRECBTTestingPaperList();
            // Entities are converted in order, and a null element adds a null entry rather than
            // being skipped.
            foreach (WELSAVIO_CBT_TESTING_PAPER entityPaper in entityPapers)
            {
                cbtTestingPaperList.Add(MakeTestingPaperFromEntity(entityPaper, testingSource));
            }
            return cbtTestingPaperList;
        }

        public static WELSAVIO_CBT_TESTING_PAPER MakeEntityFromTestingPaper(NCRECBTTestingPaper testingPaper)
        {
            if (null == testingPaper)
            {
                return null;
            }
            else
            {
                // The linked testing is reduced to its SID and the using state to its integer
                // value.
                return new WELSAVIO_CBT_TESTING_PAPER(testingPaper.GetSID(), testingPaper.GetTestingSID(), testingPaper.GetName(), testingPaper.GetCode(), testingPaper.EffectiveBeginTime, testingPaper.EffectiveEndTime, testingPaper.GetDataName(), testingPaper.GetDataContentUsingStateValue(), testingPaper.DataContent);
            }
        }
    }
}
