/*
 * Event data raised while the view looks up an attribute value of a page item. It carries the page
 * and item identifiers, the attribute name, an attribute value and where the lookup came from.
 * Every value is fixed at construction, and its protected setters mean only derived classes can
 * change one afterwards.
 */
using System;
using TelleRio.SubSystem.CBT.Model.DisplayView.Source;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    /// <summary>
    /// 表示测试内容显示视图的页项属性值查找中事件的参数类 - 页、项、项属性名、项属性值、查找来源。
    /// </summary>
    public partial class PageItemAttrValLookingEventArgs : EventArgs
    {
        /// <summary>
        /// 属性 - 页。
        /// </summary>
        public String Page { get; protected set; }

        /// <summary>
        /// 属性 - 项。
        /// </summary>
        public String Item { get; protected set; }

        /// <summary>
        /// 属性 - 项属性名。
        /// </summary>
        public String ItemAttrName { get; protected set; }

        /// <summary>
        /// 属性 - 项属性值。
        /// </summary>
        public String ItemAttrVal { get; protected set; }

        /// <summary>
        /// 属性 - 查找来源。
        /// </summary>
        public DisplayViewItemAttrValLookingSource LookingSource { get; protected set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="page">页标识。</param>
        /// <param name="item">项标识。</param>
        /// <param name="itemAttrName">项属性名。</param>
        /// <param name="itemAttrVal">项属性值。</param>
        /// <param name="lookingSource">查找来源。</param>
        public PageItemAttrValLookingEventArgs(String page, String item, 
            String itemAttrName, String itemAttrVal, DisplayViewItemAttrValLookingSource lookingSource)
        {
            // Each argument is copied into its property as passed, with no null checks or
            // defaults.
            this.Page = page;
            this.Item = item;
            this.ItemAttrName = itemAttrName;
            this.ItemAttrVal = itemAttrVal;
            this.LookingSource = lookingSource;
        }
    }
}
