/*
 * A list of per-paper preprocess results. GetByPaperSID returns the first result whose paper SID
 * matches under Identifier.EqualSID, or null.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result
{
    /// <summary>
    /// 评估中各试卷的预处理结果列表
    /// </summary>
    public class TRPaperPreprocessResultList : List<TRPaperPreprocessResult>
    {
        public TRPaperPreprocessResult GetByPaperSID(string paperSID)
        {
            return this.Find((result) => TelleRio.Infrastructure.DataType.Identifier.EqualSID(result.PaperSID, paperSID));
        }
    }
}
