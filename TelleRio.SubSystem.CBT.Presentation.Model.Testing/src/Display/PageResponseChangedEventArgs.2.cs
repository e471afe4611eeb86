/*
 * Event data raised when answers on a page change, holding the page's answer entry list from the
 * business model.
 */
using System;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    /// <summary>
    /// 表示测试内容显示视图的响应状态改变的事件参数类 - 页响应项序列。
    /// </summary>
    public class PageResponseChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 属性 - 页响应项序列。
        /// </summary>
        public TelleRio.Biz.Model.Paper.Response.PageResponseEntryList PageResponseEntries { get; protected set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="pageResponseEntries">页响应项序列。</param>
        public PageResponseChangedEventArgs(TelleRio.Biz.Model.Paper.Response.PageResponseEntryList pageResponseEntries)
        {
            // The list reference is kept as given, without a copy. Only derived classes can
            // replace it afterwards.
            PageResponseEntries = pageResponseEntries;
        }
    }
}
