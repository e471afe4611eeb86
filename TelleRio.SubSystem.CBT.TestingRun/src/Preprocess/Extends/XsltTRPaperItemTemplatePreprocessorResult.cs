/*
 * The result of the Xslt item template preprocessor, carrying only the family code, with null
 * content. The parameterless constructor serves XML deserialization.
 */
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - Xslt试卷题模板预处理器结果：内容为空（只登记结果）。
    /// </summary>
    public class XsltTRPaperItemTemplatePreprocessorResult : SerializableTRPaperPreprocessorResult
    {
        public XsltTRPaperItemTemplatePreprocessorResult() { }

        public XsltTRPaperItemTemplatePreprocessorResult(string preprocessorFamilyCode, string content)
            : base(preprocessorFamilyCode, content)
        {
        }
    }
}
