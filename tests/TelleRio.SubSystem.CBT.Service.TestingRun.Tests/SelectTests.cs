/*
 * Tests how a paper is picked for an assessment, using the seeded SQLite store. A template
 * assessment holds two papers with different stored use counts. It goes through the select service
 * with a min-count selector, and the selector and the select call share one counting service over
 * the same DAO. The test checks which paper is picked and that its count goes up. A second test
 * checks that confirming a paper with no count row raises the DAL's unexpected-result exception.
 */
using System;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Paper.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using Xunit;

namespace TRServiceTests
{
    public class SelectTests
    {
        [Fact]
        public void LeastUsedPaperIsSelectedFromTheTemplateAndCounted()
        {
            using (var store = new Store())
            {
                var dao = store.Factory.GetCBTTRAssessmentPaperDAO();
                var template = TRAssessment.MakeWithSID("A1");
                foreach (var paper in new[] { "P1", "P2" })
                {
                    // P1 is stored with a use count of 5 and P2 with 2, so P2 is the least-used
                    // paper. Each row carries testing T1 and assessment A1, the same keys the
                    // counting service is built with.
                    dao.InsertTRAssessmentPaper(new CBT_TR_ASSESSMENT_PAPER(paper, "A1", "T1", DateTime.Now, 1, DateTime.Now, DateTime.Now, paper == "P1" ? 5 : 2, "", ""));
                    template.AddPaper(new TRPaper(paper, paper, DateTime.Now));
                }
                // One counting instance is handed to both the selector and SelectFromTemplate, so
                // the counts it reads for the choice are the ones it then confirms.
                var counting = new CBTTRAssessmentPaperSelectCountingService("T1", "A1", dao);

                var assessment = new CBTTRAssessmentSelectServiceImp().SelectFromTemplate(template, new CBTTestingRunAssessmentPaperSelectMinServiceImp(1, counting), counting);

                Assert.Equal(new[] { "P2" }, assessment.Papers.Select(x => x.SID));
                // P2 started at 2, and one confirmed selection makes it 3.
                Assert.Equal(3, dao.LoadTRPaperUsingCountsByAssessment("T1", "A1")["P2"]);
            }
        }

        [Fact]
        public void CountingAPaperWithoutCountRowFails()
        {
            using (var store = new Store())
            {
                var counting = new CBTTRAssessmentPaperSelectCountingService("T1", "A1", store.Factory.GetCBTTRAssessmentPaperDAO());

                // A fresh store has no paper count rows for T1/A1, so confirming "PX" has no row
                // to update and is expected to throw.
                Assert.Throws<TelleRio.SubSystem.CBT.DAL.Exception.CBTDBOperateResultNotExpectedException>(() => counting.ConfirmSelectTRPaper(new TRPaper("PX", "PX", DateTime.Now)));
            }
        }
    }
}
