/*
 * Drives one VirtualBox machine through the COM API for the platform's machine interface. The
 * constructor takes the COM session from the manager's client and looks up the machine by the name
 * in its info. Power actions go through that session's console. Guest file and process checks go
 * through one guest session, which is opened on first use with the default account and then
 * reused. Forced stops skip COM and run taskkill on the host against the process names listed in
 * the info. Dispose releases things in reverse order: the guest session first, then the session's
 * lock on the machine.
 */
using System;
using System.Diagnostics;
using System.Linq;
using VirtualBox.Interop;
using TelleRio.Support.VirtualMachine.Util;
using TelleRio.Support.VirtualMachine.GuestOS;
using System.Collections.Generic;
using TelleRio.Support.VirtualMachine.CommandLine;
using System.Threading;
using System.Text;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    public class COMVBoxVirtualMachine : VBoxVirtualMachineBase, IDisposable
    {
        protected VBoxVirtualMachineInfo info;
        protected COMVBoxVirtualMachineManager manager;
        protected VMGuestOSAccount defaultGuestOSAccount;

        /// <summary>
        /// Shared with the manager's client. Start locks it to the machine, and all console calls
        /// and the guest session depend on that lock.
        /// </summary>
        protected Session session;
        protected IMachine machine;
        /// <summary>
        /// Stays null until the first guest call creates it; Dispose closes it and resets it to
        /// null.
        /// </summary>
        protected IGuestSession guestSession;

        #region Statics

        /// <summary>
        /// Kills every host process named in info, with one taskkill run per name. It uses no
        /// instance state, so it needs no machine object.
        /// </summary>
        public static void KillProcesses(VBoxVirtualMachineInfo info)
        { 
            Debug.Assert(info != null);
            Debug.Assert(info.ExistsProcessNameWithKills());


            String result = null;

            foreach (String processNameWithKill in info.EnumProcessNameWithKills())
            { 
                result += RunTaskKill(processNameWithKill);//接收数据 
            }
        }

        private static String RunTaskKill(String processName)
        {
            Process p = new Process();
            p.StartInfo.FileName = "taskkill.exe";
            p.StartInfo.Arguments = "/f /im " + QuoteArgument(processName);
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            // Output is read to the end before WaitForExit so that a full output pipe cannot block
            // taskkill while this thread waits on it.
            String output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            p.Close();
            return output;
        }

        /// <summary>
        /// Wraps the text in quotes by Windows command-line rules. A null argument is treated as
        /// empty and gives an empty quoted argument.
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
                // A quote needs its preceding backslashes doubled plus one more backslash to
                // escape the quote itself, e.g. a\"b becomes a\\\"b. Backslashes before any other
                // character are copied unchanged.
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so the closing quote is not escaped, e.g. C:\dir\
            // becomes "C:\dir\\".
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Info and Manager must be assigned first, because the session comes from Manager and the
        /// machine lookup uses Info's name. Each setter throws ArgumentNullException on null, so
        /// construction fails if any argument is null.
        /// </summary>
        public COMVBoxVirtualMachine(VBoxVirtualMachineInfo info, COMVBoxVirtualMachineManager manager, VMGuestOSAccount defaultGuestOSAccount)
        { 
            this.Info = info;
            this.Manager = manager;
            this.DefaultGuestOSAccount = defaultGuestOSAccount;

            this.session = Manager.VirtualBoxClient.Session;

            this.machine = Manager.GetMachineByName(this.Info.GetName());

            this.guestSession = null;
        }

        #endregion

        #region Properties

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

        #region Virtuals

        protected virtual IMachine GetValidMachine()
        {
            return this.machine;
        }

        protected virtual Session GetValidSession()
        {
            return this.session;
        }

        /// <summary>
        /// Creates the guest session once with the default account's credentials and caches it;
        /// later calls return the cached one and ignore the session argument. If CreateSession
        /// throws, the field stays null and the next call tries again.
        /// </summary>
        protected virtual IGuestSession GetValidGuestSession(ISession session)
        {
            if (this.guestSession != null)
            {
                return this.guestSession;
            }

            this.guestSession = session.Console.Guest.CreateSession(DefaultGuestOSAccount.Username, DefaultGuestOSAccount.Password, null, this.Info.GetName());//不能用太长名字, 这个名字记录了哪个VM
            return this.guestSession;
        }

        protected virtual IGuestProcess CreateGuestProcess(String command, IEnumerable<String> arguments)
        {
            // Starts the command with no environment changes and no flags, and returns without
            // waiting for it to finish.
            return GetValidGuestSession(GetValidSession()).ProcessCreate(command, arguments.ToArray(), null, null, 0/*TimeMS*/);
        }

        protected IGuestProcess CreateGuestProcess(ISession session, IGuestSession guestSession, String command, IEnumerable<String> arguments, ProcessCreateFlag[] aFlags)
        {
            return guestSession.ProcessCreate(command, arguments.ToArray(), null, aFlags, 0/*TimeMS*/);
        }

        #endregion

        #region IVirtualMachine members

        public override VirtualMachineInfoBase GetInfo()
        {
            return this.Info;
        }

        public override VMAttributeValCollection GetDetails()
        {
            // The state is read through the session's machine, so the session must already be
            // locked to the machine.
            MachineState state = GetValidSession().Machine.State;

            VMAttributeValCollection vmAttrVals = new VMAttributeValCollection();
            vmAttrVals.SetAttrVal("state", EnumHelper<MachineState>.FormatValueToString(state));

            return vmAttrVals;
        }

        public override Boolean IsStarting()
        {
            try
            {
                // Any state other than PoweredOff, Saved and Aborted counts as started, so Paused
                // also returns true. A COM failure while reading the state returns false.
                MachineState state = GetValidMachine().State;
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
            // Opens the machine in a GUI window and locks the session to it. WaitForCompletion(-1)
            // blocks with no time limit until the launch finishes or fails.
            IProgress progress = GetValidMachine().LaunchVMProcess(GetValidSession(), "gui", String.Empty);
            progress.WaitForCompletion(-1);
            if (progress.ResultCode != 0)
            {
                throw new System.Runtime.InteropServices.COMException("The machine could not be launched.", progress.ResultCode);
            }
        }

        public override void WaitForStarted()
        {
            String VBOX_OS_GUEST_FILE_FOR_STARTED = @"C:\Windows\explorer.exe";

            Boolean isExistsFile = false;
            // Polls once a second until the guest reports that explorer.exe exists, with no time
            // limit. ExistsFile turns COM errors into false, so a guest that is not yet ready just
            // keeps the loop going.
            while (!isExistsFile)
            { 
                isExistsFile = this.ExistsFile(VBOX_OS_GUEST_FILE_FOR_STARTED);
                Thread.Sleep(1000);
            }
        }

        public override void ForceStop()
        {
            // Terminates the host processes listed in the info instead of powering down through
            // COM. The assert expects at least one name.
            Debug.Assert(this.Info.ExistsProcessNameWithKills());

            String result = null;

            foreach (String processNameWithKill in this.Info.EnumProcessNameWithKills())
            { 
                result += RunTaskKill(processNameWithKill);//接收数据 
            }
        }

        public override void Stop()
        {
            // Stop, Suspend, Resume and Restart all act through the session's console, which is
            // available only while the session holds the running machine, as after Start. Of
            // these, only PowerDown waits for completion.
            IProgress progress = GetValidSession().Console.PowerDown();
            progress.WaitForCompletion(-1);
        }

        public override void Suspend()
        {
            GetValidSession().Console.Pause();
        }

        public override void Resume()
        {
            GetValidSession().Console.Resume();
        }

        public override void Restart()
        {
            GetValidSession().Console.Reset();
        }

        public override void ExecuteCommandLine(VMCommandLineBase commandLine)
        {
            // The process object is discarded, so the command runs in the guest without this call
            // waiting for or checking its result.
            IGuestProcess guestProcess = this.CreateGuestProcess(commandLine.GetText(), commandLine.GetArguments());
        }

        public override IVirtualMachineView GetView()
        {
            return new VBoxVirtualMachineView(this.Info.Name);
        }

        #endregion

        #region Guest Process

        protected Boolean IsGuestProcessRunning(IGuestProcess guestProcess)
        {
            // Starting and Started both count as running; any ended, failed or other status counts
            // as not running.
            return guestProcess.Status == ProcessStatus.ProcessStatus_Started || guestProcess.Status == ProcessStatus.ProcessStatus_Starting;
        }

        protected Boolean IsGuestProcessMatch(String stdText, String refText)
        {
            Debug.Assert(stdText != null);
            Debug.Assert(refText != null);

            // Compares case-insensitively through ToLower, so C:\Windows\Notepad.exe matches
            // c:\windows\notepad.exe.
            return String.Equals(stdText.ToLower(), refText.ToLower());
        }

        #endregion

        #region IVirtualMachine members

        public override Boolean ExistsProcessByExecutablePath(String processExecutablePath)
        {
            // Only the processes held by the cached guest session are checked. The first one whose
            // path matches and that is running returns true.
            IGuestProcess[] guestProcesses = GetValidGuestSession(GetValidSession()).Processes;

            foreach (IGuestProcess gProc in guestProcesses)
            {
                if (IsGuestProcessMatch(gProc.ExecutablePath, processExecutablePath)
                    && IsGuestProcessRunning(gProc))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Terminates each listed process that is not running and returns how many were terminated.
        /// For example, three listed processes with one Started gives 2.
        /// </summary>
        public override Int32 ClearProcessesByUnRunning()
        {
            Int32 count = 0;

            IGuestProcess[] guestProcesses = GetValidGuestSession(GetValidSession()).Processes;
            foreach (IGuestProcess gProc in guestProcesses)
            {
                if (!IsGuestProcessRunning(gProc))
                {
                    gProc.Terminate();
                    ++count;
                }
            }

            return count;
        }

        /// <summary>
        /// Calls Terminate on every process the guest session lists, running or not, so the count
        /// equals the length of the list.
        /// </summary>
        public override Int32 ClearProcesses()
        {
            Int32 count = 0;

            IGuestProcess[] guestProcesses = GetValidGuestSession(GetValidSession()).Processes;
            foreach (IGuestProcess gProc in guestProcesses)
            {
                gProc.Terminate();
                ++count;
            }

            return count;
        }

        public override Boolean ExistsFile(String filePath)
        {
            try
            {
                // FileExists returns an integer flag, and any nonzero value converts to true. A
                // COM failure, such as a guest session that cannot be opened yet, reads as the
                // file being absent.
                Int32 exists = GetValidGuestSession(GetValidSession()).FileExists(filePath);
                return Convert.ToBoolean(exists);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return false;
            }
        }

        #endregion

        #region IDisposable interface

        /// <summary>
        /// Closes the guest session before unlocking the machine, because the guest session is
        /// reached through the locked session's console. Each field is set to null afterwards, so a
        /// second Dispose does nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.guestSession != null)
            {
                this.guestSession.Close();
                this.guestSession = null;
            }

            if (this.session != null)
            {
                if (this.session.State == SessionState.SessionState_Locked)
                {
                    this.session.UnlockMachine();
                }
                this.session = null;
            }

            if (this.machine != null)
            {
                this.machine = null;
            }
        }

        #endregion
    }
}
