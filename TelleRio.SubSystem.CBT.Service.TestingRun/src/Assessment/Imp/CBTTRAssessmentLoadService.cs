/*
 * Loads an assessment for one testing from the data access layer and attaches its papers, whose
 * content is read from package directories on disk. LoadAssessment reads the assessment record,
 * then its setting, then the paper SIDs and paper records. For each paper it finds a package
 * directory among the configured lookup paths, saves that path to the registry returned by
 * PaperDataPackageDirPathRegistry.GetInstance(), and fills the paper from the directory. Progress
 * and most failures are reported as text through the MessageNotifing event, and a missing
 * assessment or setting record yields null.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Diagnostics;

    using static TelleRio.Biz.DataField.UsingState;
    using TelleRio.Biz.Contract.Directory.Testing.Package;
    using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
    using TelleRio.Support.Functions;
    using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
    using TelleRio.SubSystem.CBT.DAL.Entity;
    using TelleRio.SubSystem.CBT.TestingRun.Testing;
    using TelleRio.SubSystem.CBT.TestingRun.Paper;
    using TelleRio.SubSystem.CBT.TestingRun.Assessment;
    using TelleRio.SubSystem.CBT.TestingRun.Paper.Exceptions;
    using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
    using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;
    using TelleRio.SubSystem.CBT.DAL.Adaption;
    using TelleRio.SubSystem.CBT.Model.Paper;
    

    public class CBTTRAssessmentLoadService : ITRAssessmentLoadService, IDisposable
    {
        #region 事件定义MessageNotifing

        /// <summary>
        /// Starts with an empty delegate, so raising the event needs no null check when nobody has
        /// subscribed.
        /// </summary>
        public event EventHandler<ObjectEventArgs<string>> MessageNotifing = delegate { };

        protected void OnMessageNotifing(ObjectEventArgs<string> e)
        {
            this.MessageNotifing(this, e);
        }

        #endregion



        /// <summary>
        /// Each Get...DAO helper asks this factory for its DAO, and LoadAssessment requests all
        /// three DAOs at the start of every call.
        /// </summary>
        private ICBTTRDAOFactory cbtTRDAOFactory;
        private ITRPaperLookupPathCollection trPaperLookupPathCollection;

        public CBTTRAssessmentLoadService(ITRPaperLookupPathCollection trPaperLookupPathCollection,
            ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.trPaperLookupPathCollection = trPaperLookupPathCollection;
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        protected ICBTTRAssessmentDAO GetCBTTRAssessmentDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAssessmentDAO();
        }

        protected ICBTTRAssessmentPaperDAO GetCBTTRAssessmentPaperDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAssessmentPaperDAO();
        }

        protected ICBTTRPaperDAO GetCBTTRPaperDAO()
        {
            return cbtTRDAOFactory.GetCBTTRPaperDAO();
        }

        protected ITRPaperLookupPathCollection GetTRPaperLookupPathCollection()
        {
            return trPaperLookupPathCollection;
        }

        /// <summary>
        /// All log text goes out through MessageNotifing; with no subscribers, the text goes
        /// nowhere.
        /// </summary>
        protected void WriteLog(string text)
        {
            OnMessageNotifing(new ObjectEventArgs<string>(text));
        }

        /// <summary>
        /// Returns false without touching the paper or the registry when no lookup path holds a
        /// package for the paper SID. Otherwise the path is registered before the paper data is
        /// read, so the path stays registered even if reading then throws.
        /// </summary>
        protected bool InitPaperData(TRPaper paper, IEnumerable<string> paperLookupDirPaths)
        {
            PaperDataPackageDirPath paperDataPackageDirPath = PaperDataPackageDirPath.Lookup(paper.SID, paperLookupDirPaths);
            if (paperDataPackageDirPath == null)
            {
                return false;
            }

            //将试卷目录路径，保存到注册表
            PaperDataPackageDirPathRegistry.GetInstance().SavePaperPackageDirPath(paperDataPackageDirPath);
            ITestingPaperPackageDirectory testingPaperPackageDirectory = new FSTestingPaperPackageDirectory(paperDataPackageDirPath.DirPath);
            // Fills the passed paper object in place; the caller keeps using that same instance.
            TRPaper.InitDataFromDirectory(paper, testingPaperPackageDirectory);
            return true;
        }

        #region ITRAssessmentLoadService成员

        /// <summary>
        /// Returns null when the assessment record or its setting is missing. When no paper SIDs
        /// are linked, it returns the assessment with no papers. Otherwise it returns the
        /// assessment holding only those papers whose package data loaded.
        /// </summary>
        public TRAssessment LoadAssessment(string testingSID, string assessmentSID)
        {
            ICBTTRAssessmentDAO trAssessmentDAO = GetCBTTRAssessmentDAO();
            ICBTTRPaperDAO trPaperDAO = GetCBTTRPaperDAO();
            ICBTTRAssessmentPaperDAO trAssessmentPaperDAO = GetCBTTRAssessmentPaperDAO();

            WriteLog(string.Format("开始加载评测  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
            //加载评测纪录
            WriteLog(string.Format("开始加载评测纪录  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
            // The testing is represented here only by its SID.
            ITRTestingSource testingSource = new TempObjectTRTestingSource(testingSID);
            TRAssessment assessment = CBTTRAssessmentFactory.MakeTRAssessmentFromEntity(trAssessmentDAO.LoadTRAssessmentBySID(testingSID, assessmentSID), testingSource);

            if (assessment == null)
            {
                WriteLog(string.Format("未加载到评测纪录异常  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
                return null;
            }

            //加载评测设置纪录
            ITRAssessmentSource assessmentSource = new ObjectTRAssessmentSource(assessment);
            // The setting source wraps the assessment object just built, which ties the setting to
            // it.
            assessment.Setting = CBTTRAssessmentFactory.MakeTRAssessmentSettingFromEntity(trAssessmentDAO.LoadTRAssessmentSettingBySID(testingSID, assessmentSID), assessmentSource);
            // A missing setting discards the assessment already built, so callers get null in both
            // failure cases and only the log tells the two apart.
            if (assessment.Setting == null)
            {
                WriteLog(string.Format("未加载到评测设置纪录异常  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
                return null;
            }
            WriteLog(string.Format("结束加载评测纪录  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));


            //加载评测试卷
            WriteLog(string.Format("开始加载评测试卷纪录  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
            List<string> trPaperSIDs = trAssessmentPaperDAO.LoadTRPaperSIDsByAssessment(testingSID, assessmentSID);
            // With no linked papers the method returns early, and the closing "end load" log line
            // is never written.
            if (trPaperSIDs.Count == 0)
            {
                return assessment;
            }

            // All paper records are loaded in one DAO call for the whole SID list and built with a
            // null source argument.
            ITRPaperCollection trPapers = CBTTRPaperFactory.MakeTRPapersFromEntities(trPaperDAO.LoadTRPapersBySIDs(testingSID, trPaperSIDs), null).ToDictionary();
            // This check runs only in debug builds. For example, if 3 SIDs are listed but only 2
            // paper records come back, release builds carry on with 2.
            Debug.Assert(trPaperSIDs.Count == trPapers.GetTRPaperCount());
            WriteLog(string.Format("结束加载评测试卷纪录  assessmentSID:{0}  testingSID:{1}  paperCount:{2}", assessmentSID, testingSID,
                trPapers.GetTRPaperCount()));

            //加载评测试卷目录文件
            //根据试卷查找目录集合加载
            IEnumerable<string> paperLookupDirPaths = GetTRPaperLookupPathCollection().GetTestingRunPaperLookupDirPaths();
            // The lookup paths are fetched once before the loop and reused for every paper. A
            // paper that fails here is skipped rather than treated as fatal. With 3 papers where
            // the second has no package directory, the assessment ends with papers one and three.
            foreach (TRPaper paper in trPapers)
            {
                try
                {
                    WriteLog(string.Format("开始加载评测试卷元数据  assessmentSID:{0}  testingSID:{1}  paperSID:{2}", assessmentSID, testingSID, paper.SID));
                    if (!this.InitPaperData(paper, paperLookupDirPaths))
                    {
                        WriteLog(string.Format("评测试卷元数据未找到异常 assessmentSID:{0}  testingSID:{1}  PaperSID:{2}", assessmentSID, testingSID, paper.SID));
                        continue;
                    }
                    WriteLog(string.Format("结束加载评测试卷元数据  assessmentSID:{0}  testingSID:{1}  paperSID:{2}",   assessmentSID, testingSID,paper.SID));

                    // The paper is added only after InitPaperData returns true without throwing.
                    assessment.AddPaper(paper);
                }
                catch (CBTPaperDataNotFoundException)
                {
                    // Only CBTPaperDataNotFoundException is caught here, so any other exception
                    // aborts the whole load. The paper's path may already be in the registry by
                    // this point.
                    WriteLog(string.Format("评测试卷元数据未找到异常 assessmentSID:{0}  testingSID:{1}  PaperSID:{2}", assessmentSID, testingSID, paper.SID));
                }
            }
            // Papers.Count can be lower than the number of paper SIDs when some packages were not
            // found.
            WriteLog(string.Format("结束加载评测  assessmentSID:{0} testingSID:{1} assessmentCode:{2}  paperCount:{3}", assessmentSID, testingSID, assessment.Code, assessment.Papers.Count));
            return assessment;
        }

        #endregion

        #region IDisposable成员

        /// <summary>
        /// Releases nothing; the service holds only the references handed to its constructor.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
