/*
 * Controls VirtualBox machines by launching the VBoxManage command-line tool instead of using COM.
 * Each command method builds an argument list of subcommand, machine name, options and guest
 * account credentials. ExecuteVBoxManage quotes every item by Windows command-line rules, joins
 * the items with spaces, runs the tool at VBoxManageFilePath and returns what it printed.
 * InitVBoxVM hands out ShellVBoxVirtualMachine objects bound to this manager, and InitRunContext
 * kills leftover VirtualBox host processes by name. ParseVMInfoText turns colon-separated "name:
 * value" lines into attribute values.
 */
using System;
using System.Diagnostics;
using System.Linq;
using TelleRio.Support.VirtualMachine.GuestOS;
using System.Collections.Generic;
using System.Text;
using TelleRio.Support.VirtualMachine.CommandLine;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    public class ShellVBoxVirtualMachineManager : VBoxVirtualMachineManagerBase
    {
        #region members

        /// <summary>
        /// The names have no .exe because Process.ProcessName, which KillProcesses compares
        /// against, leaves out the extension.
        /// </summary>
        private const String PROCESS_NAME_VBOXSVC = "VBoxSVC";// exe
        private const String PROCESS_NAME_VIRTUALBOX = "VirtualBox";// exe
        private const String PROCESS_NAME_VBOXMANAGER = "VBoxManager";

        #endregion

        #region constructors

        private String vBoxManageFilePath;

        /// <summary>
        /// The path is stored as given, with no check, and every tool command later starts the
        /// process at this path.
        /// </summary>
        public ShellVBoxVirtualMachineManager(String vboxManageFilePath)
        {
            this.VBoxManageFilePath = vboxManageFilePath;
        }

        #endregion

        #region statics

        private static VMAttributeValCollection ParseVMInfoText(String vmInfoText)
        {
            // Lines are split on CRLF (or LF, as the tool prints on Linux) and empty lines are
            // dropped. Lines with no colon are skipped.
            String[] attrValTexts = vmInfoText.Split(new String[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            VMAttributeValCollection attrVals = new VMAttributeValCollection();

            Boolean isIncluded = false;
            foreach (String vmLineText in attrValTexts)
            {
                // Splits at the first colon only, so a value that contains colons stays whole,
                // e.g. "Config file:   C:\VMs\a.vbox" gives the name "Config file" and the value
                // "C:\VMs\a.vbox". The name is not trimmed.
                Int32 index = vmLineText.IndexOf(':');
                if (index < 0)//case of cannot find
                {
                    continue;
                }

                String name = vmLineText.Substring(0, index);
                String val = vmLineText.Substring(index + 1, vmLineText.Length - index - 1).Trim();

                // Collecting starts at a Name line only while nothing has been collected yet, and
                // it stops for good at the USB Device Filters line, which is itself not stored.
                // For example, the lines Name: Win7, Groups: /, USB Device Filters:, Name: x give
                // Name=Win7 and Groups=/.
                if (name == "Name")
                {
                    if (attrVals.GetCount() == 0)
                    {
                        isIncluded = true;
                    }
                }
                if (name == "USB Device Filters")
                {
                    isIncluded = false;
                }

                if (isIncluded)
                {
                    attrVals.SetAttrVal(name, val);
                }
            }//endforeach

            return attrVals;
        }

        /// <summary>
        /// Kills every host process whose name is in the list; an empty list returns before any
        /// processes are enumerated. A kill that fails rethrows its exception, which ends the loop
        /// and leaves later matches running.
        /// </summary>
        private static void KillProcesses(params String[] processNames)
        {
            if (processNames.Length == 0)
            {
                return;
            }

            Process[] procList = Process.GetProcesses();
            foreach (Process proc in procList)
            {
                if (processNames.Contains(proc.ProcessName))
                {
                    try
                    {
                        proc.Kill();
                    }
                    catch (System.ComponentModel.Win32Exception ex) 
                    {
                        throw ex;
                    }
                    catch (System.NotSupportedException ex)  
                    {
                        throw ex;
                    }
                    catch (System.InvalidOperationException ex) 
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Kills any running VBoxSVC, VirtualBox and VBoxManager host processes so the next
        /// commands meet no leftover ones.
        /// </summary>
        public static void InitRunContext()
        {
            KillProcesses(PROCESS_NAME_VBOXSVC, PROCESS_NAME_VIRTUALBOX, PROCESS_NAME_VBOXMANAGER);
        }

        /// <summary>
        /// Uses the same quoting rules as the COM machine's QuoteArgument, e.g. My VM becomes "My
        /// VM" and a\"b becomes "a\\\"b".
        /// </summary>
        private static String QuoteArgument(String argument)
        {
            StringBuilder sb = new StringBuilder("\"");
            Int32 backslashes = 0;
            foreach (Char c in argument ?? String.Empty)
            {
                if (c == '\\')
                {
                    ++backslashes;
                    continue;
                }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        #endregion

        #region properties

        public String VBoxManageFilePath
        {
            get
            {
                return this.vBoxManageFilePath;
            }
            set
            {
                this.vBoxManageFilePath = value;
            }
        }

        #endregion

        #region protecteds

        /// <summary>
        /// Sends the command text to a hidden cmd.exe on standard input, followed by exit so the
        /// shell ends after running it. Close releases the Process object without waiting for the
        /// shell.
        /// </summary>
        protected String ExecuteCommandText(String commandText)
        {
            String result = null;

            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            p.StandardInput.WriteLine(commandText);
            p.StandardInput.WriteLine("exit");
            p.Close();

            return result;
        }

        protected String ExecuteVBoxManage(IEnumerable<String> arguments)
        {
            String result = null;

            Process p = new Process();
            p.StartInfo.FileName = this.VBoxManageFilePath;
            // Every item is quoted, even plain words, e.g. {controlvm, My VM, pause} becomes
            // "controlvm" "My VM" "pause".
            p.StartInfo.Arguments = String.Join(" ", arguments.Select(QuoteArgument));
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            // The tool's output is read to its end, so the call returns once the tool is done and
            // ShowVMInfo gets the text to parse.
            result = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            p.Close();

            return result;
        }

        #endregion

        #region IVirtualMachineManager override

        /// <summary>
        /// Each machine made here gets this manager, so its commands go through the same VBoxManage
        /// path.
        /// </summary>
        public override VBoxVirtualMachineBase InitVBoxVM(VBoxVirtualMachineInfo vmInfo, VMGuestOSAccount guseOSAccount)
        {
            return new ShellVBoxVirtualMachine(vmInfo, this, guseOSAccount);
        }

        #endregion

        #region virtual machine control with command

        #region VirtualBox VM commands 5.x

        /// <summary>
        /// The power commands differ only in their arguments: startvm takes just the name, while
        /// the others pass controlvm, the name and the action.
        /// </summary>
        public void StartVM(String vmName)
        {
            ExecuteVBoxManage(new String[] { "startvm", vmName });
        }

        public void PauseVM(String vmName)
        {
            ExecuteVBoxManage(new String[] { "controlvm", vmName, "pause" });
        }

        public void ResumeVM(String vmName)
        {
            ExecuteVBoxManage(new String[] { "controlvm", vmName, "resume" });
        }

        public void ResetVM(String vmName)
        {
            ExecuteVBoxManage(new String[] { "controlvm", vmName, "reset" });
        }

        public void PowerOffVM(String vmName)
        {
            ExecuteVBoxManage(new String[] { "controlvm", vmName, "poweroff" });
        }

        #region virtual machine control

        #region guestcontrol

        public void GuestControl_Execute(String vmName,
                            VMGuestOSAccount vmGuestOSAccount,
                            String programPath,
                            IEnumerable<String> arguments = null)
        {
            Debug.Assert(vmName != null);
            Debug.Assert(vmGuestOSAccount != null);
            Debug.Assert(programPath != null);

            // --wait-exit and --wait-stdout ask the tool to wait for the guest program and pass on
            // its output.
            List<String> commandArgs = new List<String> { "guestcontrol", vmName, "execute", "--image", programPath,
                                                "--username", vmGuestOSAccount.Username, "--password", vmGuestOSAccount.Password, "--wait-exit", "--wait-stdout" };
            // The separator is added only when there is at least one argument, and everything
            // after it goes to the guest program rather than to the tool.
            if (arguments != null && arguments.Count() > 0)
            {
                commandArgs.Add("--");//注意：要求以--开始
                foreach (String argument in arguments)
                {
                    commandArgs.Add(argument);
                }
            }

            ExecuteVBoxManage(commandArgs);
        }

        public void GuestControl_CopyTo(String vmName,
                            VMGuestOSAccount vmGuestOSAccount,
                            String guestSource,
                            String hostDest,
                            Boolean recursive)
        {
            Debug.Assert(vmName != null);
            Debug.Assert(vmGuestOSAccount != null);
            Debug.Assert(guestSource != null);
            Debug.Assert(hostDest != null);

            // The two paths go in that order right after copyto, followed by the credentials;
            // --recursive is appended last when requested.
            List<String> commandArgs = new List<String> { "guestcontrol", vmName, "copyto", guestSource, hostDest,
                                "--username", vmGuestOSAccount.Username, "--password", vmGuestOSAccount.Password };
            if (recursive)
            {
                commandArgs.Add("--recursive");
            }

            ExecuteVBoxManage(commandArgs);
        }

        public void GuestControl_CopyFrom(String vmName,
                            VMGuestOSAccount vmGuestOSAccount,
                            String hostSource,
                            String guestDest,
                            Boolean recursive)
        {
            Debug.Assert(vmName != null);
            Debug.Assert(vmGuestOSAccount != null);
            Debug.Assert(hostSource != null);
            Debug.Assert(guestDest != null);

            // The same layout as copyto: the two paths, then the credentials, then --recursive if
            // set.
            List<String> commandArgs = new List<String> { "guestcontrol", vmName, "copyfrom", hostSource, guestDest,
                                "--username", vmGuestOSAccount.Username, "--password", vmGuestOSAccount.Password };
            if (recursive)
            {
                commandArgs.Add("--recursive");
            }

            ExecuteVBoxManage(commandArgs);
        }

        public void GuestControl_CreateDirectory(String vmName,
                            VMGuestOSAccount vmGuestOSAccount,
                            String guestDirectory)
        {
            Debug.Assert(vmName != null);
            Debug.Assert(vmGuestOSAccount != null);
            Debug.Assert(guestDirectory != null);

            ExecuteVBoxManage(new String[] { "guestcontrol", vmName, "createdirectory", guestDirectory,
                                "--username", vmGuestOSAccount.Username, "--password", vmGuestOSAccount.Password });
        }

        public void GuestControl_RemoveDirectory(String vmName,
                            VMGuestOSAccount vmGuestOSAccount,
                            String guestDirectory,
                            Boolean recursive)
        {
            Debug.Assert(vmName != null);
            Debug.Assert(vmGuestOSAccount != null);
            Debug.Assert(guestDirectory != null);

            // When set, --recursive comes after the credentials.
            List<String> commandArgs = new List<String> { "guestcontrol", vmName, "removedirectory", guestDirectory,
                                "--username", vmGuestOSAccount.Username, "--password", vmGuestOSAccount.Password };
            if (recursive)
            {
                commandArgs.Add("--recursive");
            }

            ExecuteVBoxManage(commandArgs);
        }

        public void GuestControl_RemoveFile(String vmName,
                            VMGuestOSAccount vmGuestOSAccount,
                            String guestFile)
        {
            Debug.Assert(vmName != null);
            Debug.Assert(vmGuestOSAccount != null);
            Debug.Assert(guestFile != null);

            ExecuteVBoxManage(new String[] { "guestcontrol", vmName, "removefile", guestFile,
                                "--username", vmGuestOSAccount.Username, "--password", vmGuestOSAccount.Password });
        }

        public void GuestControl_Rename(String vmName,
                            VMGuestOSAccount vmGuestOSAccount,
                            IEnumerable<String> sources,
                            IEnumerable<String> dests)
        {
            Debug.Assert(vmName != null);
            Debug.Assert(vmGuestOSAccount != null);
            Debug.Assert(sources != null);
            Debug.Assert(dests != null);

            // Several paths are joined into one argument with semicolons, e.g. the sources a and b
            // give a;b, which is then quoted as a single item.
            String sourceText = String.Join(";", sources);
            String destText = String.Join(";", dests);

            ExecuteVBoxManage(new String[] { "guestcontrol", vmName, "rename", sourceText, destText,
                                "--username", vmGuestOSAccount.Username, "--password", vmGuestOSAccount.Password });
        }

        public void GuestControl_ListSessions(String vmName)
        {
            Debug.Assert(vmName != null);

            ExecuteVBoxManage(new String[] { "guestcontrol", vmName, "list", "sessions" });
        }

        public void GuestControl_ListProcesses(String vmName)
        {
            Debug.Assert(vmName != null);

            ExecuteVBoxManage(new String[] { "guestcontrol", vmName, "list", "processes" });
        }

        public void GuestControl_ListFiles(String vmName)
        {
            Debug.Assert(vmName != null);

            ExecuteVBoxManage(new String[] { "guestcontrol", vmName, "list", "files" });
        }

        public void GuestControl_ProcessKill(String vmName,
                            String sessionID,
                            IEnumerable<String> processIDs)
        {
            Debug.Assert(vmName != null);

            // Each process ID is appended as its own argument after the session ID.
            List<String> commandArgs = new List<String> { "guestcontrol", vmName, "process", "kill", "--session-id", sessionID };
            foreach (String processID in processIDs)
            {
                commandArgs.Add(processID);
            }

            ExecuteVBoxManage(commandArgs);
        }

        public void GuestControl_SessionClose(String vmName,
                            String sessionID)
        {
            Debug.Assert(vmName != null);

            ExecuteVBoxManage(new String[] { "guestcontrol", vmName, "session", "close", "--session-id", sessionID });
        }

        public void GuestControl_Stat(String vmName,
                            VMGuestOSAccount vmGuestOSAccount,
                            IEnumerable<String> files)
        {
            Debug.Assert(vmName != null);

            List<String> commandArgs = new List<String> { "guestcontrol", vmName, "stat" };
            // The files go in the order given, before the credentials.
            commandArgs.AddRange(files);
            commandArgs.AddRange(new String[] { "--username", vmGuestOSAccount.Username, "--password", vmGuestOSAccount.Password });

            ExecuteVBoxManage(commandArgs);
        }

        public void GuestControl_UpdateAdditions(String vmName,
                            String source,
                            Boolean waitStart,
                            IEnumerable<String> arguments = null)
        {
            Debug.Assert(vmName != null);

            List<String> commandArgs = new List<String> { "guestcontrol", vmName, "updateadditions" };
            // --source is added only for a path that is neither null nor empty.
            if (!String.IsNullOrEmpty(source))
            {
                commandArgs.Add("--source");
                commandArgs.Add(source);
            }
            if (waitStart)
            {
                commandArgs.Add("--wait-start");
            }
            if (arguments != null && arguments.Count() > 0)
            {
                // The -- separator stands alone and the extra arguments follow unchanged,
                // e.g. {x, y} gives --, x and y.
                commandArgs.Add("--");
                commandArgs.AddRange(arguments);
            }

            ExecuteVBoxManage(commandArgs);
        }

        public void GuestControl_Watch(String vmName)
        {
            Debug.Assert(vmName != null);

            ExecuteVBoxManage(new String[] { "guestcontrol", vmName, "watch" });
        }

        #endregion

        #endregion

        /// <summary>
        /// Runs the text as a cmd.exe command line, so shell syntax such as &amp;&amp; or
        /// redirection is honored.
        /// </summary>
        public String ExecuteCommand(String commandText)
        {
            return ExecuteCommandText(commandText);
        }

        public VMAttributeValCollection ShowVMInfo(String vmName)
        {
            String vmInfoText = ExecuteVBoxManage(new String[] { "showvminfo", vmName });

            return ParseVMInfoText(vmInfoText);
        }

        #endregion

        #endregion
    }
}
