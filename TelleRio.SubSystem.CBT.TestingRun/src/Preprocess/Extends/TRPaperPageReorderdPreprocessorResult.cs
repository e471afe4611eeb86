/*
 * The result of the page reorder preprocessor; its content holds the page bundle SIDs joined by
 * commas. The parameterless constructor serves XML deserialization.
 */
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - 试卷页面重排列预处理器结果：内容为处理后的顺序（以逗号分隔的SID）。
    /// </summary>
    public class TRPaperPageReorderdPreprocessorResult : SerializableTRPaperPreprocessorResult
    {
        public TRPaperPageReorderdPreprocessorResult() { }

        public TRPaperPageReorderdPreprocessorResult(string preprocessorFamilyCode, string content)
            : base(preprocessorFamilyCode, content)
        {
        }
    }
}
