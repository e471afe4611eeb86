/*
 * Drives one VirtualBox machine through the COM API. The constructor finds the IMachine by name
 * through the manager. Each operation except Start then opens a shared-lock session, and where needed a guest
 * session under the default account, does its work, and closes both in finally blocks in reverse
 * order. Guest commands run as guest processes, and ExecuteCommandLineWithOutput collects stdout
 * while the process runs and base64-decodes it. ForceStop instead kills the listed host processes
 * through a hidden cmd.exe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    using GuestOS;
    using CommandLine;
    using Command;
    using global::VirtualBox.Interop;

    public class COMVBoxVirtualMachineSEV : VBoxVirtualMachineBase
    {
        #region Protected Properties
        /// <summary>
        /// The setter rejects null, so the constructor throws ArgumentNullException before the name
        /// lookup would dereference Info.
        /// </summary>
        protected VBoxVirtualMachineInfo Info
        {
            get
            {
                return this.info;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Info");
                }
                this.info = value;
            }
        }

        public COMVBoxVirtualMachineManager Manager
        {
            get
            {
                return this.manager;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Manager");
                }
                this.manager = value;
            }
        }
        public VMGuestOSAccount DefaultGuestOSAccount
        {
            get
            {
                return this.defaultGuestOSAccount;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("DefaultGuestOSAccount");
                }
                this.defaultGuestOSAccount = value;
            }
        }
        #endregion

        #region Constructors
        public COMVBoxVirtualMachineSEV(VBoxVirtualMachineInfo info, COMVBoxVirtualMachineManager manager, VMGuestOSAccount defaultGuestOSAccount)
            : base()
        {
            this.Info = info;
            this.Manager = manager;
            this.DefaultGuestOSAccount = defaultGuestOSAccount;

            // Info and Manager are assigned and checked first because this lookup uses both. If no
            // machine has that name, machine stays null, and only the debug assert in
            // GetValidMachine reports it.
            this.machine = this.Manager.GetMachineByName(this.Info.GetName());
        }
        #endregion

        #region Protected Methods
        protected IMachine GetValidMachine()
        {
            // This is a debug-only check of the machine cached at construction, and release builds
            // return it unchecked.
            System.Diagnostics.Debug.Assert(this.machine != null);
            return this.machine;
        }

        /// <summary>
        /// Locks the machine into a new session with a shared lock, and every caller pairs this
        /// with CloseSession in a finally block.
        /// </summary>
        protected Session OpenSession()
        {
            var session = new SessionClass();
            System.Diagnostics.Trace.Assert(session != null);

            var currentMachine = this.GetValidMachine();
            System.Diagnostics.Trace.Assert(currentMachine != null);

            currentMachine.LockMachine(session, LockType.LockType_Shared);
            return session;
        }
        protected void CloseSession(ISession session)
        {
            System.Diagnostics.Debug.Assert(session != null);
            // Releases the lock taken in OpenSession or by a launch, so it must run even when the
            // operation in between throws; a session that holds no lock (a launch that failed) has
            // nothing to release.
            if (session.State == SessionState.SessionState_Locked)
            {
                session.UnlockMachine();
            }
        }

        protected IGuestSession OpenGuestSession(ISession session)
        {
            System.Diagnostics.Debug.Assert(session != null);

            // Reaches the guest through the console of an already locked session, so OpenSession
            // must come first. The session is created with the default account's credentials, no
            // domain, and the machine name as the session name.
            return session.Console.Guest.CreateSession(this.DefaultGuestOSAccount.Username, this.DefaultGuestOSAccount.Password, null, this.Info.GetName());
        }
        protected void CloseGuestSession(IGuestSession guestSession)
        {
            System.Diagnostics.Debug.Assert(guestSession != null);
            guestSession.Close();
        }

        /// <summary>
        /// Opens both sessions for this call only and closes them in finally blocks, the guest
        /// session first and then the machine session, before the caller receives the process.
        /// </summary>
        protected virtual IGuestProcess CreateGuestProcess(string command, IEnumerable<string> arguments)
        {
            var session = this.OpenSession();
            try
            {
                var guestSession = this.OpenGuestSession(session);
                try
                {
                    var guestProcess = guestSession.ProcessCreate(command, arguments.ToArray(), null, null, 0);
                    guestProcess.WaitFor(Convert.ToUInt32(ProcessWaitForFlag.ProcessWaitForFlag_Terminate), 0);
                    return guestProcess;
                }
                finally
                {
                    this.CloseGuestSession(guestSession);
                }
            }
            finally
            {
                this.CloseSession(session);
            }
        }
        /// <summary>
        /// Unlike the overload above, this one leaves the guest session's lifetime to the caller,
        /// so the process can still be read while that session stays open.
        /// </summary>
        protected IGuestProcess CreateGuestProcess(IGuestSession guestSession, string command, IEnumerable<string> arguments, ProcessCreateFlag[] aFlags)
        {
            return guestSession.ProcessCreate(command, arguments.ToArray(), null, aFlags, 0);
        }
        #endregion

        #region Implements of VirtualMachineBase
        public override VirtualMachineInfoBase GetInfo()
        {
            return this.Info;
        }

        public override VMAttributeValCollection GetDetails()
        {
            throw new NotImplementedException();
        }
        public override bool IsStarting()
        {
            try
            {
                var currentMachine = this.GetValidMachine();

                // Every state except PoweredOff, Saved and Aborted counts as starting, so paused
                // machines also return true, and a COM failure while reading the state returns
                // false.
                var state = currentMachine.State;

                /*
                 *  State_PoweredOff = 1
                 */
                return state != MachineState.MachineState_PoweredOff
                    && state != MachineState.MachineState_Saved
                    && state != MachineState.MachineState_Aborted;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return false;
            }
        }
        public override void Start()
        {
            var session = new SessionClass();
            try
            {
                var currentMachine = this.GetValidMachine();

                // Launches the machine with the "gui" front end and no environment changes, then
                // waits with -1, meaning no timeout, until the launch progress completes.
                var progress = currentMachine.LaunchVMProcess(session, "gui", string.Empty);
                
                progress.WaitForCompletion(-1);
                if (progress.ResultCode != 0)
                {
                    throw new System.Runtime.InteropServices.COMException("The machine could not be launched.", progress.ResultCode);
                }
            }
            finally
            {
                this.CloseSession(session);
            }
        }
        /// <summary>
        /// Empty because Start already blocks until its launch progress completes.
        /// </summary>
        public override void WaitForStarted()
        {
        }

        /// <summary>
        /// Works on host processes, not through VirtualBox: each listed name becomes a "taskkill /f
        /// /im" line written into a hidden cmd.exe, followed by exit.
        /// </summary>
        public override void ForceStop()
        {
            #region Debug Only
            // Only debug builds check that at least one name is listed.
            System.Diagnostics.Debug.Assert(this.Info.ExistsProcessNameWithKills());
            #endregion

            string outputText = null;

            var process = new System.Diagnostics.Process();

            process.StartInfo.FileName = "cmd.exe";
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;

            process.Start();

            foreach (var item in this.Info.EnumProcessNameWithKills())
            {
                // Skips names that are empty or contain a quote, &, |, <, >, ^, %, CR or LF,
                // because these would end the quoted argument or start another cmd command. For
                // example, notepad.exe is passed on, while a&b.exe is dropped.
                if (string.IsNullOrEmpty(item) || item.IndexOfAny("\"&|<>^%\r\n".ToCharArray()) >= 0)
                {
                    continue;
                }
                process.StandardInput.WriteLine(string.Format("taskkill /f /im \"{0}\"", item));
            }
            
            // exit ends the shell, which lets ReadToEnd below return, and without it the read
            // would never finish.
            process.StandardInput.WriteLine("exit");

            // Draining stdout until end of stream waits for cmd to run every taskkill line before
            // the process is closed.
            outputText = process.StandardOutput.ReadToEnd();

            process.Close();
        }
        public override void Stop()
        {
            var session = this.OpenSession();
            try
            {
                // A console power-down, waited on with no timeout, and the guest operating system
                // is not asked to shut down first.
                var progress = session.Console.PowerDown();

                progress.WaitForCompletion(-1);
            }
            finally
            {
                this.CloseSession(session);
            }
        }
        public override void Suspend()
        {
            var session = this.OpenSession();
            try
            {
                // Pause, Resume and Reset return no progress object here, so these three methods
                // return as soon as the console call does.
                session.Console.Pause();
            }
            finally
            {
                this.CloseSession(session);
            }
        }
        public override void Resume()
        {
            var session = this.OpenSession();
            try
            {
                session.Console.Resume();
            }
            finally
            {
                this.CloseSession(session);
            }
        }
        public override void Restart()
        {
            var session = this.OpenSession();
            try
            {
                session.Console.Reset();
            }
            finally
            {
                this.CloseSession(session);
            }
        }

        public override void ExecuteCommandLine(VMCommandLineBase commandLine)
        {
            // Starts the command through the self-closing overload, which waits for the process to
            // finish before its sessions close.
            var process = CreateGuestProcess(commandLine.GetText(), commandLine.GetArguments());
        }
        public override VMCommandLineOutputBase ExecuteCommandLineWithOutput(VMCommandLineBase commandLine)
        {
            var session = this.OpenSession();
            try
            {
                var guestSession = this.OpenGuestSession(session);
                try
                {
                    // WaitForStdOut keeps the guest's stdout available so that Read can fetch it.
                    var guestProcess = this.CreateGuestProcess(guestSession, commandLine.GetText(), commandLine.GetArguments(), new ProcessCreateFlag[] { ProcessCreateFlag.ProcessCreateFlag_WaitForStdOut });

                    System.Diagnostics.Debug.Assert(guestSession != null);
                    ProcessWaitResult processWaitResult = guestProcess.WaitFor(Convert.ToUInt32(ProcessWaitForFlag.ProcessWaitForFlag_StdOut), 0);

                    using (var memoryStream = new System.IO.MemoryStream())
                    {
                        // Polls while the process is Starting or Started, reading up to 65535
                        // bytes per pass with the handle and the timeout both given as 0, and
                        // appends any non-empty chunk.
                        while ((guestProcess.Status == ProcessStatus.ProcessStatus_Starting) || (guestProcess.Status == ProcessStatus.ProcessStatus_Started))
                        {
                            var data = guestProcess.Read(0, 65535, 0);

                            if (data.Length > 0)
                            {
                                memoryStream.Write(data, 0, data.Length);
                            }
                        }

                        // Reads what is still buffered after the process has left those states.
                        var remaining = guestProcess.Read(0, 65535, 0);
                        while (remaining.Length > 0)
                        {
                            memoryStream.Write(remaining, 0, remaining.Length);
                            remaining = guestProcess.Read(0, 65535, 0);
                        }

                        // GetBuffer returns the whole internal array, including its zero-filled
                        // unused capacity, and trimming NUL characters removes that tail before
                        // the base64 decode.
                        var outputText = Encoding.UTF8.GetString(memoryStream.GetBuffer());

                        outputText = outputText.Trim("\0".ToCharArray());
                        // The guest command must print its output as base64. For example, stdout
                        // "aGk=" decodes to the bytes of "hi". Output that is not base64 makes
                        // FromBase64String throw FormatException, and both sessions still close.
                        var outputTextContent_B = Convert.FromBase64String(outputText);

                        outputText = Encoding.UTF8.GetString(outputTextContent_B);

                        return new SimpleVMCommandLineOutput(outputText);
                    }
                }
                finally
                {
                    this.CloseGuestSession(guestSession);
                }
            }
            finally
            {
                this.CloseSession(session);
            }
        }

        public override void ExecuteCommand(VMCommandBase command)
        {
            throw new NotImplementedException();
        }
        public override IVirtualMachineView GetView()
        {
            // Builds a new view on each call, from the machine name alone.
            return new VBoxVirtualMachineView(Info.Name);
        }

        protected bool IsGuestProcessRunning(IGuestProcess guestProcess)
        {
            // Treats Starting the same as Started, which matches the read loop in
            // ExecuteCommandLineWithOutput.
            return (guestProcess.Status == ProcessStatus.ProcessStatus_Started) || (guestProcess.Status == ProcessStatus.ProcessStatus_Starting);
        }
        protected bool IsGuestProcessMatch(string stdText, string refText)
        {
            System.Diagnostics.Debug.Assert(stdText != null);
            System.Diagnostics.Debug.Assert(refText != null);

            // Compares the two strings after lowering both with the current culture. For example,
            // C:\Windows\Notepad.exe matches c:\windows\notepad.exe.
            return string.Equals(stdText.ToLower(), refText.ToLower());
        }

        public override bool ExistsProcessByExecutablePath(string processExecutablePath)
        {
            var session = this.OpenSession();
            try
            {
                var guestSession = this.OpenGuestSession(session);
                try
                {
                    // Searches the Processes list of a newly opened guest session, and a path
                    // match counts only if that process is also Starting or Started.
                    foreach (var item in guestSession.Processes)
                    {
                        if (IsGuestProcessMatch(item.ExecutablePath, processExecutablePath) && IsGuestProcessRunning(item))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                finally
                {
                    this.CloseGuestSession(guestSession);
                }
            }
            finally
            {
                this.CloseSession(session);
            }
        }
        public override int ClearProcessesByUnRunning()
        {
            var session = this.OpenSession();
            try
            {
                var guestSession = this.OpenGuestSession(session);
                try
                {
                    int totalOfKilled = 0;

                    /*
                     *  Step_1: Find out which must be killed
                     */
                    foreach (var item in guestSession.Processes)
                    {
                        // Terminates each listed process that is neither Starting nor Started and
                        // counts it. A Terminate failure propagates, and both sessions still
                        // close.
                        if (!IsGuestProcessRunning(item))
                        {
                            item.Terminate();
                            ++totalOfKilled;
                        }
                    }
                    return totalOfKilled;
                }
                finally
                {
                    this.CloseGuestSession(guestSession);
                }
            }
            finally
            {
                this.CloseSession(session);
            }
        }
        public override int ClearProcesses()
        {
            var session = this.OpenSession();
            try
            {
                var guestSession = this.OpenGuestSession(session);
                try
                {
                    int totalOfKilled = 0;

                    /*
                     *  Step_1: Find out which must be killed
                     */
                    foreach (var item in guestSession.Processes)
                    {
                        // Terminates every listed process whatever its status, so the result is
                        // the number of Terminate calls that returned.
                        item.Terminate();
                        ++totalOfKilled;
                    }
                    return totalOfKilled;
                }
                finally
                {
                    this.CloseGuestSession(guestSession);
                }
            }
            finally
            {
                this.CloseSession(session);
            }
        }

        public override bool ExistsFile(string filePath)
        {
            var session = this.OpenSession();
            try
            {
                var guestSession = this.OpenGuestSession(session);
                try
                {
                    // Convert.ToBoolean maps the COM result to a bool, and a numeric result counts
                    // as true when it is nonzero.
                    return Convert.ToBoolean(guestSession.FileExists(filePath));
                }
                finally
                {
                    this.CloseGuestSession(guestSession);
                }
            }
            finally
            {
                this.CloseSession(session);
            }
        }
        #endregion

        #region Protected Members
        /// <summary>
        /// These are the backing fields of the checked properties. machine is set once in the
        /// constructor, and every session and state read reuses it.
        /// </summary>
        protected VBoxVirtualMachineInfo info = null;
        protected COMVBoxVirtualMachineManager manager = null;
        protected VMGuestOSAccount defaultGuestOSAccount = null;
        
        protected IMachine machine = null;
        #endregion
    }
}
