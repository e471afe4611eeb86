/*
 * Holds the state of the page being run, reached through a static Running instance created in the
 * static constructor. That state is the page, its remaining time, and its final responses,
 * response stats and flag entries. Clear sets every field to null, so ExistsPage and PageSID then
 * report no page. The Running slot itself has a public setter and can be replaced.
 */
using System;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    /// <summary>
    /// 页面上下文：运行中的页面、页面剩余时间及其最终作答、统计与标记。
    /// </summary>
    public class TRPageContext
    {
        public static TRPageContext Running { get; set; }

        static TRPageContext()
        {
            Running = new TRPageContext();
        }

        public PageBase Page { get; set; }

        public String PageSID { get { return (Page == null) ? null : Page.GetSID(); } }

        public TimeValue PageTimingRemain { get; set; }

        public PageResponseList RelFinalPageResponses { get; set; }

        public PageResponseStatList RelFinalPageResponseStats { get; set; }

        public PageFlagEntryList RelFinalPageFlagEntries { get; set; }

        public bool ExistsPage()
        {
            return Page != null;
        }

        public void Clear()
        {
            Page = null;
            PageTimingRemain = null;
            RelFinalPageResponses = null;
            RelFinalPageResponseStats = null;
            RelFinalPageFlagEntries = null;
        }
    }
}
