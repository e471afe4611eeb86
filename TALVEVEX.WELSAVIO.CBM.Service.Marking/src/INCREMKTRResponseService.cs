using TelleRio.Biz.Model.Paper.Response;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    /// <summary>
    /// NCRE阅卷系统：考生试卷作答服务
    /// </summary>
    public interface INCREMKTRResponseService
    {
        /// <summary>
        /// 获取指定考生应用试卷的作答结果（指定的考生试卷的应用了考生主观题成绩结果）
        /// </summary>
        /// <param name="applyAssessmentPaperSID">考生应用试卷的全局唯一标识</param>
        PaperResponse GetFinalPaperResponseByApplyAssessmentPaper(string applyAssessmentPaperSID);
    }
}
