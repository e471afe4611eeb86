/*
 * Finds the testings a candidate can sign in to from a candidate test code. The code is verified
 * and mapped to testing SIDs, and those testings are loaded. Only testings that are enabled and
 * effective at the time-source's current time are kept, newest-created first. The two public
 * overloads follow the same steps and differ only in whether the testing query is scoped by an
 * exam SID.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate.Imp
{
    using System;

    using TelleRio.SubSystem.CBT.TestingRun.Testing;
    using TelleRio.SubSystem.CBT.TestingRun.Time;
    using TelleRio.SubSystem.CBT.Service.TestingRun.Testing;
    using TelleRio.Infrastructure.DataType;

    public class CBTTRSigningCandidateTestingSelectService : ITRSigningCandidateTestingSelectService
    {
        /// <summary>
        /// Supplies "now" for the effectiveness check in place of reading the system clock
        /// directly.
        /// </summary>
        private ITRTimeSource trTimeSource;
        private ITRCandidateQueryService trCandidateQueryService;
        private ITRCandidateVerifyService trCandidateVerifyService;
        private ITRTestingQueryService trTestingQueryService;

        public CBTTRSigningCandidateTestingSelectService(ITRTimeSource trTimeSource,
            ITRCandidateQueryService trCandidateQueryService, ITRCandidateVerifyService trCandidateVerifyService,
            ITRTestingQueryService trTestingQueryService)
        {
            this.trTimeSource = trTimeSource;
            this.trCandidateQueryService = trCandidateQueryService;
            this.trCandidateVerifyService = trCandidateVerifyService;
            this.trTestingQueryService = trTestingQueryService;
        }

        protected ITRTimeSource GetTRTimeSource()
        {
            return trTimeSource;
        }

        protected ITRCandidateQueryService GetTRCandidateQueryService()
        {
            return trCandidateQueryService;
        }

        protected ITRCandidateVerifyService GetTRCandidateVerifyService()
        {
            return trCandidateVerifyService;
        }

        protected ITRTestingQueryService GetTRTestingQueryService()
        {
            return trTestingQueryService;
        }

        #region ITRSigningCandidateTestingSelectService成员

        /// <summary>
        /// Returns TRTestingList.Empty when the code maps to no testing SIDs. The verification
        /// call's result is not used here, so it can stop the call only by throwing.
        /// </summary>
        public ITRTestingCollection GetSigningCandidateTestings(string candidateTestCode, string examSID)
        {
            ITRCandidateQueryService candidateQueryService = this.GetTRCandidateQueryService();
            ITRCandidateVerifyService candidateVerifyService = this.GetTRCandidateVerifyService();
            ITRTestingQueryService testingQueryService = this.GetTRTestingQueryService();

            // Verification runs before any lookup, so if it throws, no candidate or testing query
            // is made.
            trCandidateVerifyService.VerifyCandidateTestCode(candidateTestCode);

            IdentifierList testingSIDs =
                this.GetTRCandidateQueryService().GetTestingSIDsByTestCode(candidateTestCode);

            if (testingSIDs.IsEmpty())
            {
                // The empty result returns before the testing query runs or the clock is read.
                return TRTestingList.Empty;
            }

            ITRTestingCollection testings = testingQueryService.GetTRTestingsBySIDs(examSID, testingSIDs);
            
            // The time is read once, so every testing is judged against the same instant.
            DateTime now = this.GetTRTimeSource().GetDateTimeNow();
            TRTestingList testingList = new TRTestingList();
            foreach (TRTesting trTesting in testings)
            {
                // Both checks must pass; for example, a testing that is enabled but not yet
                // effective at now is dropped.
                if (trTesting.IsEnabled() && trTesting.IsEffectived(now))
                {
                    testingList.Add(trTesting);
                }
            }

            // Sorting happens after filtering. For example, kept testings created at 09:00 and
            // 10:00 come back with the 10:00 one first.
            testingList.SortByCreateTimeDesc();
            return testingList;
        }

        /// <summary>
        /// Same steps as the exam-scoped overload, except that testings are queried by their SIDs
        /// alone, with no exam SID.
        /// </summary>
        public ITRTestingCollection GetSigningCandidateTestings(string candidateTestCode)
        {
            ITRCandidateQueryService candidateQueryService = this.GetTRCandidateQueryService();
            ITRCandidateVerifyService candidateVerifyService = this.GetTRCandidateVerifyService();
            ITRTestingQueryService testingQueryService = this.GetTRTestingQueryService();

            trCandidateVerifyService.VerifyCandidateTestCode(candidateTestCode);

            IdentifierList testingSIDs =
                this.GetTRCandidateQueryService().GetTestingSIDsByTestCode(candidateTestCode);

            if (testingSIDs.IsEmpty())
            {
                return TRTestingList.Empty;
            }

            // This query is the only line that differs from the exam-scoped overload.
            ITRTestingCollection testings = testingQueryService.GetTRTestingsBySIDs(testingSIDs);

            DateTime now = this.GetTRTimeSource().GetDateTimeNow();
            TRTestingList testingList = new TRTestingList();
            foreach (TRTesting trTesting in testings)
            {
                if (trTesting.IsEnabled() && trTesting.IsEffectived(now))
                {
                    testingList.Add(trTesting);
                }
            }

            testingList.SortByCreateTimeDesc();
            return testingList;
        }

        #endregion
    }
}
