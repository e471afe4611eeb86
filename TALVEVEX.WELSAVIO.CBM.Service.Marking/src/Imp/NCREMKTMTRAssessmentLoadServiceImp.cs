/*
 * Loads one assessment for marking, with its usable papers. The assessment record is read through
 * a DAO from the factory and turned into a TRAssessment. The paper SIDs linked to the testing and
 * assessment are then read, and their paper records are loaded and mapped. For each paper,
 * InitPaperData finds its data package directory among the configured lookup paths, records it in
 * the registry and loads the paper data, and only then is the paper added to the assessment.
 * Papers with no directory, or whose data throws CBTPaperDataNotFoundException, are left out, so
 * the result can hold fewer papers than the SID list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Exceptions;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.Profile;
using TALVEVEX.WELSAVIO.CBM.AppLog;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.Biz.Model.Profile;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 服务于阅卷的测评加载服务
    /// </summary>
    public class NCREMKTMTRAssessmentLoadServiceImp : ITRAssessmentLoadService
    {
        /// <summary>
        /// Source of the three DAOs; the Get…DAO methods ask it for a fresh DAO on every call
        /// rather than caching one.
        /// </summary>
        private INCRECBTDAOFactory cbtTMDAOFactory = null;
        /// <summary>
        /// Supplies the directory list that InitPaperData searches for each paper's data package.
        /// </summary>
        private ITRPaperLookupPathCollection trPaperLookupPathCollection = null;

        public NCREMKTMTRAssessmentLoadServiceImp(INCRECBTDAOFactory cbtTMDAOFactory,
            ITRPaperLookupPathCollection trPaperLookupPathCollection)
        {
            this.cbtTMDAOFactory = cbtTMDAOFactory;
            this.trPaperLookupPathCollection = trPaperLookupPathCollection;
        }

        protected INCRECBTTestingAssessmentDAO GetTMAssessmentDAO()
        {
            return cbtTMDAOFactory.GetCBTTestingAssessmentDAO();
        }

        protected INCRECBTTestingAssessmentPaperDAO GetTMAssessmentPaperDAO()
        {
            return cbtTMDAOFactory.GetCBTTestingAssessmentPaperDAO();
        }

        protected INCRECBTTestingPaperDAO GetTMPaperDAO()
        {
            return cbtTMDAOFactory.GetCBTPaperDAO();
        }

        protected ITRPaperLookupPathCollection GetTRPaperLookupPathCollection()
        {
            return trPaperLookupPathCollection;
        }

        /// <summary>
        /// Every log line in this class goes through the shared CBTLogWriter instance.
        /// </summary>
        protected void WriteLog(string text)
        {
            CBTLogWriter.GetInstance().WriteTextLog(text);
        }

        /// <summary>
        /// Returns false when no package directory for paper.SID exists under any lookup path, and
        /// the paper is left uninitialised. Otherwise the path is saved in the registry before the
        /// data is read, so a paper whose InitDataFromDirectory call then throws still has its path
        /// registered. Exceptions from loading reach the caller.
        /// </summary>
        protected bool InitPaperData(TRPaper paper,
            IEnumerable<string>  paperLookupDirPaths)
        {
            PaperDataPackageDirPath paperPkgDirPath = PaperDataPackageDirPath.Lookup(paper.SID, paperLookupDirPaths);
            if (paperPkgDirPath == null)
            {
                // 未得到试卷的数据目录
                return false;
            }
            // 保存题目目录到注册表
            PaperDataPackageDirPathRegistry.GetInstance().SavePaperPackageDirPath(paperPkgDirPath);
            // 加载JXYS
            ITestingPaperPackageDirectory testingPaperPkgDir =
                new FSTestingPaperPackageDirectory(paperPkgDirPath.DirPath);
            // 加载试卷数据包
            TRPaper.InitDataFromDirectory(paper, testingPaperPkgDir);
            return true;
        }

        /// <summary>
        /// 将数据模型_数据实体 转换为TR模型_测评。
        /// </summary>
        /// <param name="entity_TMAssessment"></param>
        /// <param name="trTestingSource">场次数据源</param>
        /// <returns></returns>
        protected TRAssessment MakeTRAssessmentFromTMEntity(WELSAVIO_CBT_TESTING_ASSESSMENT entity_TMAssessment,
            ITRTestingSource trTestingSource)
        {
            if (entity_TMAssessment == null)
            {
                return null;
            }

            // Only the name, code, times, duration and testing come from the entity. The creation
            // time is always DateTime.MinValue, the state is always enabled and AttrVals is null.
            // Testing is resolved by passing the entity's TESTING value to trTestingSource.
            TRAssessment trAssessment = new TRAssessment(entity_TMAssessment.SID,
                DateTime.MinValue,
                entity_TMAssessment.NAME,
                entity_TMAssessment.CODE,
                UsingState.ConvertFromInteger(UsingState.EnableIntValue),
                entity_TMAssessment.BEGIN_TIME,
                entity_TMAssessment.END_TIME,
                TelleRio.Infrastructure.DataType.TimeValue.FromStandard(entity_TMAssessment.TIMING_DURATION))
            {
                AttrVals  = null,
                Testing = trTestingSource.GetTRTestingBySID(entity_TMAssessment.TESTING)
            };
            return trAssessment;
        }

        /// <summary>
        /// 将数据模型_数据实体 转换为TR模型_试卷。
        /// </summary>
        /// <param name="entity_TMPaper"></param>
        /// <param name="trAssessment"></param>
        /// <returns></returns>
        protected TRPaper MakeTRPaperFromTMEntity(WELSAVIO_CBT_TESTING_PAPER entity_TMPaper,
            TRAssessment trAssessment)
        {
            if (entity_TMPaper== null)
            {
                return null;
            }

            // The paper's own UsingState is always enabled, while DataContentUsingState is taken
            // from the entity's integer column. Assessment is whatever the caller passes, which
            // may be null.
            TRPaper trPaper = new TRPaper(
                entity_TMPaper.SID, entity_TMPaper.NAME,
                DateTime.MinValue)
            {
                Code = entity_TMPaper.CODE,
                AttrVals = null,
                UsingState = UsingState.ConvertFromInteger(UsingState.EnableIntValue),
                EffectiveTimeRange = new TelleRio.Infrastructure.DataType.DateTimeRange(
                    entity_TMPaper.EFFECTIVE_BEGIN_TIME, entity_TMPaper.EFFECTIVE_END_TIME),
                DataName = entity_TMPaper.DATA_NAME,
                DataContentUsingState = UsingState.ConvertFromInteger(entity_TMPaper.DATA_CONTENT_USING_STATE),
                Assessment = trAssessment
            };

            return trPaper;
        }

        /// <summary>
        /// 将数据模型_数据实体 转换为TR模型_试卷集合。
        /// </summary>
        /// <param name="entity_TMPapers"></param>
        /// <param name="assessment"></param>
        /// <returns></returns>
        protected TRPaperList MakeTRPapersFromTMEntities(IEnumerable<WELSAVIO_CBT_TESTING_PAPER> entity_TMPapers,
            TRAssessment assessment)
        {
            TRPaperList trPapers = new TRPaperList();
            // Order follows the entity sequence. A null entity makes MakeTRPaperFromTMEntity
            // return null, and that null is passed to Add.
            foreach (WELSAVIO_CBT_TESTING_PAPER entity_TMPaper in entity_TMPapers)
            {
                trPapers.Add(MakeTRPaperFromTMEntity(entity_TMPaper, assessment));
            }
            return trPapers;
        }

        /// <summary>
        /// 加载测评
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="assessmentSID"></param>
        /// <returns></returns>
        public TRAssessment LoadAssessment(string testingSID,
            string assessmentSID)
            
        {
            // All three DAOs are fetched up front, although the paper DAOs are used only when the
            // assessment exists.
            INCRECBTTestingAssessmentDAO tmAssessmentDAO= GetTMAssessmentDAO();
            INCRECBTTestingPaperDAO tmPaperDAO= GetTMPaperDAO();
            INCRECBTTestingAssessmentPaperDAO tmAssessmentPaperDAO = GetTMAssessmentPaperDAO();
            //------
            WriteLog(string.Format("开始加载评测  assessmentSID:{0}  testingSID:{1}",
                assessmentSID, testingSID));
            // 加载测评
            WriteLog(string.Format("开始加载评测纪录  assessmentSID:{0}  testingSID:{1}",
                assessmentSID, testingSID));
            // This testing source is built from testingSID alone and is used only to fill in
            // trAssessment.Testing.
            ITRTestingSource trTestingSource = new TempObjectTRTestingSource(testingSID);
            TRAssessment trAssessment = MakeTRAssessmentFromTMEntity(
                tmAssessmentDAO.LoadTestingAssessmentBySID(assessmentSID), trTestingSource);
            // A null here means MakeTRAssessmentFromTMEntity got a null entity back from the DAO;
            // no paper lookups follow.
            if (trAssessment == null)
            {
                // 未找到测评
                WriteLog(string.Format("未加载到评测纪录异常  assessmentSID:{0}  testingSID:{1}",
                    assessmentSID, testingSID));
                return null;
            }
            WriteLog(string.Format("结束加载评测纪录  assessmentSID:{0}  testingSID:{1}",
            assessmentSID, testingSID));
            // 载试卷
            WriteLog(string.Format("开始加载评测试卷纪录  assessmentSID:{0}  testingSID:{1}",
                assessmentSID, testingSID));
            List<string> papersSIDs = tmAssessmentPaperDAO.LoadTestingAssessmentPaperSIDs(testingSID, 
                assessmentSID);
            // With no linked papers, the assessment is returned with no papers and the final
            // summary log is not written.
            if (papersSIDs.Count == 0)
            {
                // 评测下没有试卷
                return trAssessment;
            }
            // Papers are built with a null Assessment; they reach trAssessment only through
            // AddPaper in the loop below.
            TRPaperList tmPapers= MakeTRPapersFromTMEntities(tmPaperDAO.LoadTestingPapersBySIDs(
                testingSID, papersSIDs), null);
            ITRPaperCollection trPapers = tmPapers.ToDictionary();
            // Checked only in Debug builds. For example, 3 SIDs with only 2 paper records found
            // fires the assertion, while a Release build continues with 2 papers.
            Debug.Assert(papersSIDs.Count == trPapers.GetTRPaperCount());
            WriteLog(string.Format("结束加载评测试卷纪录  assessmentSID:{0}  testingSID:{1}  paperCount:{2}",
                assessmentSID, testingSID,trPapers.GetTRPaperCount()));
            // 载试卷的元数据
            var paperLookupDirPaths = GetTRPaperLookupPathCollection().GetTestingRunPaperLookupDirPaths();
            // For example, with 3 papers where one has no directory and one throws
            // CBTPaperDataNotFoundException, only 1 is added, and the final log reports paperCount
            // 1. Other exception types are not caught here and end the whole load.
            foreach (TRPaper paper in trPapers)
            {
                try
                {
                    WriteLog(string.Format("开始加载评测试卷元数据  assessmentSID:{0}  testingSID:{1}  paperSID:{2}",
                 assessmentSID, testingSID, paper.SID));
                    // A paper whose package directory is missing is skipped, like one whose data
                    // is missing.
                    if (!InitPaperData(paper, paperLookupDirPaths))
                    {
                        // This skip writes no log entry, unlike the exception path below.
                        continue;
                    }
                    WriteLog(string.Format("结束加载评测试卷元数据  assessmentSID:{0}  testingSID:{1}  paperSID:{2}",
                 assessmentSID, testingSID, paper.SID));
                    trAssessment.AddPaper(paper);
                }
                catch (CBTPaperDataNotFoundException)
                {
                    // 元数据未找到，此试卷暂时不能用
                    WriteLog(string.Format("评测试卷元数据未找到异常 assessmentSID:{0}  testingSID:{1}  PaperSID:{2}",
                 assessmentSID, testingSID,paper.SID));
                }
            }

            WriteLog(string.Format("结束加载评测  assessmentSID:{0} testingSID:{1} assessmentCode:{2}  paperCount:{3}",
                assessmentSID, testingSID, trAssessment.Code, trAssessment.Papers.Count));

            return trAssessment;
        }
    }
}
