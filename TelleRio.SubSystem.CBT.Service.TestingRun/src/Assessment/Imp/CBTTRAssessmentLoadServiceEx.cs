/*
 * Loads one running-exam assessment from the data layer, with its setting and papers, and builds a
 * TRAssessment step by step. LoadAssessment builds the assessment record first, then its setting,
 * then attaches each paper found by SID. Each paper comes from the paper load service and is
 * merged with its database record. The DAOs and the paper load service come from the constructor,
 * and progress is reported only as text raised through the MessageNotifing event. A missing
 * assessment or setting yields null, while papers that cannot be loaded are skipped and the
 * assessment is returned with fewer papers.
 */
using System;
using System.Linq;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Exceptions;
using TelleRio.SubSystem.CBT.Model.Paper;
using System.Diagnostics;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    /// <summary>
    /// CBT考试运行中评测加载服务
    /// </summary>
    public class CBTTRAssessmentLoadServiceEx : ITRAssessmentLoadService
    {
        /// <summary>
        /// CBT考试运行中评测加载服务构造方法
        /// </summary>
        /// <param name="cbtTRDAOFactory">CBT考试运行中DAO工厂</param>
        /// <param name="trPaperLoadService">运行中试卷加载服务</param>
        public CBTTRAssessmentLoadServiceEx(ICBTTRDAOFactory cbtTRDAOFactory, ITRPaperLoadService trPaperLoadService)
        {
            // Both dependencies are stored as given; each Get…DAO call asks the factory again, so
            // LoadAssessment fetches its three DAOs once at the start.
            this.cbtTRDAOFactory = cbtTRDAOFactory;
            this.trPaperLoadService = trPaperLoadService;
        }
        
        #region 成员属性

        /// <summary>
        /// CBT运行中评测DAO工厂
        /// </summary>
        private ICBTTRDAOFactory cbtTRDAOFactory;

        /// <summary>
        /// CBT运行中试卷加载服务
        /// </summary>
        private ITRPaperLoadService trPaperLoadService;

        #endregion

        #region 成员方法

        /// <summary>
        /// 获取运行中评测DAO
        /// </summary>
        protected ICBTTRAssessmentDAO GetCBTTRAssessmentDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAssessmentDAO();
        }

        /// <summary>
        /// 获取运行中评测试卷关系DAO
        /// </summary>
        /// <returns></returns>
        protected ICBTTRAssessmentPaperDAO GetCBTTRAssessmentPaperDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAssessmentPaperDAO();
        }

        protected ICBTTRPaperDAO GetCBTTRPaperDAO()
        {
            return cbtTRDAOFactory.GetCBTTRPaperDAO();
        }

        protected void WriteLog(string text)
        {
            // Log text reaches only MessageNotifing subscribers; with none attached the message is
            // discarded.
            OnMessageNotifing(new ObjectEventArgs<string>(text));
        }

        /// <summary>
        /// 消息通知事件
        /// </summary>
        public event EventHandler<ObjectEventArgs<string>> MessageNotifing;
        /// <summary>
        /// 触发消息通知事件
        /// </summary>
        protected void OnMessageNotifing(ObjectEventArgs<string> e)
        {
            if (MessageNotifing != null)
                MessageNotifing(this, e);
        }

        #endregion

        #region ITRAssessmentLoadService 成员

        #region 加载评测

        /// <summary>
        /// 按评测SID，加载运行中考试评测
        /// </summary>
        /// <param name="testingSID">运行中考试SID</param>
        /// <param name="assessmentSID">评测SID</param>
        /// <returns></returns>
        public TRAssessment LoadAssessment(string testingSID, string assessmentSID)
        {
            var daoCBTTRAssessment = GetCBTTRAssessmentDAO();
            var daoCBTTRPaper = GetCBTTRPaperDAO();
            var daoCBTTRAssessmentPaper = GetCBTTRAssessmentPaperDAO();

            WriteLog(string.Format("开始加载评测  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));

            //评测纪录
            WriteLog(string.Format("开始加载评测纪录  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
            ITRTestingSource testingWrap = new TempObjectTRTestingSource(testingSID);
            // The testing source wraps only the SID, and the setting below needs the finished
            // assessment wrapped as its source, so the assessment record has to be built before
            // the setting.
            var trAssessment = CBTTRAssessmentFactory.MakeTRAssessmentFromEntity(daoCBTTRAssessment.LoadTRAssessmentBySID(testingSID, assessmentSID), testingWrap);
            // A missing assessment record ends the load with null instead of an exception; the
            // setting check below does the same.
            if (trAssessment == null)
            {
                WriteLog(string.Format("未加载到评测纪录异常  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
                return null;
            }
            
            //评测设置纪录
            ITRAssessmentSource assessmentWrap = new ObjectTRAssessmentSource(trAssessment);
            trAssessment.Setting = CBTTRAssessmentFactory.MakeTRAssessmentSettingFromEntity(
                daoCBTTRAssessment.LoadTRAssessmentSettingBySID(testingSID, assessmentSID), assessmentWrap);
            if (trAssessment.Setting == null)
            {
                WriteLog(string.Format("未加载到评测设置纪录异常  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
                return null;
            }

            WriteLog(string.Format("结束加载评测纪录  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));

            //试卷纪录
            WriteLog(string.Format("开始加载评测试卷纪录  assessmentSID:{0}  testingSID:{1}", assessmentSID, testingSID));
            var paperSIDs = daoCBTTRAssessmentPaper.LoadTRPaperSIDsByAssessment(testingSID, assessmentSID);
            // With no linked papers the assessment is returned at once, with its setting but
            // without papers, and the closing log line is not written.
            if (paperSIDs.Count == 0)
                return trAssessment;

            //数据库纪录集合，原则上，元数据信息生成之前，是不可能产生下面的异常的错误，除非是数据库出错
            var trPapers = daoCBTTRPaper.LoadTRPapersWithoutDataContentBySIDs(testingSID, paperSIDs);
            // Checked only in debug builds, where a count mismatch between the SIDs and the loaded
            // records stops at the assertion.
            Debug.Assert(paperSIDs.Count == trPapers.Count);

            //数据库纪录集合，有可能部分或全部不能在元数据中生成出来
            WriteLog(string.Format("结束加载评测试卷纪录  assessmentSID:{0}  testingSID:{1}  paperCount:{2}", assessmentSID, testingSID, trPapers.Count));
            // Papers are added in the order of paperSIDs, and each is handled on its own so that a
            // failure to find one paper's metadata skips just that paper.
            foreach (var paperSID in paperSIDs)
            {
                try
                {
                    //纪录
                    WriteLog(string.Format("开始加载评测试卷元数据  assessmentSID:{0}  testingSID:{1}  paperSID:{2}", assessmentSID, testingSID, paperSID));
                    // Records are looked up by paper SID, so the order of trPapers does not
                    // matter.
                    var record = trPapers[paperSID];

                    //元数据，可能抛出的异常

                    {   //此处有异常
                        var paper = trPaperLoadService.LoadTRPaperBySID(paperSID);
                        // A paper the load service cannot supply is skipped without a log entry,
                        // unlike the metadata-not-found case below.
                        if (paper == null)
                        {
                            continue;
                        }
                   
                        // The paper from the load service is filled in place from its database
                        // record and linked to trAssessment before it is added.
                        CBTTRPaperFactory.InitTRPaperFromEntity(record, trAssessment, ref paper);
                   
                        WriteLog(string.Format("结束加载评测试卷元数据  assessmentSID:{0}  testingSID:{1}  paperSID:{2}", assessmentSID, testingSID, paperSID));
                   
                        trAssessment.AddPaper(paper);
                    }
                }
                catch (CBTPaperDataNotFoundException)
                {
                    // Only CBTPaperDataNotFoundException is absorbed here; any other exception
                    // from the paper load propagates out of LoadAssessment to the caller.
                    WriteLog(string.Format("评测试卷元数据未找到异常 assessmentSID:{0}  testingSID:{1}  PaperSID:{2}", assessmentSID, testingSID, paperSID));
                    continue;
                }                
            }

            // This paperCount counts the papers actually added, which can be lower than the
            // paperCount logged after the database load when papers were skipped.
            WriteLog(string.Format("结束加载评测  assessmentSID:{0} testingSID:{1} assessmentCode:{2}  paperCount:{3}", assessmentSID, testingSID, trAssessment.Code, trAssessment.Papers.Count));
            return trAssessment;
        }

        #endregion

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
