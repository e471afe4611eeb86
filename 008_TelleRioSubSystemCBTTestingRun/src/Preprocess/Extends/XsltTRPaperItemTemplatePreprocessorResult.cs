using System;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - Xslt试卷题模板预处理器结果：内容为处理后的顺序（以逗号分隔的SID）。
    /// </summary>
    public class XsltTRPaperItemTemplatePreprocessorResult : TRPaperPreprocessorResultBase
    {
        public XsltTRPaperItemTemplatePreprocessorResult() { }

        public XsltTRPaperItemTemplatePreprocessorResult(string preprocessorFamilyCode, string content)
            : base(preprocessorFamilyCode)
        {
            this.Text = content;
        }

        public string Text { get; set; }

        protected override string SerializeToString()
        {
            return Text;
        }

        protected override void DeserializeFromString(string text)
        {
            Text = text;
        }
    }
}
