/*
 * Removes the records tied to one testing SID across the testing-run tables, using DAOs obtained
 * from the injected factory. DeleteTestingBySID runs a fixed sequence of by-testing deletes. It
 * starts with page flag, page, timing-bundle and page-response data, then removes apply-assessment
 * records, followed by session actions, traces, sessions and hosts. Candidate bindings, candidate
 * assessments and candidates come next, then papers and assessments, and the testing itself goes
 * last. Each DAO is fetched from the factory at the moment it is used.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    public class CBTTRTestingDeleteService : ITRTestingDeleteService
    {
        /// <summary>
        /// The only state the class holds; every DAO used comes from this factory.
        /// </summary>
        private ICBTTRDAOFactory testingRunDAOFactory;

        public CBTTRTestingDeleteService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        /// <summary>
        /// This getter and the ones after it are thin pass-throughs to the factory, so the factory
        /// decides which DAO instance each delete call gets.
        /// </summary>
        protected ICBTTRTestingDAO GetTestingDAO()
        {
            return testingRunDAOFactory.GetCBTTRTestingDAO();
        }

        protected ICBTTRAssessmentDAO GetAssessmentDAO()
        {
            return testingRunDAOFactory.GetCBTTRAssessmentDAO();
        }

        protected ICBTTRAssessmentPaperDAO GetAssessmentPaperDAO()
        {
            return testingRunDAOFactory.GetCBTTRAssessmentPaperDAO();
        }

        protected ICBTTRPaperDAO GetPaperDAO()
        {
            return testingRunDAOFactory.GetCBTTRPaperDAO();
        }

        protected ICBTTRCandidateDAO GetCandidateDAO()
        {
            return testingRunDAOFactory.GetCBTTRCandidateDAO();
        }

        protected ICBTTRCandidateAssessmentDAO GetCandidateAssessmentDAO()
        {
            return testingRunDAOFactory.GetCBTTRCandidateAssessmentDAO();
        }

        protected ICBTTRCandidatePaperBindingDAO GetCandidatePaperBindingDAO()
        {
            return testingRunDAOFactory.GetCBTTRCandidatePaperBindingDAO();
        }

        protected ICBTTRCandidateHostBindingDAO GetCandidateHostBindingDAO()
        {
            return testingRunDAOFactory.GetCBTTRCandidateHostBindingDAO();
        }

        protected ICBTTRHostDAO GetHostDAO()
        {
            return testingRunDAOFactory.GetCBTTRHostDAO();
        }

        protected ICBTTRSessionDAO GetSessionDAO()
        {
            return testingRunDAOFactory.GetCBTTRSessionDAO();
        }

        protected ICBTTRSessionActionDAO GetSessionActionDAO()
        {
            return testingRunDAOFactory.GetCBTTRSessionActionDAO();
        }

        protected ICBTTRSessionTraceDAO GetSessionTraceDAO()
        {
            return testingRunDAOFactory.GetCBTTRSessionTraceDAO();
        }

        protected ICBTTRApplyAssessmentDAO GetApplyAssessmentDAO()
        {
            return testingRunDAOFactory.GetCBTTRApplyAssessmentDAO();
        }

        protected ICBTTRApplyAssessmentPaperDAO GetApplyAssessmentPaperDAO()
        {
            return testingRunDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
        }

        protected ICBTTRAAPTimingBundleDAO GetCBTTRAAPTimingBundleDAO()
        {
            return testingRunDAOFactory.GetCBTTRAAPTimingBundleDAO();
        }

        protected ICBTTRAAPPageResponseDAO GetCBTTRAAPPageResponseDAO()
        {
            return testingRunDAOFactory.GetCBTTRAAPPageResponseDAO();
        }

        protected ICBTTRAAPPageResponseEntryDAO GetCBTTRAAPPageResponseEntryDAO()
        {
            return testingRunDAOFactory.GetCBTTRAAPPageResponseEntryDAO();
        }

        protected ICBTTRAAPPageDAO GetCBTTRAAPPageDAO()
        {
            return testingRunDAOFactory.GetCBTTRAAPPageDAO();
        }

        protected ICBTTRAAPPageFlagEntryDAO GetCBTTRAAPPageFlagEntryDAO()
        {
            return testingRunDAOFactory.GetCBTTRAAPPageFlagEntryDAO();
        }

        /// <summary>
        /// The order runs from per-page response data up to the testing row. A new record type
        /// should be deleted ahead of anything it references if the store enforces links between
        /// tables. If any call throws, the later deletes do not run, and nothing here undoes the
        /// earlier ones.
        /// </summary>
        public void DeleteTestingBySID(string testingSID)
        {
            // Delete PageFlagEntry
            GetCBTTRAAPPageFlagEntryDAO().DeletePageFlagEntryRecordsByTesting(testingSID);
            // Delete AAPPage
            GetCBTTRAAPPageDAO().DeleteAAPPageRecordsByTesting(testingSID);
            // Delete TimingBundle
            GetCBTTRAAPTimingBundleDAO().DeletePaperResponseTimingBundleRecordsByTesting(testingSID);
            // Delete PageResponseEntry
            GetCBTTRAAPPageResponseEntryDAO().DeletePageResponseEntryRecordsByTesting(testingSID);
            // Delete PageResponse
            GetCBTTRAAPPageResponseDAO().DeletePageResponseRecordsByTesting(testingSID);

            // 删除ApplyAssessmentPaper
            GetApplyAssessmentPaperDAO().DeleteApplyAssessmentPaperRecordsByTesting(testingSID);
            // Delete ApplyAssessment
            // 删除ApplyAssessment
            GetApplyAssessmentDAO().DeleteApplyAssessmentRecordsByTesting(testingSID);

            // Delete SessionAction
            GetSessionActionDAO().DeleteSessionActionRecordsByTesting(testingSID);
            // Delete SessionTrace
            GetSessionTraceDAO().DeleteSessionTraceRecordsByTesting(testingSID);
            // Delete Session
            GetSessionDAO().DeleteSessionRecordsByTesting(testingSID);
            // Delete Host
            GetHostDAO().DeleteHostRecordsByTesting(testingSID);

            // Delete CandidateHostBinding
            GetCandidateHostBindingDAO().DeleteCandidateHostBindingRecordsByTesting(testingSID);
            // Delete CandidatePaperBingding
            GetCandidatePaperBindingDAO().DeleteCandidatePaperBindingRecordsByTesting(testingSID);
            // Delete CandidateAssessment
            GetCandidateAssessmentDAO().DeleteCandidateAssessmentRecordsByTesting(testingSID);
            // Delete Candidate
            GetCandidateDAO().DeleteCandidateRecordsByTesting(testingSID);

            // Delete Paper
            GetPaperDAO().DeletePaperRecordsByTesting(testingSID);

            // Delete AssessmentPaper
            GetAssessmentPaperDAO().DeleteAssessmentPaperRecordsByTesting(testingSID);

            // Delete Assessment
            GetAssessmentDAO().DeleteAssessmentRecordsByTesting(testingSID);

            // Delete Testing
            GetTestingDAO().DeleteTestingRecordsByTesting(testingSID);

            // The final step is a second call on the testing DAO, keyed by SID. It runs only after
            // every delete above has returned without throwing.
            GetTestingDAO().DeleteTRTestingBySID(testingSID);
        }


    }
}
