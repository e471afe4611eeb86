/*
 * Runs the IE simulator's entry point on a separate STA thread and inspects the window it opens.
 * Reflection on private fields shows how command-line arguments and the HtmlPath setting choose
 * the page folder and the image folder. RunMain polls for the first visible form, closes it on
 * that form's thread and waits for Main to return. The setting is tested in a separate application
 * domain whose config file is written on the fly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TALVEVEX.DorsaLin.IESimulator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TALVEVEX.WELSAVIO.IESimulator.Tests
{
    public class ProgramTests
    {
        private static string NewFolder(params string[] pages)
        {
            // Each call makes a new, uniquely named folder and writes the named pages into it, and
            // each page refers to an image a.png.
            string dir = Path.Combine(Path.GetTempPath(), "ie" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string page in pages)
            {
                File.WriteAllText(Path.Combine(dir, page), "<html><head></head><body><img src=\"a.png\"></body></html>");
            }
            return dir;
        }

        /// <summary>
        /// Runs Program.Main on its own thread, closes the first window it opens and returns that window.
        /// </summary>
        private static Form RunMain(params string[] args)
        {
            // Main is private and static, so it is found by name and invoked through reflection.
            MethodInfo main = typeof(FrmMain).Assembly.GetType("TALVEVEX.DorsaLin.IESimulator.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            Thread thread = new Thread(() => main.Invoke(null, new object[] { args }));
            // Windows Forms needs a single-threaded apartment for its message loop.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Form form = null;
            // The loop polls every 50 ms for up to 200 tries, about ten seconds, until a form has
            // a handle and is visible.
            for (int i = 0; i < 200 && form == null; i++)
            {
                Thread.Sleep(50);
                form = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.IsHandleCreated && o.Visible);
            }
            Assert.NotNull(form);
            // Close must run on the form's own thread, hence Invoke. Closing the window lets Main
            // return so the join can succeed.
            form.Invoke(new Action(form.Close));
            Assert.True(thread.Join(10000));
            return form;
        }

        private static string Field(Form form, string name)
        {
            // Reads a private string field of FrmMain, such as homePath or imagePath.
            return (string)typeof(FrmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Runs Main with no argument in an application domain whose config file holds the given HtmlPath.
        /// </summary>
        public class ConfiguredRunner : MarshalByRefObject
        {
            public string HomePathWithoutArguments()
            {
                // Runs with no arguments inside the domain that holds the written config.
                return Field(RunMain(), "homePath");
            }

            public static string Run(string htmlPath)
            {
                string config = Path.Combine(NewFolder(), "app.config");
                // The HtmlPath value is placed verbatim into the attribute.
                File.WriteAllText(config, "<configuration><appSettings><add key=\"HtmlPath\" value=\"" + htmlPath + "\" /></appSettings></configuration>");
                AppDomain domain = AppDomain.CreateDomain("ie", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                try
                {
                    // Because the runner derives from MarshalByRefObject, the unwrapped object is
                    // a proxy. HomePathWithoutArguments therefore runs in the new domain, and only
                    // the string comes back.
                    return ((ConfiguredRunner)domain.CreateInstanceAndUnwrap(typeof(ConfiguredRunner).Assembly.FullName, typeof(ConfiguredRunner).FullName)).HomePathWithoutArguments();
                }
                finally
                {
                    // Unloading in finally discards the domain even when the run fails.
                    AppDomain.Unload(domain);
                }
            }
        }

        [Fact]
        public void OneFolderServesPagesAndImages()
        {
            string dir = NewFolder("index.html", "b.htm", "note.txt");
            FrmMain form = Assert.IsType<FrmMain>(RunMain(dir));
            Assert.Equal(dir, Field(form, "homePath"));
            Assert.Equal(dir, Field(form, "imagePath"));
            ListBox pages = (ListBox)typeof(FrmMain).GetField("listBoxPages", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // note.txt is left out, and the two pages are listed in name order, with b.htm before
            // index.html.
            Assert.Equal(new[] { "b.htm", "index.html" }, pages.Items.Cast<string>());
        }

        [Fact]
        public void TwoFoldersArePagesThenImages()
        {
            string home = NewFolder("index.html"), image = NewFolder();
            // The third argument changes neither folder.
            Form form = RunMain(home, image, "ignored");
            Assert.Equal(home, Field(form, "homePath"));
            Assert.Equal(image, Field(form, "imagePath"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void NoArgumentReadsHtmlPathOrStartupFolder(bool setting)
        {
            string dir = NewFolder("index.html");
            // A blank HtmlPath makes Main fall back to the application's startup folder.
            Assert.Equal(setting ? dir : Application.StartupPath, ConfiguredRunner.Run(setting ? dir : " "));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MissingFolderStopsWithMessage(bool missingHome)
        {
            string dir = NewFolder(), missing = Path.Combine(dir, "none");
            Form form = missingHome ? RunMain(missing, dir) : RunMain(dir, missing);
            // When either folder is missing, the first window to open is not the main form.
            Assert.IsNotType<FrmMain>(form);
            // The message box keeps its text in a field of its own
            Assert.Contains(form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(o => o.GetValue(form) as string), o => o != null && o.Contains(missing));
        }
    }
}
