/*
 * Stand-in for VirtualBox.Interop, the COM interop of the VirtualBox host program, which these
 * machines lack. It holds only the types and members the exam code calls, so that code compiles
 * and runs: the client lists no machines, so no session gets bound to one.
 */
namespace VirtualBox.Interop
{
    public enum MachineState { MachineState_Null = 0, MachineState_PoweredOff = 1, MachineState_Saved = 2, MachineState_Aborted = 4, MachineState_Running = 5, MachineState_Paused = 6 }
    public enum ProcessStatus { ProcessStatus_Undefined = 0, ProcessStatus_Starting = 10, ProcessStatus_Started = 100, ProcessStatus_TerminatedNormally = 500, ProcessStatus_Error = 800 }
    public enum ProcessCreateFlag { ProcessCreateFlag_None = 0, ProcessCreateFlag_WaitForStdOut = 4 }
    public enum ProcessWaitForFlag { ProcessWaitForFlag_None = 0, ProcessWaitForFlag_Start = 1, ProcessWaitForFlag_Terminate = 2, ProcessWaitForFlag_StdOut = 8 }
    public enum ProcessWaitResult { ProcessWaitResult_None = 0, ProcessWaitResult_Start = 1, ProcessWaitResult_Terminate = 2, ProcessWaitResult_StdOut = 6, ProcessWaitResult_Timeout = 5 }
    public enum SessionState { SessionState_Null = 0, SessionState_Unlocked = 1, SessionState_Locked = 2 }
    public enum LockType { LockType_Null = 0, LockType_Shared = 1, LockType_Write = 2 }

    public interface IVirtualBoxClient
    {
        IVirtualBox VirtualBox { get; }
        Session Session { get; }
    }

    public interface IVirtualBox
    {
        IMachine[] Machines { get; }
    }

    public interface IMachine
    {
        string Name { get; }
        MachineState State { get; }
        IProgress LaunchVMProcess(Session session, string type, string environment);
        void LockMachine(Session session, LockType lockType);
    }

    public interface IProgress
    {
        int ResultCode { get; }
        void WaitForCompletion(int timeout);
    }

    public interface ISession
    {
        IConsole Console { get; }
        IMachine Machine { get; }
        SessionState State { get; }
        void UnlockMachine();
    }

    public interface Session : ISession
    {
    }

    public interface IConsole
    {
        IGuest Guest { get; }
        IProgress PowerDown();
        void Pause();
        void Resume();
        void Reset();
    }

    public interface IGuest
    {
        IGuestSession CreateSession(string user, string password, string domain, string sessionName);
    }

    public interface IGuestSession
    {
        IGuestProcess[] Processes { get; }
        IGuestProcess ProcessCreate(string command, string[] arguments, string[] environment, ProcessCreateFlag[] flags, uint timeoutMS);
        int FileExists(string path);
        void Close();
    }

    public interface IGuestProcess
    {
        string ExecutablePath { get; }
        ProcessStatus Status { get; }
        void Terminate();
        ProcessWaitResult WaitFor(uint waitFor, uint timeoutMS);
        byte[] Read(uint handle, uint toRead, uint timeoutMS);
    }

    /// <summary>A session is bound to a machine (its console) by the machine that locks it.</summary>
    public class SessionClass : Session
    {
        public IConsole Console { get; set; }
        public IMachine Machine { get; set; }
        /// <summary>
        /// State here depends only on whether Machine is set, so it is either Unlocked or Locked.
        /// The VirtualBox session also passes through states such as spawning and unlocking.
        /// </summary>
        public SessionState State { get { return Machine == null ? SessionState.SessionState_Unlocked : SessionState.SessionState_Locked; } }
        public void UnlockMachine() { Console = null; Machine = null; }
    }

    public class VirtualBoxClientClass : IVirtualBoxClient, IVirtualBox
    {
        public IVirtualBox VirtualBox { get { return this; } }
        public Session Session { get; } = new SessionClass();
        /// <summary>
        /// The machine list is always empty in this stub, unlike VirtualBox, which lists the host's
        /// registered machines.
        /// </summary>
        public IMachine[] Machines { get; } = new IMachine[0];
    }
}
