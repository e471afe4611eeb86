/*
 * Event data raised when the focus on a page moves, holding the item element path of the new
 * focus.
 */
using System;
using TelleRio.Biz.Model.Item.Element;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    /// <summary>
    /// 表示测试内容显示视图的焦点发生改变的事件参数类 - 页项元素路径。
    /// </summary>
    public class PageFocusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 属性 - 页焦点项。
        /// </summary>
        public ItemElementPath PageFocusItemElementPath { get; protected set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="pageFocusItemElementPath">页焦点项元素路径。</param>
        public PageFocusChangedEventArgs(ItemElementPath pageFocusItemElementPath)
        {
            // The path reference is stored as given, null included. Its protected setter means
            // only derived classes can change it afterwards.
            PageFocusItemElementPath = pageFocusItemElementPath;
        }
    }
}
