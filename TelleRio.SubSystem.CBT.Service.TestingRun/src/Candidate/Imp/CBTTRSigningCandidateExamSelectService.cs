/*
 * Lists the exams a candidate can be signed up for: it asks the injected exam service for exams
 * whose using state is Using and returns them sorted by name.
 */
using TelleRio.SubSystem.CBT.Service.TestingRun.Exam;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate.Imp
{
    public class CBTTRSigningCandidateExamSelectService : ITRSigningCandidateExamSelectService
    {
        /// <summary>
        /// Injected exam service; the exam lookup goes through it via GetTRExamService.
        /// </summary>
        ITRExamService trExamService ;

        public CBTTRSigningCandidateExamSelectService(ITRExamService trExamService)
        {
            this.trExamService = trExamService;
        }

        protected ITRExamService GetTRExamService()
        { 
            return this.trExamService;
        }

        #region ITRSigningCandidateExamSelectService 成员

        public ITRExamCollection GetSigningCandidateExams()
        {
            ITRExamService trExamService = this.GetTRExamService();
            ITRExamCollection trExams = trExamService.GetTRExamsByUsingState(UsingStateValue.Using);
            // Sorts the fetched collection in place before handing it back, so callers receive it
            // in name order.
            trExams.SortByName();
            return trExams;
        }

        #endregion
    }
}
