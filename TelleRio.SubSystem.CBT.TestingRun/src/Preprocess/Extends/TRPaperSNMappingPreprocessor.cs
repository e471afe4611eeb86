/*
 * A preprocessor that builds serial number mappings from the paper with STDSNMappingFactory and
 * installs them on the paper, replacing any existing mapping. It ignores the prior result and
 * returns a result with null content, so every run recomputes the numbering from the paper as it
 * stands.
 */
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.SN;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Extends
{
    /// <summary>
    /// 试卷预处理器 - 试卷编号映射预处理器：按预处理后的题目顺序为题目、小题和交互编号。
    /// 编号由顺序决定，故重做时照样重算。
    /// </summary>
    public class TRPaperSNMappingPreprocessor : TRPaperPreprocessorBase
    {
        public override TRPaperPreprocessorResultBase Preprocessing(string assessmentSID, TRPaper paper, TRPaperPreprocessorResultBase priorPreprocessorResult)
        {
            PrintPreprocessing();
            SNMappingList snMappings = new STDSNMappingFactory().MakeSNMappings(paper);
            paper.PaperSNMapping = new PaperSNMapping(snMappings);
            return new TRPaperSNMappingPreprocessorResult(GetFamily().Code, null);
        }
    }
}
