/*
 * Event data raised when the flags on a page change, holding the page's flag entry list.
 */
using System;
using TelleRio.Biz.Model.Paper.Flag;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    /// <summary>
    /// 表示测试内容显示视图的标记状态改变的事件参数类 - 页标记项序列。
    /// </summary>
    public class PageFlagChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 属性 - 页标记项序列。
        /// </summary>
        public PageFlagEntryList PageFlagEntries { get; protected set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="pageFlagEntries">页标记项序列。</param>
        public PageFlagChangedEventArgs(PageFlagEntryList pageFlagEntries)
        {
            // The list reference is kept as given. Its protected setter means only derived classes
            // can replace it afterwards.
            PageFlagEntries = pageFlagEntries;
        }
    }
}
