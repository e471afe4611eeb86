/*
 * Resolves a paper's package directory for review by starting from the candidate's testing package
 * directory in the current CBT directory. The candidate, selecting apply-assessment and data
 * package name all come from the static contexts.
 */
using System;

using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Packaging;
using TelleRio.Support.Functions;
using TelleRio.Support.OS;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Directory;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Package;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVPreprocessService : ITestingPaperPackageDirectoryProvider
    {
        public RVPreprocessService()
        {
        }

        #region protected Method of PackageDirectory

        protected TRCandidate GetContextCandidate()
        {
            return TRCandidateContext.GetValidSelectingCandidate();
        }
        protected string GetContextApplyAssessmentSID()
        {
            // Uses the selecting apply-assessment SID, not the running one read by
            // RVDisplayViewBLLService.
            return TRAssessmentContext.GetValidSelectingApplyAssessmentSID();
        }
        protected string GetContextDataPackageName()
        {
            return TRPackageContext.Current.DataPackageName;
        }
        #endregion

        #region Method of ITestingPaperPackageDirectoryProvider

        /// <summary>
        /// 返回试卷包目录信息
        /// </summary>
        /// <param name="assessmentSID">任务编号</param>
        /// <param name="paperSID">试卷编号</param>
        /// <returns>试卷包目录信息</returns>
        public ITestingPaperPackageDirectory GetTestingPaperPackageDir(string assessmentSID, string paperSID)
        {
            // Goes from the CBT directory to the candidate's package directory, keyed by
            // apply-assessment SID and data package name, then to the paper's directory inside it.
            TRCandidate candidate = GetContextCandidate();
            string applyAssessmentSID = GetContextApplyAssessmentSID();
            string dataPackageName = GetContextDataPackageName();
            ITestingPackageDirectory packageDir = TRDirectoryContext.GetValidCurrentCBTDirectory().GetTestingClientDirectory().GetTestingClientCandidateDirectory(candidate.GetSID()).GetTestingPackageDirectory(applyAssessmentSID, dataPackageName);

            return packageDir.GetTestingPaperPackageDirectory(assessmentSID, paperSID);
        }

        /// <summary>
        /// Lookup by paper SID alone is not supported and always throws NotSupportedException, so
        /// callers must use GetTestingPaperPackageDir with the assessment SID.
        /// </summary>
        public ITestingPaperPackageDirectory FindTestingPaperPackageDir(string paperSID)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
