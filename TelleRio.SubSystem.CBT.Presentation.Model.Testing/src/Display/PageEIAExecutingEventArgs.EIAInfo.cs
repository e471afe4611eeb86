/*
 * Event data raised when a page is about to run an external interaction application. It carries
 * the application info, the interaction, page and item identifiers, and an interop context. The
 * context has the type that ITRExternalAPPInteropHandler.GetEIAExecuteContext accepts, so a
 * handler receiving this event has the input that method takes.
 */
using System;
using TelleRio.Biz.Model.External.Application;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.External;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    /// <summary>
    /// 表示测试内容显示视图的页EIA执行中事件的参数类 - EIA信息、交互、页、项、测试实施交互外部应用上下文。
    /// </summary>
    public partial class PageEIAExecutingEventArgs : EventArgs
    {
        /// <summary>
        /// 属性 - EIA信息。
        /// </summary>
        public ExternalInteractionAPPInfo EIAInfo { get; protected set; }

        /// <summary>
        /// 属性 - 交互。
        /// </summary>
        public string Interaction { get; protected set; }

        /// <summary>
        /// 属性 - 页。
        /// </summary>
        public string Page { get; protected set; }

        /// <summary>
        /// 属性 - 项。
        /// </summary>
        public string Item { get; protected set; }

        /// <summary>
        /// 属性 - 测试实施交互外部应用上下文。
        /// </summary>
        public TRExternalAPPInteropContext TREAIContext { get; protected set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="eiaInfo">外部交互应用信息。</param>
        /// <param name="interaction">交互。</param>
        /// <param name="page">页。</param>
        /// <param name="item">项。</param>
        /// <param name="trEAIContext">测试实施交互外部应用上下文。</param>
        public PageEIAExecutingEventArgs(ExternalInteractionAPPInfo eiaInfo, string interaction,
            string page, string item, TRExternalAPPInteropContext trEAIContext)
        {
            // All five values are stored exactly as passed, nulls included. Because the setters
            // are protected, outside code cannot change them once the event is built.
            this.EIAInfo = eiaInfo;
            this.Interaction = interaction;
            this.Page = page;
            this.Item = item;
            this.TREAIContext = trEAIContext;
        }
    }
}
