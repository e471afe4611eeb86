/*
 * Stand-in for the WebKit browser control (WebKit.NET / OpenWebKitSharp), which needs the native
 * WebKit renderer of Windows. This plain control keeps the document text it is given (shown as
 * text), raises Load and DocumentCompleted, and its script manager holds the page's script object:
 * no script engine runs the page, so the page's functions are those a host registers, and
 * CallHostMethod calls a method of the script object the way the page's script would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace OpenWebKitSharp
{
    public class ScriptManager
    {
        /// <summary>Object whose public methods the page's script may call.</summary>
        public object ScriptObject { get; set; }

        /// <summary>The page's script functions by name (registered by the host: no engine runs the page).</summary>
        public Dictionary<string, Func<object[], object>> Functions { get; } = new Dictionary<string, Func<object[], object>>();

        /// <summary>Calls a page function; null where the page has no such function.</summary>
        public object CallFunction(string name, object[] args)
        {
            Func<object[], object> function;
            return Functions.TryGetValue(name, out function) ? function(args) : null;
        }

        /// <summary>Calls a public method of the script object, as the page's script does.</summary>
        public object CallHostMethod(string name, params object[] args)
        {
            if (ScriptObject == null) throw new InvalidOperationException("No script object is set.");
            MethodInfo method = ScriptObject.GetType().GetMethod(name);
            if (method == null) throw new MissingMethodException(ScriptObject.GetType().FullName, name);
            return method.Invoke(ScriptObject, args);
        }
    }
}

namespace WebKit
{
    using OpenWebKitSharp;

    public class WebKitBrowser : Control
    {
        private readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both };
        private string documentText;

        public WebKitBrowser()
        {
            Controls.Add(view);
        }

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        public event EventHandler Load;

        public ScriptManager GetScriptManager { get; } = new ScriptManager();

        /// <summary>The loaded document (its address), null before any document.</summary>
        public object Document { get; private set; }

        public Uri Url { get; private set; }

        public string DocumentText
        {
            get { return documentText; }
            set { LoadText(value, new Uri("about:blank")); }
        }

        public void Navigate(string url)
        {
            Uri uri = new Uri(url, UriKind.RelativeOrAbsolute);
            if (!uri.IsAbsoluteUri) uri = new Uri(Path.GetFullPath(url));
            LoadText(uri.IsFile ? File.ReadAllText(uri.LocalPath) : String.Empty, uri);
        }

        public void OpenDocument(string path)
        {
            Navigate(path);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Load?.Invoke(this, EventArgs.Empty);
        }

        private void LoadText(string text, Uri url)
        {
            documentText = text;
            Url = url;
            Document = url;
            view.Text = text;
            DocumentCompleted?.Invoke(this, new WebBrowserDocumentCompletedEventArgs(url));
        }
    }
}
