/*
 * Hosts a WebKit browser that fills this control and acts as a two-way bridge between the test
 * page's scripts and the host application. After each document loads, the control registers itself
 * as the page's script object, so page scripts can call ScriptNotify with JSON text. That text is
 * decoded and re-raised as typed events for answers, flags, item-attribute lookups and element
 * actions. In the other direction, the host calls named page functions through InvokeFunction to
 * push or read answers, flags, focus and item content. A two-second timer keeps re-selecting the
 * browser once it has loaded, until EndTimer or FinalizeView stops it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using TelleRio.Biz.Model.Item.Element;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.DisplayView;

using TelleRio.SubSystem.CBT.Model.DisplayView.Source;

using TelleRio.SubSystem.CBT.Presentation.Model;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify;

using global::WebKit;
using OpenWebKitSharp;

namespace TelleRio.SubSystem.CBT.Presentation.WebKit.Testing.Display {
    public class WebKitBrowserTestingDisplayView : UserControl, ITestingDisplayView {

        public WebKitBrowserTestingDisplayView() {
            InitializeComponent();
            this.Init();
        }

        #region Private Variant
        private WebKitBrowser wb;
        #endregion

        private Timer timerActive;

        /// <summary>
        /// Creates the browser and the focus timer. The timer is not started here. It starts on the
        /// browser's Load event or through BeginTimer.
        /// </summary>
        private void Init() {

            // 创建浏览器
            wb = new WebKitBrowser();
            wb.Parent = this;
            wb.Dock = DockStyle.Fill;
            // The completed-document handler runs for every loaded page. This lets each new page
            // get the script object again before listeners hear that the page is ready.
            wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnWebBrowserDocumentCompleted);
            wb.Load += new EventHandler(wb_Load);

            this.timerActive = new Timer();
            // A Windows Forms timer ticks on the UI thread, so FocusView runs on the thread that
            // owns the browser. The interval of 2000 ms means one tick every 2 seconds.
            this.timerActive.Interval = 2000;
            this.timerActive.Tick += new EventHandler(OnTimerActiveTick);
        }

        private void wb_Load(object sender, EventArgs e) {
            this.timerActive.Start();
        }

        /// <summary>
        /// Any exception from FocusView is discarded, so a failed re-select never escapes the timer
        /// tick.
        /// </summary>
        private void OnTimerActiveTick(object sender, EventArgs e) {
            try {
                this.FocusView(); 
            } catch (System.Exception) { }
        }

        /// <summary>
        /// The loaded event is raised only after the script object is assigned, so handlers that
        /// call page functions at once find the bridge in place.
        /// </summary>
        protected void OnWebBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {

            this.GetWebBrowser().GetScriptManager.ScriptObject = this;//以便JS调用WebClien.ScriptNotify
            
            // 触发事件
            this.OnPageDisplayDataLoaded(sender, new PageDisplayDataLoadedEventArgs());
        }

        protected WebKitBrowser GetWebBrowser() {

            return this.wb;
        }
        
        /// <summary>
        /// The JSON is parsed twice: once as a base InvokeNotify to read Family and FunctionName,
        /// then again as the matching typed notify. Response and flag notifications are chosen by
        /// Family and exclude each other. Everything else is routed by FunctionName. Text that
        /// matches no case raises nothing. In every case the sender passed to listeners is the
        /// browser, not this view.
        /// </summary>
        public void ScriptNotify(String text) {
            
            InvokeNotify notifyParams = InvokeNotify.FromJsonToNotify(text);

            if (PageResponseInvokeNotify.MatchInvokeNotify(notifyParams.Family)) {
                
                // On Page Response Changed
                PageResponseInvokeNotify notify = InvokeNotify.FromJsonToNotify<PageResponseInvokeNotify>(text);
                PageResponseEntryList entries = PageResponseInvokeNotify.MakePageResponseEntries(notify.PageResponseItems);
                this.OnPageResponseChanged(this.GetWebBrowser(), new PageResponseChangedEventArgs(entries));

            } else if (PageFlagInvokeNotify.MatchInvokeNotify(notifyParams.Family)) {

                // On Page Flag Changed
                PageFlagInvokeNotify notify = InvokeNotify.FromJsonToNotify<PageFlagInvokeNotify>(text);
                PageFlagEntryList entries = PageFlagInvokeNotify.MakePageFlagEntries(notify.PageFlagItems);
                this.OnPageFlagChanged(this.GetWebBrowser(), new PageFlagChangedEventArgs(entries));

            } else {

                // On Page Item Attribute Changed
                if (OnPageItemAttrValLookingInvokeFunction.MatchInvokeFunction(notifyParams.FunctionName)) {
                    // These three FunctionName checks are separate if statements, not else-if.
                    // Each is tested on its own against the same notify.
                    PageItemAttrInvokeNotify notify = InvokeNotify.FromJsonToNotify<PageItemAttrInvokeNotify>(text);
                    this.OnPageItemAttrValLooking(this.GetWebBrowser(), new PageItemAttrValLookingEventArgs(notify.PageItemAttrItems));
                }

                // on Page Default element action Changed
                if (OnPageExecuteEIAInvokeFunction.MatchInvokeFunction(notifyParams.FunctionName)) {
                    PageEIAInvokeNotify notify = InvokeNotify.FromJsonToNotify<PageEIAInvokeNotify>(text);
                    this.OnPageEIAExecuting(this.GetWebBrowser(), new PageEIAExecutingEventArgs(notify));
                }

                // on Page Mouse element Action Changed
                if (OnPageExecuteEMAInvokeFunction.MatchInvokeFunction(notifyParams.FunctionName)) {
                    PageEMAInvokeNotify notify = InvokeNotify.FromJsonToNotify<PageEMAInvokeNotify>(text);
                    this.OnPageEMAExecuting(this.GetWebBrowser(), new PageEMAExecutingEventArgs(notify));
                }
            }
        }

        /// <summary>
        /// Null means the page scripts are gone. Callers that read results, DoGetPageReply and
        /// GetPageItemContent, treat null as "nothing returned". The setter methods ignore the
        /// return value entirely.
        /// </summary>
        public object InvokeFunction(InvokeFunction func) {

            if (this.GetWebBrowser().Document == null) { // javascript has been unloaded;
                return null;
            }
            // The function name and parameter array from the InvokeFunction object are passed
            // straight to the page. Whatever the script returns is handed back unchanged for the
            // caller to parse as JSON.
            return this.GetWebBrowser().GetScriptManager.CallFunction(func.Name, func.GetParams());
        }

        /// <summary>
        /// The null checks let these calls follow FinalizeView, which sets the timer to null,
        /// without throwing.
        /// </summary>
        public void BeginTimer() {
            if (this.timerActive != null) {
                this.timerActive.Start();
            }
        }

        public void EndTimer() {
            if (this.timerActive != null) {
                this.timerActive.Stop();
            }
        }

        #region Events
        public event PageDisplayDataLoadedEventHandler PageDisplayDataLoaded;

        /// <summary>
        /// Each On* raiser below checks for subscribers first. With no handlers attached, the
        /// notification is dropped silently.
        /// </summary>
        protected void OnPageDisplayDataLoaded(object sender, PageDisplayDataLoadedEventArgs e) {

            if (this.PageDisplayDataLoaded != null) {
                this.PageDisplayDataLoaded(sender, e);
            }
        }


        public event PageResponseChangedEventHandler PageResponseChanged;

        protected void OnPageResponseChanged(object sender, PageResponseChangedEventArgs e) {

            if (this.PageResponseChanged != null) {
                this.PageResponseChanged(sender, e);
            }
        }

        public event PageFlagChangedEventHandler PageFlagChanged;

        protected void OnPageFlagChanged(object sender, PageFlagChangedEventArgs e) {

            if (this.PageFlagChanged != null) {
                this.PageFlagChanged(sender, e);
            }
        }

        public event PageFocusChangedEventHandler PageFocusChanged;

        protected void OnPageFocusChanged(object sender, PageFocusChangedEventArgs e) {
            if (this.PageFocusChanged != null) {
                this.PageFocusChanged(sender, e);
            }
        }

        public event PageItemAttrValLookingEventHandler PageItemAttrValLooking;

        protected void OnPageItemAttrValLooking(object sender, PageItemAttrValLookingEventArgs e) {
            if (this.PageItemAttrValLooking != null) {
                this.PageItemAttrValLooking(sender, e);
            }
        }

        public event PageEIAExecutingEventHandler PageEIAExecuting;

        protected void OnPageEIAExecuting(object sender, PageEIAExecutingEventArgs e) {
            if (this.PageEIAExecuting != null) {
                this.PageEIAExecuting(sender, e);
            }
        }

        public event PageEMAExecutingEventHandler PageEMAExecuting;

        protected void OnPageEMAExecuting(object sender, PageEMAExecutingEventArgs e) {
            if (this.PageEMAExecuting != null) {
                this.PageEMAExecuting(sender, e);
            }
        }
        #endregion

        #region Testing Component Impl
        public DisplayViewDataSourceBase DisplayViewDataSource { get; set; }
        #endregion

        #region Page Display View Impl
        /// <summary>
        /// Throws instead of returning an empty string. A reply built from a page that has not
        /// finished loading would carry no usable source.
        /// </summary>
        protected String GetPageDisplayViewText() {

            if (this.GetWebBrowser().Document == null || this.GetWebBrowser().DocumentText == null) {
                throw TestingDisplayViewDataNotLoadCompleteException.Raise();
            }

            return this.GetWebBrowser().DocumentText;
        }

        /// <summary>
        /// Steps run in order: script response first, then the page source. If the document is
        /// missing, step 1 yields an empty list, but step 2 still throws the not-loaded exception.
        /// So a reply is only produced for a loaded page.
        /// </summary>
        protected PageDisplayViewReply DoGetPageReply() {

            // 1. Get Page Response
            PageResponseEntryList pageResponseEntries = null;
            Object respJsonObj = this.InvokeFunction(new GetPageResponseInvokeFunction());
            if (respJsonObj != null) {
                PageResponseInvokeNotify respNotify = InvokeNotify.FromJsonToNotify<PageResponseInvokeNotify>(respJsonObj);
                pageResponseEntries = PageResponseInvokeNotify.MakePageResponseEntries(respNotify.PageResponseItems);
            } else {
                pageResponseEntries = new PageResponseEntryList();
            }

            // 2. Get Page Html Source
            String displayViewText = this.GetPageDisplayViewText();

            // 3. Make it
            return new PageDisplayViewReply(pageResponseEntries, displayViewText);
        }
        public virtual void SetDisplayData(DisplayViewDataBase displayData) {
            // Do NotThing
        }

        private delegate PageDisplayViewReply GetPageDisplayViewReplyHandler();
        /// <summary>
        /// Browser access must happen on the thread that created the control. Calls from another
        /// thread are marshalled with Invoke, which blocks until DoGetPageReply finishes on the UI
        /// thread and then returns its reply.
        /// </summary>
        public PageDisplayViewReply GetPageReply() {

            if (this.InvokeRequired) {
                return this.Invoke(new GetPageDisplayViewReplyHandler(this.DoGetPageReply)) as PageDisplayViewReply;
            } else {
                return this.DoGetPageReply();
            }
        }

        /// <summary>
        /// Converts the host's entries into notify items, serializes them as one JSON string and
        /// passes it as the page function's argument. If the page is unloaded, InvokeFunction
        /// returns early and nothing is set.
        /// </summary>
        public void SetPageResponseEntries(IPageResponseEntryCollection pageResponseEntries) {
            List<PageResponseInvokeNotify.PageResponseItem> notifyPageResponses = PageResponseInvokeNotify.MakePageResponseItems(pageResponseEntries);
            PageResponseInvokeNotify notify = new PageResponseInvokeNotify(notifyPageResponses);
            SetPageResponseInvokeFunction invokeFunc = new SetPageResponseInvokeFunction(InvokeNotify.ToJson(notify));
            this.InvokeFunction(invokeFunc);
        }

        /// <summary>
        /// Same path as SetPageResponseEntries, but for flags: items are built, wrapped, serialized
        /// to JSON and sent as a single argument.
        /// </summary>
        public void SetPageFlagEntries(IPageFlagEntryCollection pageFlagEntries) {
            List<PageFlagInvokeNotify.PageFlagItem> notifyPageFlagItems = PageFlagInvokeNotify.MakePageFlagItems(pageFlagEntries);
            PageFlagInvokeNotify notify = new PageFlagInvokeNotify(notifyPageFlagItems);
            SetPageFlagInvokeFunction invokeFunc = new SetPageFlagInvokeFunction(InvokeNotify.ToJson(notify));
            this.InvokeFunction(invokeFunc);
        }

        /// <summary>
        /// Item, SubItem and Interaction from the path go to the page as three separate arguments.
        /// </summary>
        public void SetPageFocus(ItemElementPath itemElementPath) {
            SetPageFocusInvokeFunction invokeFunc = new SetPageFocusInvokeFunction(itemElementPath.Item, itemElementPath.SubItem, itemElementPath.Interaction);
            this.InvokeFunction(invokeFunc);
        }

        /// <summary>
        /// Only the item identifier is sent to the page. The result is null when the page is
        /// unloaded or the script returns null.
        /// </summary>
        public string GetPageItemContent(string page, string item) {
            String itemContent = null;
            Object respJsonObj = this.InvokeFunction(new GetPageItemContentInvokeFunction(item));
            if(respJsonObj != null) {
                PageItemContentInvokeNotify notify = InvokeNotify.FromJsonToNotify<PageItemContentInvokeNotify>(respJsonObj);
                itemContent = notify.ItemContent;
            }
            return itemContent;
        }
        #endregion Page Display View Impl

        /// <summary>
        /// The wb null check makes a second call skip the release block, but base.Dispose() still
        /// runs each time. The timer is stopped before anything is released so no tick selects a
        /// browser that is being torn down. The browser is detached from this control before it is
        /// disposed.
        /// </summary>
        public void FinalizeView() {

            if (this.wb != null) {

                this.timerActive.Stop();
                this.timerActive.Dispose();
                this.timerActive = null;

                this.wb.Parent = null;
                this.wb.Dispose();
                this.wb = null;
            }

            base.Dispose();
        }

        #region Testing Display impl
        /// <summary>
        /// Select gives the browser control input focus inside the form. The timer calls this
        /// repeatedly so focus returns to the page after it moves elsewhere.
        /// </summary>
        public void FocusView() {
            this.GetWebBrowser().Select();
        }

        /// <summary>
        /// Virtual so derived views can add behaviour, such as informing the page, when the view is
        /// enabled or disabled.
        /// </summary>
        public virtual void SetEnabled(bool enabled) {
            this.Enabled = enabled;
        }

        public virtual void SetVisible(bool visible) {
            this.Visible = visible;
        }
        #endregion
        
        #region 组件设计器生成的代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // Only designer components are released here. The browser and the timer are released
            // in FinalizeView.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // WebKitBrowserTestingDisplayView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WebKitBrowserTestingDisplayView";
            this.Size = new System.Drawing.Size(286, 218);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
