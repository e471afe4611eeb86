/*
 * Resolves the folder paths used for marking evaluation in review mode. The resource path is the
 * candidate folder under the default candidate-folder space. The library path walks the current
 * CBT directory tree: candidate, then apply-assessment and data package, then assessment and paper
 * package, then the item folder. The package name and apply-assessment SID come from the current
 * package and running assessment contexts, not from the marking context. Those contexts must
 * therefore be set before either path is requested.
 */
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.CandidateFolder;
using TelleRio.SubSystem.CBT.TestingRun.Directory;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    /// <summary>
    /// 数据源是单机数据库时的创建文件路径的服务
    /// </summary>
    public class NCRERVMKCandidatePaperEvalMarkPathService : INCREMKCandidatePaperEvalMarkPathService
    {
        public NCRERVMKCandidatePaperEvalMarkPathService()
        {
        }

        #region INCREMKCandidatePaperEvalMarkPathService 成员
        /// <summary>
        /// 获取数据包名
        /// </summary>
        /// <param name="context"></param>
        protected string GetDataPackageName(NCREMKCandidatePaperEvalMarkContext context)
        {
            // The context argument is not consulted; the name always comes from
            // TRPackageContext.Current.
            return TRPackageContext.Current.DataPackageName;
        }
        /// <summary>
        /// 返回应考应用编号
        /// </summary>
        /// <param name="context"></param>
        protected string GetApplyAssessmentSID(NCREMKCandidatePaperEvalMarkContext context)
        {
            // The SID comes from the running assessment context, so this call depends on a running
            // assessment being in place.
            return TRAssessmentContext.Running.GetValidApplyAssessmentSID();
        }

        /// <summary>
        /// 获取评卷评价资源目录
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string GetMarkEvalResourceDirPath(NCREMKCandidatePaperEvalMarkContext context)
        {
            // Uses the same internal path provider and default space path that
            // PreprocessPaperPackageV1 passes to CreateCandidateFolder, so the resource path and
            // the created folder are derived alike.
            var rtn = TRCandidateFolder.GetCandidateFolderDirPath(NCRERVBLL.GetTRCandidateFolderInternalPathProvider(), 
                TRCandidateFolder.GetValidDefaultTRCFSpaceDirPath());
            return rtn;
        }

        /// <summary>
        /// 获取评卷评价库目录
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string GetMarkEvalLibDirPath(NCREMKCandidatePaperEvalMarkContext context)
        {
            var mkCand = context.MKCandidate;
            var mkAssessment = context.MKAssessment;
            var mkPaper = context.MKPaper;
            var mkItem = context.MKItem;

            // Each marking object is mapped back to its testing-run SID (candidate, assessment,
            // paper, item). The apply-assessment SID and package name are not in the marking
            // context and come from the ambient contexts instead.
            string trCandSID = mkCand.GetTRCandidateSID();
            string trApplyAssessmentSID = GetApplyAssessmentSID(context);
            string trDataPackageName = GetDataPackageName(context);
            string trAssessmentSID = mkAssessment.GetTRAssessmentSID();
            string trPaperSID = mkPaper.GetTRPaperSID();
            string trItemSID = mkItem.GetTRItemSID();

            // The chain follows the same order as DeployPaperPackageV2 when it lays out the
            // package: candidate, then apply-assessment SID and package name, then assessment and
            // paper. This way the item path resolves inside the deployed paper package. The
            // WithNotEnsure getters are the ones called here.
            var testingPkgDir = TRDirectoryContext.GetValidCurrentCBTDirectory().GetTestingClientDirectory()
                .GetTestingClientCandidateDirWithNotEnsure(trCandSID)
                .GetTestingPackageDirWithNotEnsure(trApplyAssessmentSID, trDataPackageName);
            var mkItemDirPath = testingPkgDir.GetTestingPaperPackageDirWithNotEnsure(trAssessmentSID, trPaperSID)
                .GetTestingPaperPackageDirectoryInfo().GetItemDirPath(trItemSID);

            return mkItemDirPath;
        }
        #endregion
    }
}
