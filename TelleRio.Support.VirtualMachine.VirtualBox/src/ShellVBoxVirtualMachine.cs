/*
 * Controls one VirtualBox machine by handing each operation, keyed by the machine name, to a
 * ShellVBoxVirtualMachineManager. The machine object keeps only the info, the manager and the
 * default guest account, and it looks nothing up when it is constructed. Start, Stop, Suspend,
 * Resume and Restart each map to one manager call. Command lines run in the guest as the default
 * account. The remaining operations throw NotImplementedException.
 */
using System;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    using GuestOS;
    using CommandLine;
    using Command;

    /// <summary>
    /// integration with VBoxManage
    /// </summary>
    public class ShellVBoxVirtualMachine : VBoxVirtualMachineBase
    {
        #region Public Properties
        /// <summary>
        /// Unlike the other two properties, Info is not checked for null, so a null info fails only
        /// when an operation reads its Name.
        /// </summary>
        public VBoxVirtualMachineInfo Info
        {
            get { return m_Info; }
            protected set { m_Info = value; }
        }
        public ShellVBoxVirtualMachineManager Manager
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
        public ShellVBoxVirtualMachine(VBoxVirtualMachineInfo info, ShellVBoxVirtualMachineManager manager, VMGuestOSAccount defaultGuestOSAccount)
            : base()
        {
            // Info is assigned first. Manager and DefaultGuestOSAccount then throw
            // ArgumentNullException on null. Because the name is not resolved here, an unknown
            // machine is noticed only on the first manager call.
            this.Info = info;
            this.Manager = manager;
            this.DefaultGuestOSAccount = defaultGuestOSAccount;
        }
        #endregion

        #region Implements of VirtualMachineBase
        public override VirtualMachineInfoBase GetInfo()
        {
            return this.Info;
        }

        public override VMAttributeValCollection GetDetails()
        {
            // Details come from the manager's ShowVMInfo for this name, not from the cached info
            // object.
            return this.Manager.ShowVMInfo(this.Info.Name);
        }
        public override bool IsStarting()
        {
            throw new NotImplementedException();
        }
        public override void Start()
        {
            this.Manager.StartVM(this.Info.Name);
        }
        public override void WaitForStarted()
        {
            throw new NotImplementedException();
        }

        public override void ForceStop()
        {
            throw new NotImplementedException();
        }
        public override void Stop()
        {
            // Stop goes to the manager's PowerOffVM for this name.
            this.Manager.PowerOffVM(this.Info.Name);
        }
        public override void Suspend()
        {
            this.Manager.PauseVM(this.Info.Name);
        }
        public override void Resume()
        {
            this.Manager.ResumeVM(this.Info.Name);
        }
        public override void Restart()
        {
            this.Manager.ResetVM(this.Info.Name);
        }

        public override void ExecuteCommandLine(VMCommandLineBase commandLine)
        {
            // The null check runs before the manager is called, so a missing command line fails
            // with ArgumentNullException naming the parameter.
            if (commandLine == null)
            {
                throw new ArgumentNullException("commandLine");
            }

            // Passes the machine name, the default account, and the command's text and arguments,
            // and no output comes back to the caller.
            this.Manager.GuestControl_Execute(this.Info.Name, this.DefaultGuestOSAccount, commandLine.GetText(), commandLine.GetArguments());
        }
        public override VMCommandLineOutputBase ExecuteCommandLineWithOutput(VMCommandLineBase commandLine)
        {
            throw new NotImplementedException();
        }

        public override void ExecuteCommand(VMCommandBase command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // Only the command's text reaches the manager, and the machine name is not passed
            // along.
            this.Manager.ExecuteCommand(command.GetText());
        }
        public override IVirtualMachineView GetView()
        {
            // Builds a new view on each call, from the machine name alone.
            return new VBoxVirtualMachineView(this.Info.Name);
        }

        /// <summary>
        /// The guest process and file queries throw here, while the COM machine answers them
        /// through guest sessions.
        /// </summary>
        public override bool ExistsProcessByExecutablePath(string processExecutablePath)
        {
            throw new NotImplementedException();
        }
        public override int ClearProcessesByUnRunning()
        {
            throw new NotImplementedException();
        }
        public override int ClearProcesses()
        {
            throw new NotImplementedException();
        }
        public override bool ExistsFile(string filePath)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Private Members
        private ShellVBoxVirtualMachineManager manager;
        private VMGuestOSAccount defaultGuestOSAccount;
        /// <summary>
        /// These are the backing fields for the properties above, and they are assigned only in the
        /// constructor or through the property setters.
        /// </summary>
        private VBoxVirtualMachineInfo m_Info;
        #endregion
    }
}
