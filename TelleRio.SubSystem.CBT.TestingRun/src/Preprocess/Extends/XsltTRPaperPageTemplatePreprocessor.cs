/*
 * A preprocessor that changes nothing on the paper and disregards the prior result. It writes its
 * name to debug output and returns a result holding its family code and null content.
 */
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - Xslt试卷页面模板预处理器：页面以试卷包中的Xslt页面模板显示，运行前无需改动试卷，只登记结果。
    /// </summary>
    public class XsltTRPaperPageTemplatePreprocessor : TRPaperPreprocessorBase
    {
        public override TRPaperPreprocessorResultBase Preprocessing(string assessmentSID, TRPaper paper, TRPaperPreprocessorResultBase priorPreprocessorResult)
        {
            PrintPreprocessing();
            return new XsltTRPaperPageTemplatePreprocessorResult(GetFamily().Code, null);
        }
    }
}
