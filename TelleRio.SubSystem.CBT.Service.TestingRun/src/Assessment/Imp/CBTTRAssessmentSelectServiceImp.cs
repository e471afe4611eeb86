/*
 * Builds an assessment instance from a template assessment. It copies the template without its
 * papers and asks a paper-select service which template papers to use. Each chosen paper is then
 * confirmed with a counting service and added to the copy. Progress text goes out through
 * MessageNotifing using one reused event-args object.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    using System;
    using System.Diagnostics;

    using static TelleRio.Biz.DataField.UsingState;
    using TelleRio.Biz.Contract.Directory.Testing.Package;
    using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
    using TelleRio.Support.Functions;
    using TelleRio.SubSystem.CBT.TestingRun.Testing;
    using TelleRio.SubSystem.CBT.TestingRun.Assessment;
    using TelleRio.SubSystem.CBT.TestingRun.Paper;
    using TelleRio.SubSystem.CBT.Service.TestingRun.Paper;
    using TelleRio.SubSystem.CBT.TestingRun.Paper.Select;

    public class CBTTRAssessmentSelectServiceImp:ITRAssessmentSelectService
    {
        /// <summary>
        /// One args instance is reused for every message, so a handler that keeps the args sees Obj
        /// overwritten by the next message.
        /// </summary>
        private ObjectEventArgs<string> e = new ObjectEventArgs<string>();

        public CBTTRAssessmentSelectServiceImp()
        {
        }

        protected void WriteMessage(string message)
        {
            e.Obj = message;
            this.OnMessageNotifing(e);
        }

        #region 事件定义MessageNotifing

        public event EventHandler<ObjectEventArgs<string>> MessageNotifing = delegate { };

        protected void OnMessageNotifing(ObjectEventArgs<string> e)
        {
            this.MessageNotifing(this, e);
        }

        #endregion

        /// <summary>
        /// The non-null checks on the template, selector and counter run only in debug builds; in
        /// release, a null argument fails at its first use instead. The returned assessment is the
        /// copy, holding only the selected papers.
        /// </summary>
        public TRAssessment SelectFromTemplate(TRAssessment assessment_template, ITRAssessmentPaperSelectService trPaperSelect, ITRPaperSelectCountingService trPaperSelectCounting)
        {
            //trAssessment 从 组卷场景里头实例化出评测  
            Debug.Assert(assessment_template != null);
            Debug.Assert(trPaperSelect != null);
            Debug.Assert(trPaperSelectCounting != null);

            //选择评测， 复制出评测拥有的设置与评测时间轴设置， 需要过滤 试卷集合
            WriteMessage("开始CopyFromTemplateWithNonePapers");
            // Settings and timeline come from the template, but the paper list starts empty so
            // that only selected papers end up in it.
            TRAssessment assessment = TRAssessment.CopyFromTemplateWithNonePapers(assessment_template);
            WriteMessage("结束CopyFromTemplateWithNonePapers");

            //选择 评测试卷
            WriteMessage("开始SelectTestingRunPapers");
            ITRPaperCollection trPapers = trPaperSelect.SelectTRPapers(assessment_template.Papers);
            WriteMessage("结束SelectTestingRunPapers");
            Debug.Assert(trPapers != null);
            //增加抽取次数
            foreach (TRPaper trPaper in trPapers)
            {
                WriteMessage(string.Format("开始ConfirmSelectTestingRunPaper  PaperSID:{0}", trPaper.SID));
                // Each paper is confirmed before it is added. If confirming the second of three
                // papers throws, the first has already been confirmed and no assessment is
                // returned.
                trPaperSelectCounting.ConfirmSelectTRPaper(trPaper);
                WriteMessage(string.Format("结束ConfirmSelectTestingRunPaper  PaperSID:{0}", trPaper.SID));

                assessment.Papers.Add(trPaper);
            }

            return assessment;
        }
    }
}
