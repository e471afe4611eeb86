/*
 * Carries the reply for a page display view. The reply holds the page's response entries together
 * with either its flag entries or a rendered display text, depending on which constructor is used.
 */
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.Biz.Model.Paper.DisplayView
{
    /// <summary>
    /// 页面展示视图的应答：页面的作答项与标记项，或作答项与页面展示的文本。
    /// </summary>
    public class PageDisplayViewReply
    {
        /// <summary>
        /// Leaves DisplayViewText null.
        /// </summary>
        public PageDisplayViewReply(IPageResponseEntryCollection pageResponseEntries, IPageFlagEntryCollection pageFlagEntries)
        {
            this.PageResponseEntries = pageResponseEntries;
            this.PageFlagEntries = pageFlagEntries;
        }

        /// <summary>
        /// Leaves PageFlagEntries null, so readers have to check which of the two was supplied.
        /// </summary>
        public PageDisplayViewReply(IPageResponseEntryCollection pageResponseEntries, string displayViewText)
        {
            this.PageResponseEntries = pageResponseEntries;
            this.DisplayViewText = displayViewText;
        }

        public IPageResponseEntryCollection PageResponseEntries { get; set; }

        public IPageFlagEntryCollection PageFlagEntries { get; set; }

        public string DisplayViewText { get; set; }
    }
}
