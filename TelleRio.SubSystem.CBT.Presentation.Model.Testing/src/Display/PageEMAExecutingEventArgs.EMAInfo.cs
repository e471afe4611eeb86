/*
 * Event data raised when a page is about to run an external material application. It carries the
 * material application info, the interaction, page and item identifiers, and an interop context.
 * The context has the type that ITRExternalAPPInteropHandler.GetEMAExecuteContext accepts.
 */
using System;
using TelleRio.Biz.Model.External.Application;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.External;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    /// <summary>
    /// 表示测试内容显示视图的页EMA执行中事件的参数类 - EMA信息、交互、页、项、测试实施交互外部应用上下文。
    /// </summary>
    public partial class PageEMAExecutingEventArgs : EventArgs
    {
        /// <summary>
        /// 属性 - EMA信息。
        /// </summary>
        public ExternalMaterialAPPInfo EMAInfo { get; protected set; }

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
        /// <param name="emaInfo">外部材料应用信息。</param>
        /// <param name="interaction">交互。</param>
        /// <param name="page">页。</param>
        /// <param name="item">项。</param>
        /// <param name="trEAIContext">测试实施交互外部应用上下文。</param>
        public PageEMAExecutingEventArgs(ExternalMaterialAPPInfo emaInfo, string interaction,
            string page, string item, TRExternalAPPInteropContext trEAIContext)
        {
            // The arguments are stored unchanged, nulls included. Only derived classes can
            // reassign these properties afterwards.
            this.EMAInfo = emaInfo;
            this.Interaction = interaction;
            this.Page = page;
            this.Item = item;
            this.TREAIContext = trEAIContext;
        }
    }
}
