using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    /// <summary>
    /// 考生应用标准服务
    /// </summary>
    public interface INCREMKTRApplyAssessmentService 
    {
        /// <summary>
        /// 获取指定的应用标准的考试抽取结果
        /// </summary>
        /// <param name="applyAssessmentSID">应用考试标准的全局唯一标识</param>
        /// <param name="assessment">应用的考试标准</param>
        TRPaperExtractResultDictionary GetApplyAssessmentPaperExtractResults(string applyAssessmentSID, TRAssessment assessment);

        /// <summary>
        /// 获取指定考试应用标准的预处理结果
        /// </summary>
        /// <param name="applyAssessmentSID">应用考试标准的全局唯一标识</param>
        TRAssessmentPreprocessResult GetApplyAssessmentPreprocessResult(string applyAssessmentSID);
    }
}
