/*
 * Client-side backup of candidate answers. Each call resolves the currently selected candidate and
 * the running apply-assessment from the static contexts, then finds that candidate's reply folder
 * in the current CBT directory. It makes sure a SQLite backup file for the given
 * apply-assessment-paper exists and hands the call to a new CBTTRReplyBackupService over that
 * file. Apart from the injected database creator the proxy keeps no state, so every call repeats
 * the lookup and opens a new DAO factory, and changing candidate or assessment in the contexts
 * changes which file later calls use.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.Directory;
using TelleRio.Biz.Contract.Directory.Testing.Reply;
using TelleRio.SubSystem.CBT.DAL.DB.SQLite;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 此类用作客户端缓存考生答案的备份服务代理
    /// </summary>
    public class ClientTestingRunReplyBackupServiceProxy : ITRReplyBackupService
    {
        //考生答卷备份数据包数据库拥有创建能力
        private ISQLiteDataBaseCreator sqliteDataBaseCreator;
        public ClientTestingRunReplyBackupServiceProxy(
            ISQLiteDataBaseCreator sqliteDataBaseCreator)
        {
            // A null creator is rejected at construction, since it is needed later whenever a
            // missing backup file must be created.
            if (sqliteDataBaseCreator == null)
            {
                throw new ArgumentNullException("sqliteDataBaseCreator");
            }
            this.sqliteDataBaseCreator = sqliteDataBaseCreator;
        }

        protected TRCandidate GetValidTestingRunCandidate()
        {
            return TRCandidateContext.GetValidSelectingCandidate();
        }
        protected string GetValidTestingRunApplyAssessmentSID()
        {
            return TRAssessmentContext.GetValidRunningApplyAssessmentSID();
        }
        /// <summary>
        /// The folder depends on both the candidate SID and the apply-assessment SID, so each
        /// candidate gets a separate reply folder per running assessment.
        /// </summary>
        protected ITestingReplyPackageDirectory GetValidTestingReplyDirectory()
        {
            TRCandidate trCandidate = GetValidTestingRunCandidate();
            string applyAssessmentSID = GetValidTestingRunApplyAssessmentSID();
            return TRDirectoryContext.GetValidCurrentCBTDirectory().GetTestingClientDirectory().
                GetTestingClientCandidateDirectory(trCandidate.GetSID()).
                GetTestingReplyDirectory(applyAssessmentSID);
        }

        protected void CreateAndInitDBFile(string filePath)
        {
            this.sqliteDataBaseCreator.CreateSQLiteDataBaseToFile(filePath);
        }
        //获得答卷备份文件的数据库访问服务对象
        protected ITRReplyBackupService GetTestingRunReplyBackupService(string applyAssessmentPaperSID)
        {

            ITestingReplyPackageDirectory testingReplyPackageDirectory = GetValidTestingReplyDirectory();
            // There is one backup file per apply-assessment-paper SID inside that folder.
            string filePath = testingReplyPackageDirectory.EnsureCaptureResponseBackupPath(applyAssessmentPaperSID);
            // An existing file is reused so earlier responses stay available; only a missing file
            // is created and initialized by the injected creator.
            if (!System.IO.File.Exists(filePath))   //如果db文件不存在，
            {
                CreateAndInitDBFile(filePath);
            }

                            
            return new CBTTRReplyBackupService(DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(filePath));
        }

        public TelleRio.Biz.Model.Paper.Response.PageResponse LoadLatestPageResponse(string applyAssessmentPaperSID, string pageSID)
        {
            ITRReplyBackupService testingRunReplyBackupService = GetTestingRunReplyBackupService(applyAssessmentPaperSID);
            if (testingRunReplyBackupService != null)
            {
                return testingRunReplyBackupService.LoadLatestPageResponse(applyAssessmentPaperSID, pageSID);
            }
            return null;
        }

        public void AddPageResponse(string applyAssessmentPaperSID, TelleRio.Biz.Model.Paper.Response.PageResponse pageResponse)
        {
            ITRReplyBackupService testingRunReplyBackupService = GetTestingRunReplyBackupService(applyAssessmentPaperSID);
            if (testingRunReplyBackupService != null)
            {
                testingRunReplyBackupService.AddPageResponse(applyAssessmentPaperSID, pageResponse);
            }
        }

        public void UpdatePageResponseDuration(string applyAssessmentPaperSID, string page, float duration)
        {
            ITRReplyBackupService testingRunReplyBackupService = GetTestingRunReplyBackupService(applyAssessmentPaperSID);
            if (testingRunReplyBackupService != null)
            {
                testingRunReplyBackupService.UpdatePageResponseDuration(applyAssessmentPaperSID, page, duration);
            }
        }
    }

}
