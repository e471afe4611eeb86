using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.Biz.Model.Paper.Response;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    /// <summary>
    /// NCRE阅卷系统：考生应用标准服务
    /// </summary>
    public interface INCREMKTRCandidateApplyService
    {
        /// <summary>
        /// 获取指定的考试场次、考生、考试标准对应的考生应用标准
        /// </summary>
        /// <param name="trCandidateSID">考生的全局唯一标识</param>
        /// <param name="trAssessmentSID">考试标准的全局唯一标识</param>
        /// <param name="trTestingSID">考试场次的全局唯一标识</param>
        /// <returns>返回适用的考生应用标准的全局唯一标识</returns>
        string GetTRApplyAssessmentSIDWithFinal(string trCandidateSID, string trAssessmentSID, string trTestingSID);

        /// <summary>
        /// 应用指定的考试标准
        /// </summary>
        /// <param name="trApplyAssessmentSID">应用考场标准的全局唯一标识</param>
        /// <param name="trAssessment_src">应用的考试标准</param>
        /// <returns>返回应用后的考试标准</returns>
        TRAssessment ApplyTRAssessment(string trApplyAssessmentSID, TRAssessment trAssessment_src);

        /// <summary>
        /// 获取指定的应用标准关联的试卷SID集合
        /// </summary>
        /// <param name="trApplyAssessmentSID">应用考试标准的全局唯一标识</param>
        List<string> GetTRPaperSIDsWithApply(string trApplyAssessmentSID);

        /// <summary>
        /// 获取指定的应用标准的考试试卷SID
        /// </summary>
        /// <param name="trApplyAssessmentSID">应用考试标准的全局唯一标识</param>
        /// <param name="trPaperSID">考试试卷的全局唯一标识</param>
        string GetTRApplyAssessmentPaperSIDWithFinal(string trApplyAssessmentSID, string trPaperSID);

        /// <summary>
        /// 获取在指定的考生应用试卷的背景下的指定的考生试卷抽取结果
        /// </summary>
        /// <param name="trApplyAssessmentPaperSID">考生应用试卷的全局唯一标识</param>
        /// <param name="context">考试上下文 <see cref="NCREMKTRContext"/></param>
        TRPaperExtractResult GetTRPaperExtractResultWithApply(string trApplyAssessmentPaperSID, NCREMKTRContext context);

        /// <summary>
        /// 获取在指定的考生应用试卷的背景下的指定的考生试卷选项的作答结果
        /// </summary>
        /// <param name="trApplyAssessmentPaperSID">考生应用试卷的全局唯一标识</param>
        PaperResponse GetTRPaperResponseWithApply(string trApplyAssessmentPaperSID);
    }
}
