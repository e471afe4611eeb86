/*
 * Deploys one candidate's assessment package: it builds the package with
 * CBTTRCandidateDataPackageBuildService into a temporary output directory, empties the deploy
 * directory, moves the built package there, and then deletes the temporary build directory.
 * Progress messages and data-exchange events raised by the build service are re-raised from this
 * object, so subscribers attach here rather than to the inner service. All inputs arrive through
 * the constructor, and DeployCandidateAssessmentPackage runs the whole sequence in one call,
 * reading package names from TRPackageContext.Current.
 */
using System;
using System.Diagnostics;
using TelleRio.Biz.Model.PaperActivity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DB;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.QB.Exchange;
using TelleRio.SubSystem.CBT.QB.Exchange.QbPackage;
using TelleRio.Support.Functions;
using TelleRio.Tool.Rsync;
using TelleRio.Biz.Contract.Directory.Testing.FileService;
using TelleRio.Biz.Contract.Directory.Testing.Packaging;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing;
using TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage;


namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    public class CBTTRCandidateAssessmentPackageDeployService : ITRCandidateAssessmentPackageDeployService
    {
        string trTestingSID;
        string trCandidateSID;
        TRAssessment trAssessment;
        TRApplyAssessment trApplyAssessment;
        ITRPaperExtractResultCollection trPaperExtractResults;
        IPaperDataPackageDirPathCollection paperPackageDirPaths;

        ITestingPackagingDirectory outputApplyPackageTempDirectory;
        //最终容器目录
        ITestingPackageDeployDirectory packageDeployDirectory;

        /// <summary>
        /// Cache passed through unchanged to the build service.
        /// </summary>
        CBTTRQBDataPackageCacheService trQBDataPackageCacheService;

        /// <summary>
        /// DAO factory handed to the build service as is.
        /// </summary>
        ICBTTRDAOFactory cbttrDAOFactory_src;

        public CBTTRCandidateAssessmentPackageDeployService(string trTestingSID, string trCandidateSID,
            TRAssessment trAssessment, TRApplyAssessment trApplyAssessment,
           ITRPaperExtractResultCollection trPaperExtractResults,
            IPaperDataPackageDirPathCollection paperPackageDirPaths,
            ITestingPackagingDirectory outputApplyPackageTempDirectory, ITestingPackageDeployDirectory packageDeployDirectory,
            CBTTRQBDataPackageCacheService trQBDataPackageCacheService, ICBTTRDAOFactory cbttrDAOFactory_src)
        {
            this.trTestingSID = trTestingSID;
            this.trCandidateSID = trCandidateSID;
            this.trAssessment = trAssessment;
            this.trApplyAssessment = trApplyAssessment;
            this.trPaperExtractResults = trPaperExtractResults;
            this.paperPackageDirPaths = paperPackageDirPaths;
            this.outputApplyPackageTempDirectory = outputApplyPackageTempDirectory;
            this.packageDeployDirectory = packageDeployDirectory;
            this.trQBDataPackageCacheService = trQBDataPackageCacheService;
            this.cbttrDAOFactory_src = cbttrDAOFactory_src;

        }

        /// <summary>
        /// Every progress line goes through MessageNotifing, so listeners on this object receive
        /// both these messages and those forwarded from the build service.
        /// </summary>
        protected void WriteMessage(string message)
        {
            OnMessageNotifing(new ObjectEventArgs<string>(message));
        }

        protected TestingPackageDeployDirectoryInfoBase GetPackageDeployDirectory()
        {
            return packageDeployDirectory.GetDirectoryInfo();
        }

        protected ITestingPackagingDirectory GetDataPackageOutputDirectory()
        {
            return outputApplyPackageTempDirectory;
        }

        protected IPaperDataPackageDirPathCollection GetPaperDataPackageDirPathCollection()
        {
            return PaperDataPackageDirPathRegistry.GetInstance();
        }

        /// <summary>
        /// The destination is cleared first so the moved package replaces, rather than mixes with,
        /// what was deployed before.
        /// </summary>
        protected void SavePackageToFileService(string candidateSID, string srcDirPath, string destDirPath)
        {
            FileHelper.ClearDir(destDirPath);
            FileHelper.MoveDir(srcDirPath, destDirPath, false);
        }

        #region IDataPackageBuildService 成员

        public event EventHandler<ObjectEventArgs<CBTTRCandidateDataPackageBuildService.DPBuildContext>> DPBuildDataExchanging;
        protected void OnDPBuildDataExchanging(ObjectEventArgs<CBTTRCandidateDataPackageBuildService.DPBuildContext> e)
        {
            // The null check skips raising the event when no handler is attached.
            if (DPBuildDataExchanging != null)
                DPBuildDataExchanging(this, e);
        }

        public event EventHandler<ObjectEventArgs<string>> MessageNotifing;

        protected void OnMessageNotifing(ObjectEventArgs<string> e)
        {
            if (MessageNotifing != null)
                MessageNotifing(this, e);
        }
        #endregion


        public void DeployCandidateAssessmentPackage()
        {
            // These asserts only run in debug builds; release builds continue with null values.
            Debug.Assert(trTestingSID != null);
            Debug.Assert(trCandidateSID != null);
           
            Debug.Assert(trAssessment != null);

            WriteMessage("开始DeployCandidateAssessmentPackage");

            ITestingPackagingDirectory outputApplyPackageDirectory = GetDataPackageOutputDirectory();

            // Both names come from the ambient TRPackageContext.Current, which must be set before
            // this method runs.
            string dataPackageName = TRPackageContext.Current.DataPackageName;
            string dataPackageDivideListName = TRPackageContext.Current.DataPackageDivideListName;
            // The build service gets the temporary output directory's path, not the deploy
            // directory, so building never touches deployed content.
            CBTTRCandidateDataPackageBuildService cbtQBDataPackageBuildService = new CBTTRCandidateDataPackageBuildService(this.trTestingSID,
                this.trAssessment,
                this.trPaperExtractResults, dataPackageName, dataPackageDivideListName,
                1, outputApplyPackageDirectory.GetDirectoryInfo().GetDirPath(),this.trQBDataPackageCacheService, cbttrDAOFactory_src);
            // Handlers must be attached before Build so its messages and data-exchange events
            // reach this object's subscribers.
            cbtQBDataPackageBuildService.MessageNotifing += new EventHandler<ObjectEventArgs<string>>((sender, e) => { OnMessageNotifing(e); });

            cbtQBDataPackageBuildService.DPDataExchanging += new EventHandler<ObjectEventArgs<CBTTRCandidateDataPackageBuildService.DPBuildContext>>((sender, e) =>
                {
                    OnDPBuildDataExchanging(e);
                });

            WriteMessage("开始Build");
            TRCandidatePackageBuildResult packageBuildInfo1 = cbtQBDataPackageBuildService.Build();
            Debug.Assert(packageBuildInfo1 != null);
            WriteMessage("结束Build");

            // The deploy directory path is read only after the build has returned.
            string packageServiceDir = GetPackageDeployDirectory().GetDirPath();
            WriteMessage("开始SavePackageToFileService");

            // Moving, not copying, empties the build directory; its parent directory is then
            // deleted recursively, so the temporary build area is gone after a successful deploy.
            SavePackageToFileService(trCandidateSID, packageBuildInfo1.DataPackageDirPath, packageServiceDir);
            WriteMessage("结束SavePackageToFileService");

            //删除临时打包目录
            System.IO.Directory.Delete(
                System.IO.Path.GetDirectoryName(packageBuildInfo1.DataPackageDirPath), true);

            WriteMessage("结束DeployCandidateAssessmentPackage");

        }      
    }
}
