// Jobs of 018: a test page shown in the browser display view, and the bridge between the page's
// script and the host. The browser stand-in runs no script, so the tests play the page: they call
// the view's ScriptNotify through the script manager and register the page's functions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.Model.DisplayView.Source;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display;
using TelleRio.SubSystem.CBT.Presentation.WebKit;
using TelleRio.SubSystem.CBT.Presentation.WebKit.Testing.Display;
using WebKit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BrowserViewTests
{
    /// <summary>
    /// Minimal display data whose GetText returns whatever was put in Text; the views treat that
    /// text as page markup or, for the URI view, as a file path.
    /// </summary>
    private class Data : DisplayViewDataBase
    {
        public string Text;
        public override string GetText() { return Text; }
    }

    /// <summary>
    /// Test view that exposes the browser behind the display view and plays the page's side of the
    /// script bridge.
    /// </summary>
    private class PageView : DOMWebKitBrowserTestingDisplayView
    {
        public WebKitBrowser Browser { get { return GetWebBrowser(); } }
        /// <summary>
        /// One entry per page-function call, in call order: the function name followed by the
        /// arguments the host passed.
        /// </summary>
        public readonly List<object[]> Calls = new List<object[]>();

        /// <summary>Registers a page function that records its call and returns the given result.</summary>
        public void PageFunction(string name, object result = null)
        {
            // Assigning by index replaces any function already registered under that name; with
            // the default result, the function returns null.
            Browser.GetScriptManager.Functions[name] = a => { Calls.Add(new object[] { name }.Concat(a).ToArray()); return result; };
        }

        public void FromPage(string json) { Browser.GetScriptManager.CallHostMethod("ScriptNotify", json); }
    }

    [Fact]
    public void APageShownInTheViewSendsItsMessagesToTheHost()
    {
        var view = new PageView();
        int loaded = 0;
        var answers = new List<PageResponseEntry>();
        var seen = new List<string>();
        view.PageDisplayDataLoaded += (s, e) => loaded++;
        view.PageResponseChanged += (s, e) => answers.AddRange(e.PageResponseEntries);
        view.PageFlagChanged += (s, e) => seen.Add("flag " + e.PageFlagEntries.Single().ItemElementPath.Item);
        view.PageItemAttrValLooking += (s, e) => seen.Add("attr " + e.PageItemAttrs.Single().Attr);
        view.PageEIAExecuting += (s, e) => seen.Add("eia " + e.PageEIA.Item);
        view.PageEMAExecuting += (s, e) => seen.Add("ema " + e.PageEMA.Page);

        // Loading raises PageDisplayDataLoaded once before SetDisplayData returns, and it makes
        // the view the script manager's script object.
        view.SetDisplayData(new Data { Text = "<html><body>Q1</body></html>" });
        Assert.Equal(1, loaded);
        Assert.Same(view, view.Browser.GetScriptManager.ScriptObject);

        // Responses and flags are routed by the Family key and the other messages by FunctionName,
        // each to its own event.
        view.FromPage("{\"Family\":\"PageResponseInvokeNotify\",\"PageResponseItems\":[{\"Item\":\"I1\",\"Interaction\":\"R1\",\"Answer\":\"C\"}]}");
        view.FromPage("{\"Family\":\"PageFlagInvokeNotify\",\"PageFlagItems\":[{\"Page\":\"P1\",\"Item\":\"I2\",\"State\":1}]}");
        view.FromPage("{\"FunctionName\":\"OnPageItemAttrValLooking\",\"PageItemAttrItems\":[{\"Item\":\"I1\",\"Attr\":\"_attr_help\"}]}");
        view.FromPage("{\"FunctionName\":\"OnPageExecuteEIA\",\"Item\":\"I3\"}");
        view.FromPage("{\"FunctionName\":\"OnPageExecuteEMA\",\"Page\":\"P4\"}");
        // An unknown function name raises none of the events, so seen holds exactly the four
        // expected entries, in send order.
        view.FromPage("{\"FunctionName\":\"Unknown\"}");

        Assert.Equal("C", answers.Single().Answer.Content);
        Assert.Equal(new[] { "flag I2", "attr _attr_help", "eia I3", "ema P4" }, seen);
        view.FinalizeView();
    }

    [Fact]
    public void TheHostReadsTheReplyAndPushesAnswersFocusAndFlagsToThePage()
    {
        var view = new PageView();
        view.SetDisplayData(new Data { Text = "<p>page</p>" });
        // These functions are registered after the load. Their calls land in Calls in this order:
        // GetPageResponse through GetPageReply, then GetPageItemContent, SetPageResponse and
        // SetPageFocus. That order is why indexes 1 to 3 are checked below.
        view.PageFunction("GetPageResponse", "{\"PageResponseItems\":[{\"Item\":\"I1\",\"Answer\":\"A\"}]}");
        view.PageFunction("GetPageItemContent", "{\"ItemContent\":\"text of I1\"}");
        view.PageFunction("SetPageResponse");
        view.PageFunction("SetPageFocus");

        var reply = view.GetPageReply();
        // The reply text is the markup given to SetDisplayData, and its entries are parsed from
        // the JSON that GetPageResponse returned.
        Assert.Equal("<p>page</p>", reply.DisplayViewText);
        Assert.Equal("A", reply.PageResponseEntries.Cast<PageResponseEntry>().Single().Answer.Content);
        Assert.Equal("text of I1", view.GetPageItemContent("P1", "I1"));

        // The host serializes the entries and the focus path to JSON and passes the string as the
        // first argument, which sits at index 1 of each Calls entry.
        view.SetPageResponseEntries(new PageResponseEntryList(new PageResponseEntry("I9", "", "R", new PageResponseAnswer("X", "", ""))));
        view.SetPageFocus(new ItemElementPath("I9", "S", "R"));
        Assert.Equal("X", (string)JObject.Parse((string)view.Calls[2][1])["PageResponseItems"][0]["Answer"]);
        Assert.Equal("I9", (string)JObject.Parse((string)view.Calls[3][1])["PageFocusItems"][0]["Item"]);
        // Only the item SID reaches the page; the page SID P1 is not passed.
        Assert.Equal(new object[] { "GetPageItemContent", "I1" }, view.Calls[1]);
        view.FinalizeView();
    }

    [Fact]
    public void BeforeAPageIsLoadedThereIsNoReplyAndCallsReachNothing()
    {
        var view = new PageView();
        // Before any data is loaded, item content comes back null while a reply request throws.
        Assert.Null(view.GetPageItemContent("P1", "I1"));
        Assert.Throws<TestingDisplayViewDataNotLoadCompleteException>(() => view.GetPageReply());
        view.SetDisplayData(new Data { Text = "<p/>" });
        Assert.Empty(view.GetPageReply().PageResponseEntries.Cast<object>());   // the page has no GetPageResponse
        view.FinalizeView();
    }

    [Fact]
    public void AUriViewOpensALocalPageFileAndThePlainViewKeepsItsText()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".htm");
        File.WriteAllText(path, "<b>file page</b>");
        var view = new URIWebKitBrowserTestingDisplayView();
        string text = null;
        // The reply is read inside the loaded handler, so text is set only once the file's page
        // has loaded.
        view.PageDisplayDataLoaded += (s, e) => text = view.GetPageReply().DisplayViewText;
        // For the URI view the data text is the file path, and the reply text is the file's
        // content.
        view.SetDisplayData(new Data { Text = path });
        Assert.Equal("<b>file page</b>", text);

        var plain = new WebKitBrowserView();
        // A plain view has null text before anything is set; SetViewText and LoadViewFromFile each
        // replace it.
        Assert.Null(plain.GetViewText());
        plain.SetViewText("<i>x</i>");
        Assert.Equal("<i>x</i>", plain.GetViewText());
        plain.LoadViewFromFile(path);
        Assert.Equal("<b>file page</b>", plain.GetViewText());
        File.Delete(path);
    }
}
