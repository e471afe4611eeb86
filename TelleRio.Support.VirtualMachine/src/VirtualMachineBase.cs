/*
 * The base of every virtual machine the exam drives: power control, guest commands, guest process
 * and file checks, and the view that shows the machine. Each machine family (VirtualBox through COM
 * or VBoxManage) overrides these; a family that cannot run a guest command with output, or a
 * host command, keeps the default, which throws NotImplementedException.
 */
using System;

namespace TelleRio.Support.VirtualMachine
{
    using CommandLine;
    using Command;

    public abstract class VirtualMachineBase
    {
        #region Constructors
        public VirtualMachineBase()
        {
        }
        #endregion

        #region Abstract Methods
        public abstract VirtualMachineInfoBase GetInfo();
        public abstract VMAttributeValCollection GetDetails();
        public abstract bool IsStarting();

        public abstract void Start();
        public abstract void WaitForStarted();
        public abstract void ForceStop();
        public abstract void Stop();
        public abstract void Suspend();
        public abstract void Resume();
        public abstract void Restart();

        public abstract void ExecuteCommandLine(VMCommandLineBase commandLine);
        public abstract IVirtualMachineView GetView();

        public abstract bool ExistsProcessByExecutablePath(string processExecutablePath);
        public abstract int ClearProcessesByUnRunning();
        public abstract int ClearProcesses();
        public abstract bool ExistsFile(string filePath);
        #endregion

        #region Virtual Methods
        public virtual VMCommandLineOutputBase ExecuteCommandLineWithOutput(VMCommandLineBase commandLine)
        {
            throw new NotImplementedException();
        }
        public virtual void ExecuteCommand(VMCommandBase command)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
