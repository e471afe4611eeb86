/*
 * Starts the OE simulator's entry point in a separate application domain whose config file sets
 * StudentPath, LogType and a log4net file appender. The test then checks that the data path is
 * built under StudentPath and written to the log. The runner waits for the OutlookUI window,
 * closes it on that window's thread and shuts log4net down, so the log file can be read after the
 * domain is unloaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE;
using TALVEVEX.WELSAVIO.OE.Common;
using Xunit;

namespace TALVEVEX.WELSAVIO.OESimulator.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Runs Main in an application domain with its own config file, closes the main window and returns the data path.
        /// </summary>
        public class ConfiguredRunner : MarshalByRefObject
        {
            public string RunMain()
            {
                // The entry point is invoked with no argument list.
                Thread thread = new Thread(() => typeof(OutlookUI).Assembly.EntryPoint.Invoke(null, null));
                thread.Start();
                Form form = null;
                for (int i = 0; i < 200 && form == null; i++)
                {
                    Thread.Sleep(50);
                    form = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o is OutlookUI && o.Visible);
                }
                form.Invoke(new Action(form.Close));
                thread.Join(10000);
                // Shutting log4net down closes the file appender, so run.log is complete before
                // the domain goes away.
                log4net.LogManager.Shutdown();
                // Static fields are kept per domain, so this is the path Main worked out here, not
                // the one Store.New set in the test's domain.
                return InitInfo.OEDataPath;
            }
        }

        [Fact]
        public void MainReadsStudentPathAndConfiguresLogging()
        {
            string dir = Store.New();
            string config = Path.Combine(dir, "app.config");
            File.WriteAllText(config, "<configuration><configSections><section name=\"log4net\" type=\"log4net.Config.Log4NetConfigurationSectionHandler, log4net\" /></configSections>"
                + "<appSettings><add key=\"StudentPath\" value=\"" + dir + "\" /><add key=\"LogType\" value=\"1\" /></appSettings>"
                + "<log4net><appender name=\"F\" type=\"log4net.Appender.FileAppender\"><file value=\"" + Path.Combine(dir, "run.log") + "\" /><layout type=\"log4net.Layout.SimpleLayout\" /></appender>"
                + "<logger name=\"Running\"><level value=\"ALL\" /><appender-ref ref=\"F\" /></logger></log4net></configuration>");
            AppDomain domain = AppDomain.CreateDomain("oe", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                ConfiguredRunner runner = (ConfiguredRunner)domain.CreateInstanceAndUnwrap(typeof(ConfiguredRunner).Assembly.FullName, typeof(ConfiguredRunner).FullName);
                // Main is expected to place oe.data directly under the StudentPath folder.
                Assert.Equal(Path.Combine(dir, "oe.data"), runner.RunMain());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            // The Running logger must have written the data path into run.log.
            Assert.Contains(Path.Combine(dir, "oe.data"), File.ReadAllText(Path.Combine(dir, "run.log")));
        }
    }
}
