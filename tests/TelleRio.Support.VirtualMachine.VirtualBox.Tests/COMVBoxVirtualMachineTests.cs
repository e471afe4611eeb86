/*
 * Tests the COM-based VirtualBox machine classes against FakeVBox, one object that implements
 * every VirtualBox interface used, so each step from client to machine and from session to
 * console, guest and guest session returns the same fake. Everything the code under test does is
 * written to a single Calls log, which tests compare with an expected order. Make builds either a
 * plain COMVBoxVirtualMachine or, for sev, a machine from the SEV manager's InitVBoxVM. The
 * session count shows the difference: the SEV machine opens a guest session for each of the 7
 * guest operations in one test, the plain machine only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.Support.VirtualMachine.CommandLine;
using TelleRio.Support.VirtualMachine.GuestOS;
using TelleRio.Support.VirtualMachine.VirtualBox;
using VirtualBox.Interop;
using Xunit;

/// <summary>One fake VirtualBox with one machine "w7": client, machine, session, console, guest and guest session.</summary>
public class FakeVBox : IVirtualBoxClient, IVirtualBox, IMachine, Session, IConsole, IGuest, IGuestSession, IProgress
{
    /// <summary>
    /// Calls keeps the order of actions; Procs is the guest's process list, seeded by tests and
    /// extended by ProcessCreate; StdOut is the text every new process will emit; Locked holds the
    /// session last locked.
    /// </summary>
    public readonly List<string> Calls = new List<string>();
    public readonly List<FakeProcess> Procs = new List<FakeProcess>();
    public string StdOut = "";
    public SessionClass Locked;

    public IVirtualBox VirtualBox => this;
    public Session Session => this;
    public IMachine[] Machines => new IMachine[] { this };
    public string Name => "w7";
    public MachineState State { get; set; } = MachineState.MachineState_PoweredOff;
    public IProgress LaunchVMProcess(Session session, string type, string environment) { Calls.Add("launch " + type); return this; }
    /// <summary>
    /// The passed session must be a SessionClass; its Console and Machine are pointed at this fake
    /// so later calls through the session reach it.
    /// </summary>
    public void LockMachine(Session session, LockType lockType) { Locked = (SessionClass)session; Locked.Console = this; Locked.Machine = this; }
    public void WaitForCompletion(int timeout) { Calls.Add("wait"); }
    /// <summary>
    /// Tests set this to 1 to make a launch report failure.
    /// </summary>
    public int ResultCode { get; set; }
    /// <summary>
    /// Implemented explicitly because IMachine's State, of type MachineState, has the same name.
    /// </summary>
    SessionState ISession.State => SessionState.SessionState_Locked;
    public IConsole Console => this;
    public IMachine Machine => this;
    public void UnlockMachine() { Calls.Add("unlock"); }
    public IGuest Guest => this;
    public IProgress PowerDown() { Calls.Add("powerdown"); return this; }
    public void Pause() { Calls.Add("pause"); }
    public void Resume() { Calls.Add("resume"); }
    public void Reset() { Calls.Add("reset"); }
    public IGuestSession CreateSession(string user, string password, string domain, string sessionName) { Calls.Add("session " + user + " " + sessionName); return this; }
    public IGuestProcess[] Processes => Procs.ToArray();
    public IGuestProcess ProcessCreate(string command, string[] arguments, string[] environment, ProcessCreateFlag[] flags, uint timeoutMS)
    {
        Calls.Add("run " + command + " " + string.Join(" ", arguments));
        // Each new process starts as Started and carries StdOut as UTF-8 bytes.
        var p = new FakeProcess(command, ProcessStatus.ProcessStatus_Started) { Out = Encoding.UTF8.GetBytes(StdOut) };
        Procs.Add(p);
        return p;
    }
    /// <summary>
    /// Only this one path exists in the guest; the result is 1 or 0.
    /// </summary>
    public int FileExists(string path) { return path == @"C:\Windows\explorer.exe" ? 1 : 0; }
    public void Close() { Calls.Add("close"); }
}

public class FakeProcess : IGuestProcess
{
    public FakeProcess(string path, ProcessStatus status) { ExecutablePath = path; Status = status; }
    public byte[] Out = new byte[0];
    public bool Terminated;
    public string ExecutablePath { get; }
    public ProcessStatus Status { get; set; }
    public void Terminate() { Terminated = true; }
    public ProcessWaitResult WaitFor(uint waitFor, uint timeoutMS) { return ProcessWaitResult.ProcessWaitResult_StdOut; }
    public byte[] Read(uint handle, uint toRead, uint timeoutMS)
    {
        // Hands out at most 3 bytes per call and marks the process ended once nothing is left, so
        // a reader has to loop; the 16-character output in the decode test takes 6 reads.
        byte[] chunk = Out.Take(3).ToArray();
        Out = Out.Skip(3).ToArray();
        if (Out.Length == 0) Status = ProcessStatus.ProcessStatus_TerminatedNormally;
        return chunk;
    }
}

public class COMVBoxVirtualMachineTests
{
    private class FakeManager : COMVBoxVirtualMachineManagerSEV
    {
        /// <summary>
        /// Sets the client on the SEV manager so every machine it makes talks to the fake.
        /// </summary>
        public FakeManager(FakeVBox vbox) { VirtualBoxClient = vbox; }
    }

    private readonly FakeVBox vbox = new FakeVBox();

    private VBoxVirtualMachineBase Make(bool sev)
    {
        COMVBoxVirtualMachineManager manager = new FakeManager(vbox);
        var info = new VBoxVirtualMachineInfo("sid", "w7");
        var account = new VMGuestOSAccount("u", "p");
        return sev ? manager.InitVBoxVM(info, account) : new COMVBoxVirtualMachine(info, manager, account);
    }

    [Fact]
    public void PowerControl_GoesThroughTheSessionConsole()
    {
        var vm = (COMVBoxVirtualMachine)Make(false);
        Assert.False(vm.IsStarting());
        vm.Start();
        vbox.State = MachineState.MachineState_Running;
        Assert.True(vm.IsStarting());
        Assert.Equal("MachineState_Running", vm.GetDetails()["state"]);
        vm.Suspend(); vm.Resume(); vm.Restart(); vm.Stop();
        vm.Dispose();
        // Start launches with type "gui" and waits; pause, resume and reset go to the console;
        // Stop powers down and waits; Dispose unlocks the session.
        Assert.Equal(new[] { "launch gui", "wait", "pause", "resume", "reset", "powerdown", "wait", "unlock" }, vbox.Calls);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Start_FailsWhenTheLaunchReportsAnError(bool sev)
    {
        var vm = Make(sev);
        vbox.ResultCode = 1;
        // A nonzero result code after launch must surface as COMException in both variants.
        Assert.Throws<System.Runtime.InteropServices.COMException>(() => vm.Start());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GuestProcesses_MatchedByPathWhileRunning_AndCleared(bool sev)
    {
        var vm = Make(sev);
        vbox.Procs.Add(new FakeProcess(@"C:\Windows\Notepad.exe", ProcessStatus.ProcessStatus_Started));
        vbox.Procs.Add(new FakeProcess(@"C:\a.exe", ProcessStatus.ProcessStatus_TerminatedNormally));
        vbox.Procs.Add(new FakeProcess(@"C:\b.exe", ProcessStatus.ProcessStatus_Starting));
        // The path match ignores case, and a process that has ended does not count even when its
        // path matches.
        Assert.True(vm.ExistsProcessByExecutablePath(@"c:\windows\notepad.exe"));
        Assert.False(vm.ExistsProcessByExecutablePath(@"C:\a.exe"));
        Assert.True(vm.ExistsFile(@"C:\Windows\explorer.exe"));
        Assert.False(vm.ExistsFile(@"C:\x.txt"));
        // Only the ended a.exe is terminated, so Starting counts as still running; clearing
        // everything then reports all 3.
        Assert.Equal(1, vm.ClearProcessesByUnRunning());
        Assert.True(vbox.Procs[1].Terminated && !vbox.Procs[0].Terminated);
        Assert.Equal(3, vm.ClearProcesses());
        vm.ExecuteCommandLine(new SimpleVMCommandLine(@"C:\t.exe", "a", "b"));
        Assert.Contains(@"run C:\t.exe a b", vbox.Calls);
        Assert.Equal(sev ? 7 : 1, vbox.Calls.Count(c => c == "session u w7"));
    }

    [Theory]
    [InlineData("aGVsbG8gd29ybGQ=", "hello world")]
    [InlineData("not base64!", null)]
    public void ExecuteCommandLineWithOutput_DecodesBase64StdOut_AndClosesSessions(string stdout, string expected)
    {
        var vm = Make(true);
        vbox.StdOut = stdout;
        Func<string> run = () => vm.ExecuteCommandLineWithOutput(new SimpleVMCommandLine("cmd", "/c", "x")).GetText();
        // Output is joined from the 3-byte reads and then decoded as Base64; text that is not
        // Base64 throws FormatException.
        if (expected != null) Assert.Equal(expected, run()); else Assert.Throws<FormatException>(() => run());
        // In both cases the guest session is closed last and the session's Console ends up null,
        // so the cleanup also runs after a failure.
        Assert.Equal("close", vbox.Calls.Last());
        Assert.Null(vbox.Locked.Console);
    }
}
