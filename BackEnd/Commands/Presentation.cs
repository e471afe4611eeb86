/*
 * Commands of the presentation parts, where the back end plays the host: show a test page in 018's
 * browser display view and print each message the page sends (the browser stand-in runs no script,
 * so the messages given on the command line are sent through the page's script bridge), and open
 * 023's VM window over 013's machine manager. Windows need an X display (Xvfb here).
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using TelleRio.SubSystem.CBT.Model.DisplayView.Source;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display;
using TelleRio.SubSystem.CBT.Presentation.VM.VBox;
using TelleRio.SubSystem.CBT.Presentation.WebKit.Testing.Display;
using TelleRio.Support.VirtualMachine.GuestOS;
using TelleRio.Support.VirtualMachine.VirtualBox;

namespace BackEnd
{
    internal static partial class Program
    {
        private class PageFileDisplayData : DisplayViewDataBase
        {
            public string Path;
            public override string GetText() { return Path; }
        }

        private class PageView : URIWebKitBrowserTestingDisplayView
        {
            public object SendFromPage(string json) { return GetWebBrowser().GetScriptManager.CallHostMethod("ScriptNotify", json); }
        }

        private static int ShowPage(string[] args)
        {
            var form = new Form { Text = args[0], Width = 800, Height = 600 };
            var view = new PageView { Dock = DockStyle.Fill, Parent = form };
            view.PageDisplayDataLoaded += (s, e) => Console.WriteLine("loaded: {0} characters", view.GetPageReply().DisplayViewText.Length);
            view.PageResponseChanged += (s, e) => { foreach (var r in e.PageResponseEntries) Console.WriteLine("response {0}/{1}/{2}: {3}", r.Item, r.SubItem, r.Interaction, r.Answer.Content); };
            view.PageFlagChanged += (s, e) => { foreach (var f in e.PageFlagEntries) Console.WriteLine("flag {0} {1}: {2}", f.Page, f.ItemElementPath.Item, f.State); };
            view.PageItemAttrValLooking += (s, e) => { foreach (var a in e.PageItemAttrs) Console.WriteLine("attribute {0} {1}: {2}", a.Page, a.Item, a.Attr); };
            view.PageEIAExecuting += (s, e) => Console.WriteLine("EIA {0}", e.PageEIA.FunctionName);
            view.PageEMAExecuting += (s, e) => Console.WriteLine("EMA {0}", e.PageEMA.FunctionName);
            form.Shown += (s, e) =>
            {
                view.SetDisplayData(new PageFileDisplayData { Path = System.IO.Path.GetFullPath(args[0]) });
                foreach (string json in args.Skip(2)) view.SendFromPage(json);
            };
            RunFor(args.Length > 1 ? args[1] : "3", form);
            view.FinalizeView();
            return 0;
        }

        private static int VMWindow(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            var vmContext = new VBoxVMContext(null, args[0], VBoxVMContext.ParseVBoxVMProcessNameKillFromConfig(settings["VBoxVMProcessNameKills"]),
                new VMGuestOSAccount(settings["VBoxGuestOSUsername"], settings["VBoxGuestOSPassword"]), null, null);
            var window = new TRVBoxVMWindow(new VBoxContext(settings["VBoxManageFilePath"]), vmContext);
            window.VMViewDisplayed += (s, e) => Console.WriteLine("VM {0} displayed", args[0]);
            window.ExternalOptionFlag = true; // the host starts the machine itself, once the window shows
            window.Shown += (s, e) =>
            {
                Console.WriteLine("{0}: {1}", window.GetType().Name, window.VM.GetType().Name);
                try { window.StartVM(); }
                catch (Exception ex) { Console.WriteLine("VM {0} could not start ({1}: no such machine here)", args[0], ex.GetType().Name); }
            };
            RunFor(args.Length > 1 ? args[1] : "3", window);
            return 0;
        }
    }
}
