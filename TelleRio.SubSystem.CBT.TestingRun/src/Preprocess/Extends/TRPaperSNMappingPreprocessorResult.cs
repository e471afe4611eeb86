/*
 * The result of the serial number mapping preprocessor. Its content is null because the mapping is
 * rebuilt on each run. The parameterless constructor serves XML deserialization.
 */
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - 试卷编号映射预处理器结果：内容为空（编号由顺序重算）。
    /// </summary>
    public class TRPaperSNMappingPreprocessorResult : SerializableTRPaperPreprocessorResult
    {
        public TRPaperSNMappingPreprocessorResult() { }

        public TRPaperSNMappingPreprocessorResult(string preprocessorFamilyCode, string content)
            : base(preprocessorFamilyCode, content)
        {
        }
    }
}
