/*
 * Tests the services that build the sign-in choices: exams, the testings a candidate may pick by
 * test code, and the assessments of a testing for a candidate. Extra rows that should be filtered
 * out are added to the store: an expired testing, a disabled testing and an assessment not in use.
 * With those filtered, only the seeded E1, T1 and A1 should remain. Other tests check that an
 * empty or unknown test code raises the candidate-not-found exception, and that deleting one
 * testing removes its candidate and assessment rows while another testing stays.
 */
using System.Linq;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Candidate.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.CandidateAssessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Exam.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Time;
using Xunit;

namespace TRServiceTests
{
    public class SigningTests
    {
        [Fact]
        public void SignInChoicesKeepOnlyEnabledAndEffective()
        {
            using (var store = new Store())
            {
                // T2 has using state 1 like T1, but its effective period ended yesterday.
                store.AddTesting("T2", 1, System.DateTime.Now.AddDays(-1));   // expired
                // T3 is still inside its effective period, but its using state is 0.
                store.AddTesting("T3", 0, System.DateTime.Now.AddDays(1));    // disabled
                // K1 is also enrolled in T2 under the same test code C1. A lookup by C1 therefore
                // finds a second candidate row, and the expired T2 has to be dropped from it.
                store.Factory.GetCBTTRCandidateDAO().InsertCandidateWithoutPhotoDataContent(new TelleRio.SubSystem.CBT.DAL.Entity.CBT_TR_CANDIDATE("K1", "T2", "Li", "C1", "ID1", "", "", "", "", 0));
                // AddAssessment also gives K1 a candidate-assessment row for A2, so only the state
                // of 0 keeps A2 out of the choices.
                store.AddAssessment("T1", "A2", 0);                           // not in use
                var testings = new CBTTRTestingQueryService(store.Factory);
                var candidates = new CBTTRCandidateQueryService(store.Factory, testings);
                // The store's effective windows are set relative to DateTime.Now, yesterday to
                // tomorrow, so the system clock gives the same outcome whenever the test runs.
                var time = new SystemTestingRunTimeSource();

                var exams = new CBTTRSigningCandidateExamSelectService(new CBTTRExamService(store.Factory)).GetSigningCandidateExams();
                // The same candidate query service fills both candidate parameters. "C1" is K1's
                // test code and "E1" is the exam that T1 belongs to.
                var testingChoices = new CBTTRSigningCandidateTestingSelectService(time, candidates, candidates, testings).GetSigningCandidateTestings("C1", "E1");
                var assessments = new CBTTRSigningCandidateAssessmentSelectService(time,
                    new CBTTRAssessmentQueryService(store.Factory, testings), new CBTTRCandidateAssessmentQueryService(store.Factory))
                    .GetSigningCandidateAssessments("T1", "K1");

                // The results are cast to their model types before their SIDs are compared with
                // the single expected SID.
                Assert.Equal(new[] { "E1" }, exams.Cast<TRExam>().Select(x => x.SID));
                Assert.Equal(new[] { "T1" }, testingChoices.Cast<TRTesting>().Select(x => x.SID));
                Assert.Equal(new[] { "A1" }, assessments.Cast<TRAssessment>().Select(x => x.SID));
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("NOPE")]
        public void UnknownTestCodeIsRefused(string testCode)
        {
            using (var store = new Store())
            {
                var testings = new CBTTRTestingQueryService(store.Factory);
                var candidates = new CBTTRCandidateQueryService(store.Factory, testings);
                var service = new CBTTRSigningCandidateTestingSelectService(new SystemTestingRunTimeSource(), candidates, candidates, testings);

                // The store's only test code is C1, so both the empty string and "NOPE" match no
                // candidate.
                Assert.Throws<TRCandidateNotFoundException>(() => service.GetSigningCandidateTestings(testCode));
            }
        }

        [Fact]
        public void DeleteTestingRemovesItsRecordsOnly()
        {
            using (var store = new Store())
            {
                // T9 is a second effective testing with no candidate or assessment rows. It stays
                // in the store to show that the delete reaches only T1.
                store.AddTesting("T9", 1, System.DateTime.Now.AddDays(1));
                new CBTTRTestingDeleteService(store.Factory).DeleteTestingBySID("T1");

                // After the delete, T1's testing row, K1's candidate row under T1 and T1's
                // assessments are all expected to be gone.
                Assert.Null(store.Factory.GetCBTTRTestingDAO().LoadTRTestingBySID("T1"));
                Assert.Null(store.Factory.GetCBTTRCandidateDAO().LoadCandidateBySID("K1", "T1"));
                Assert.Empty(store.Factory.GetCBTTRAssessmentDAO().LoadTRAssessmentsByTesting("T1"));
                Assert.NotNull(store.Factory.GetCBTTRTestingDAO().LoadTRTestingBySID("T9"));
            }
        }
    }
}
