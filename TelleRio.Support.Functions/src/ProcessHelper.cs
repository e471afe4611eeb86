/*
 * Runs external programs, mostly through cmd.exe, with hidden windows and redirected input and
 * output, and builds net, sc and taskkill commands on top of them. Execute feeds optional lines to
 * stdin and waits for exit. It returns the exit code with stdout on success or stderr on failure
 * as a ProcessReturns. Service methods quote the name after removing quote and percent characters,
 * while the kill methods skip any name that contains a cmd metacharacter. The NotWait variants
 * return once their input is written and leave the process running.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.ServiceProcess;

namespace TelleRio.Support.Functions
{
    /// <summary>
    /// Exit code and captured text of a finished process; Success is true only for exit code 0.
    /// </summary>
    public class ProcessReturns
    {
        public bool Success
        {
            get
            {
                return this.Flag == 0;
            }
        }
        public int Flag { get; private set; }
        public string Info { get; private set; }
        public ProcessReturns(int flag,string info)
        {
            this.Flag = flag;
            this.Info = info;
        }
    }
    // 用于服务控制
    public static class ProcessHelper
    {
        /// <summary>
        /// Characters that cmd treats as operators, quoting, variable expansion or line breaks; a
        /// name holding one could turn the taskkill line into more than one command.
        /// </summary>
        private static readonly char[] CommandMetaChars = new[] { '&', '|', '<', '>', '^', '"', '%', '(', ')', '\r', '\n' };

        private static bool IsSafeCommandArgument(string value)
        {
            return value.IndexOfAny(CommandMetaChars) < 0;
        }

        private static string StripQuotedArgument(string value)
        {
            // Null is returned as is. Removing " keeps the value from closing the surrounding
            // quotes, and removing % prevents variable expansion, so my"svc becomes mysvc.
            return value == null ? value : value.Replace("\"", "").Replace("%", "");
        }

        public static ProcessReturns Execute(string exePath, string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null)
        {
            var proc = new Process();
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardInput = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.StandardOutputEncoding = Encoding.Default;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.StandardErrorEncoding = Encoding.Default;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.Verb = "runas";
            proc.StartInfo.FileName = exePath;
            proc.StartInfo.Arguments = paramString;
            // The hook runs after the defaults above, so it can replace any StartInfo setting
            // before Start.
            if (setProcessProperty != null)
                setProcessProperty(proc);
            proc.Start();
            if (inputInfo != null && inputInfo.Length > 0)
            {
                foreach (var item in inputInfo)
                {
                    // Each item is written to the child's stdin as its own line.
                    proc.StandardInput.WriteLine(item);
                }
                proc.StandardInput.Close();
            }
            var errorTask = proc.StandardError.ReadToEndAsync();
            string output = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            int flag = proc.ExitCode;
            ProcessReturns info = null;
            // Only one stream is returned: stdout for exit code 0, stderr otherwise; text on the
            // other stream is not returned.
            if (flag == 0)
            {
                info = new ProcessReturns(flag,StringHelper.ConvertToWinNewLine(output));
            }
            else
            {
                info = new ProcessReturns(flag,StringHelper.ConvertToWinNewLine(errorTask.Result));
            }
            proc.Close();
            return info;
        }

        public static ProcessReturns ExecuteCMD(string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null)
        {
            // paramString must start with /c for cmd to run a command and exit; otherwise cmd
            // takes its commands from the inputInfo lines.
            return Execute("cmd.exe", paramString, inputInfo, setProcessProperty);
        }

        public static void ExecuteCMDWithNotWait(string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null)
        {
            ProcessHelper.ExecuteWithNotWait("cmd.exe", paramString, inputInfo, setProcessProperty);
        }

        /// <summary>
        /// Same setup as Execute, but it returns once input is written; redirected output is
        /// drained in the background and the Process object is closed when the process exits.
        /// </summary>
        public static void ExecuteWithNotWait(string exePath, string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null)
        {
            var proc = new Process();
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardInput = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.StandardOutputEncoding = Encoding.Default;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.StandardErrorEncoding = Encoding.Default;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.Verb = "runas";
            proc.StartInfo.FileName = exePath;
            proc.StartInfo.Arguments = paramString;
            if (setProcessProperty != null)
            {
                setProcessProperty(proc);
            }
            proc.EnableRaisingEvents = true;
            proc.Exited += (s, e) => proc.Close();
            proc.Start();
            if (proc.StartInfo.RedirectStandardOutput)
                proc.BeginOutputReadLine();
            if (proc.StartInfo.RedirectStandardError)
                proc.BeginErrorReadLine();
            if (inputInfo != null && inputInfo.Length > 0)
            {
                foreach (var item in inputInfo)
                {
                    proc.StandardInput.WriteLine(item);
                }
            }
        }

        public static void ExecuteExplorerWithNotWait(string paramString = "", string[] inputInfo = null, SetProcessProperty setProcessProperty = null)
        {
            ProcessHelper.ExecuteWithNotWait("explorer.exe", paramString, inputInfo, setProcessProperty);
        }

        public static ProcessReturns StartService(string service)
        {
            // For service Spooler the arguments become /c net start "Spooler"; on failure the
            // result holds the nonzero exit code and net's stderr text.
            return Execute("cmd.exe", "/c net start \"" + StripQuotedArgument(service) + "\"");
        }

        public static ProcessReturns StopService(string service)
        {
            return Execute("cmd.exe", "/c net stop \"" + StripQuotedArgument(service) + "\"");
        }

        public static ProcessReturns RestartService(string service)
        {
            // If the stop fails, for example because the service is already stopped, start is not
            // tried and the stop result is returned.
            var res = ProcessHelper.StopService(service);
            if (!res.Success)
                return res;
            res = ProcessHelper.StartService(service);
            return res;
        }

        public static ProcessReturns RemoveService(string service)
        {
            return Execute("cmd.exe", "/c sc delete \"" + StripQuotedArgument(service) + "\"");
        }

        public static ProcessReturns CheckService(string service)
        {
            // The service state is only in the Info text printed by sc query; Success reflects the
            // exit code alone.
            return Execute("cmd.exe", "/c sc query \"" + StripQuotedArgument(service) + "\"");
        }

        public static string KillProcess(string processName)
        {
            // Blank names and names with metacharacters return null without running anything, so
            // null means nothing was tried.
            if(string.IsNullOrWhiteSpace(processName))
            {
                return null;
            }

            if (!IsSafeCommandArgument(processName))
            {
                return null;
            }

            string strOutput = null;

            // 使用ProcessStartInfo类
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = "cmd.exe";
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;

            System.Diagnostics.Process p = System.Diagnostics.Process.Start(startInfo);

            //向cmd窗口发送输入信息
            p.StandardInput.WriteLine(string.Format("taskkill /f /im {0}", processName));

            // exit ends the cmd session, which closes its output so ReadToEnd below can return.
            p.StandardInput.WriteLine("exit");

            //获取cmd窗口的输出信息
            strOutput = p.StandardOutput.ReadToEnd();

            p.Close();
            return strOutput;
        }

        public static void KillProcesses(IEnumerable<string> processNames)
        {
            // Count() enumerates the sequence; an empty one returns without starting cmd, and a
            // null one throws ArgumentNullException.
            if (processNames.Count() == 0)
            {
                return;
            }

            string strOutput = null;

            // 使用ProcessStartInfo类
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = "cmd.exe";
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;

            var p = Process.Start(startInfo);

            // All kills run in one cmd session; null names and names with metacharacters are
            // skipped without notice.
            foreach (var proc in processNames)
            {
                if(proc == null || !IsSafeCommandArgument(proc))
                {
                    continue;
                }
                //向cmd窗口发送输入信息
                p.StandardInput.WriteLine(string.Format("taskkill /f /im {0}", proc));
            }

            p.StandardInput.WriteLine("exit");

            //获取cmd窗口的输出信息
            strOutput = p.StandardOutput.ReadToEnd();

            p.Close();
        }

        public static bool ExsitsProcess(string processName)
        {
            if (processName == null)
            {
                return false;
            }

            // GetProcessesByName expects names without an extension, so everything from the last
            // dot is dropped: notepad.exe becomes notepad. A name whose only dot is its first
            // character (index 0) is kept whole.
            var index = processName.LastIndexOf(".");
            if (index > 0)
            {
                processName = processName.Substring(0, index);
            }

            var procs = Process.GetProcessesByName(processName);

            // True when at least one process with that name runs on the local machine.
            return (procs.Length > 0);
        }

        public static void ExecuteVBS(string filePath)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(filePath);
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";//设定程序名 
            p.StartInfo.UseShellExecute = false;//关闭Shell的使用 
            p.StartInfo.RedirectStandardInput = true;//重定向标准输入 
            p.StartInfo.RedirectStandardError = true;//重定向错误输出 
            p.StartInfo.RedirectStandardOutput = true;//重定向标准输出 
            p.StartInfo.CreateNoWindow = true;//设置不显示窗口 
            p.Start();

            //向cmd窗口发送输入信息 
            p.StandardInput.WriteLine("cscript \"" + filePath + "\" \"" + file.DirectoryName + "\"");

            p.StandardInput.WriteLine("Exit");

            string strOutput = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Debug.WriteLine("output:" + strOutput);
            p.Close();
        }

        public static void ExecuteBAT(string filePath)
        {
            System.IO.FileInfo file = new System.IO.FileInfo(filePath);
            Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "cmd.exe";//设定程序名 
            p.StartInfo.UseShellExecute = false;//关闭Shell的使用 
            p.StartInfo.RedirectStandardInput = true;//重定向标准输入 
            p.StartInfo.RedirectStandardError = true;//重定向错误输出 
            p.StartInfo.RedirectStandardOutput = true;//重定向标准输出 
            p.StartInfo.CreateNoWindow = true;//设置不显示窗口 
            p.Start();
            //向cmd窗口发送输入信息 
            p.StandardInput.WriteLine("\"" + filePath + "\" " + file.DirectoryName);

            p.StandardInput.WriteLine("Exit");

            string strOutput = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            p.Close();
        }
        
    }
}
