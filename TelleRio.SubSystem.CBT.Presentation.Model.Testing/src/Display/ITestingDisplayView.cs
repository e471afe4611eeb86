using System;
using TelleRio.SubSystem.CBT.Model.DisplayView.Source;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    /// <summary>
    /// 表示测试内容显示视图的接口。
    /// </summary>
    public interface ITestingDisplayView : ITestingComponent
    {
        /// <summary>
        /// 事件 - 页显示数据加载完成。
        /// </summary>
        event PageDisplayDataLoadedEventHandler PageDisplayDataLoaded;

        /// <summary>
        /// 事件 - 页响应信息状态改变。
        /// </summary>
        event PageResponseChangedEventHandler PageResponseChanged;

        /// <summary>
        /// 事件 - 页标记信息状态改变。
        /// </summary>
        event PageFlagChangedEventHandler PageFlagChanged;

        /// <summary>
        /// 事件 - 页焦点改变。
        /// </summary>
        event PageFocusChangedEventHandler PageFocusChanged;

        /// <summary>
        /// 事件 - 页项属性值查找中。
        /// </summary>
        event PageItemAttrValLookingEventHandler PageItemAttrValLooking;

        /// <summary>
        /// 事件 - 页EIA执行中。
        /// </summary>
        event PageEIAExecutingEventHandler PageEIAExecuting;

        /// <summary>
        /// 事件 - 页EMA执行中。
        /// </summary>
        event PageEMAExecutingEventHandler PageEMAExecuting;

        /// <summary>
        /// 获取或设置页显示视图数据来源。
        /// </summary>
        DisplayViewDataSourceBase DisplayViewDataSource { get; set; }

        /// <summary>
        /// 开启计时器。
        /// </summary>
        void BeginTimer();

        /// <summary>
        /// 结束计时器。
        /// </summary>
        void EndTimer();

        /// <summary>
        /// 设置显示数据。
        /// </summary>
        /// <param name="displayData">显示数据。</param>
        void SetDisplayData(DisplayViewDataBase displayData);

        /// <summary>
        /// 获取页响应信息。
        /// </summary>
        /// <returns>页响应信息。</returns>
        TelleRio.Biz.Model.Paper.DisplayView.PageDisplayViewReply GetPageReply();

        /// <summary>
        /// 设置响应项序列。
        /// </summary>
        /// <param name="pageResponseEntries">响应项序列。</param>
        void SetPageResponseEntries(TelleRio.Biz.Model.Paper.Response.IPageResponseEntryCollection pageResponseEntries);

        /// <summary>
        /// 设置标记项序列。
        /// </summary>
        /// <param name="pageFlagEntries">标记项序列。</param>
        void SetPageFlagEntries(TelleRio.Biz.Model.Paper.Flag.IPageFlagEntryCollection pageFlagEntries);

        /// <summary>
        /// 设置页焦点。
        /// </summary>
        /// <param name="itemElementPath">项元素路径。</param>
        void SetPageFocus(TelleRio.Biz.Model.Item.Element.ItemElementPath itemElementPath);

        /// <summary>
        /// 获取页项内容。
        /// </summary>
        /// <param name="page">页。</param>
        /// <param name="item">项。</param>
        /// <returns>页项内容。</returns>
        String GetPageItemContent(String page, String item);

        /// <summary>
        /// 完成视图。
        /// </summary>
        void FinalizeView();

        /// <summary>
        /// 设置视图焦点。
        /// </summary>
        void FocusView();
    }

    /// <summary>
    /// 页显示数据加载完成事件的处理委托。
    /// </summary>
    public delegate void PageDisplayDataLoadedEventHandler(object sender, PageDisplayDataLoadedEventArgs e);

    /// <summary>
    /// 页EIA执行中事件的处理委托。
    /// </summary>
    public delegate void PageEIAExecutingEventHandler(object sender, PageEIAExecutingEventArgs e);

    /// <summary>
    /// 页EMA执行中事件的处理委托。
    /// </summary>
    public delegate void PageEMAExecutingEventHandler(object sender, PageEMAExecutingEventArgs e);

    /// <summary>
    /// 页标记信息状态改变事件的处理委托。
    /// </summary>
    public delegate void PageFlagChangedEventHandler(object sender, PageFlagChangedEventArgs e);

    /// <summary>
    /// 页焦点改变事件的处理委托。
    /// </summary>
    public delegate void PageFocusChangedEventHandler(object sender, PageFocusChangedEventArgs e);

    /// <summary>
    /// 页项属性值查找中事件的处理委托。
    /// </summary>
    public delegate void PageItemAttrValLookingEventHandler(object sender, PageItemAttrValLookingEventArgs e);

    /// <summary>
    /// 页响应信息状态改变事件的处理委托。
    /// </summary>
    public delegate void PageResponseChangedEventHandler(object sender, PageResponseChangedEventArgs e);
}
