/*
 * Hosts one WebKit browser that fills the control, so callers read, replace or load its page
 * through this control. The browser is created once in the constructor. After each document
 * finishes loading, the control registers itself as the page's script object. Disposing the
 * control disposes the browser.
 */
using System;
using System.Windows.Forms;
using WebKit;


namespace TelleRio.SubSystem.CBT.Presentation.WebKit
{
    public class WebKitBrowserView : UserControl
    {
        private WebKitBrowser wb = null;
        public WebKitBrowserView()
        {
            InitializeComponent();
            Init();
        }
        private void Init()
        {

            wb = new WebKitBrowser();
            wb.Parent = this;
            wb.Dock = DockStyle.Fill;

            wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnWebBrowserDocumentCompleted);
            wb.Load += new EventHandler(wb_Load);
        }

        protected void OnWebBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // This runs on every completed document, so pages loaded later also see this control
            // as their script object.
            this.GetWebBrowser().GetScriptManager.ScriptObject = this;
        }

        void wb_Load(object sender, EventArgs e)
        {

        }

        public WebKitBrowser GetWebBrowser()
        {
            return this.wb;
        }

        public String GetViewText()
        {
            // Returns null rather than an empty string when there is no document or no document
            // text.
            if (GetWebBrowser().Document == null || GetWebBrowser().DocumentText == null)
            {
                return null;
            }
            else
            {
                return GetWebBrowser().DocumentText;
            }
        }

        public void SetViewText(String viewText)
        {
            this.GetWebBrowser().DocumentText = viewText;
        }


        public void LoadViewFromFile(String filePath)
        {
            Uri uri;
            if (!Uri.TryCreate(filePath, UriKind.Absolute, out uri))
            {
                uri = new Uri(System.IO.Path.GetFullPath(filePath));
            }
            this.wb.Navigate(uri.ToString());
        }





        #region WebKitBrowserView
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && wb != null)
            {
                wb.Dispose();
                wb = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WebKitBrowserView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WebKitBrowserView";
            this.Size = new System.Drawing.Size(349, 285);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
