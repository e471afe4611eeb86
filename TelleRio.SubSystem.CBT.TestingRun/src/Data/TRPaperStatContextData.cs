/*
 * A plain data holder that records which section and page of a paper are current.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Data
{
    /// <summary>
    /// 评估统计上下文中一份试卷的位置：当前部分与当前页面。
    /// </summary>
    public class TRPaperStatContextData
    {
        public string PaperSID { get; set; }

        public string CurrentSectionSID { get; set; }

        public string CurrentPageSID { get; set; }
    }
}
