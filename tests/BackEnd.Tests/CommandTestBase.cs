using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// A test of the start's commands: each test has its own working folder, where BackEnd.exe reads the
    /// relative paths of its App.config.
    /// </summary>
    public abstract class CommandTestBase : IDisposable
    {
        protected readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "backend_cmd_" + Guid.NewGuid().ToString("N"))).FullName;
        protected readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackEnd.exe");

        public void Dispose() { SQLiteConnection.ClearAllPools(); Directory.Delete(dir, true); }

        /// <summary>
        /// Runs mono BackEnd.exe with the arguments in the test's folder, checks that it ends with 0 and
        /// returns what it printed.
        /// </summary>
        protected string Run(string arguments)
        {
            var start = new ProcessStartInfo("mono", $"\"{exe}\" {arguments}") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output);
                return output;
            }
        }
    }
}
