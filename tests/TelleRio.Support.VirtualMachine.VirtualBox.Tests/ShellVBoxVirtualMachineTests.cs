/*
 * Tests the VBoxManage command-line variant by pointing the manager at a shell script of that name
 * in a temp folder. The script appends each call's arguments to argv.log as one line, so LastArgs
 * shows exactly how the arguments were split. The machine name "w 7" and the password "p w"
 * contain spaces, so each must still arrive as one argument. The tests need /bin/sh, chmod and
 * /bin/sleep, and each instance removes its folder in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TelleRio.Support.VirtualMachine;
using TelleRio.Support.VirtualMachine.CommandLine;
using TelleRio.Support.VirtualMachine.GuestOS;
using TelleRio.Support.VirtualMachine.VirtualBox;
using Xunit;

public class ShellVBoxVirtualMachineTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "vboxtest_" + Guid.NewGuid().ToString("N"));
    private readonly string log;
    private readonly VirtualMachineBase vm;

    public ShellVBoxVirtualMachineTests()
    {
        Directory.CreateDirectory(dir);
        log = Path.Combine(dir, "argv.log");
        string tool = Path.Combine(dir, "VBoxManage");
        // A fake VBoxManage: logs its arguments as [a][b]..., and answers showvminfo like the real one.
        File.WriteAllText(tool, "#!/bin/sh\nfor a in \"$@\"; do printf '[%s]' \"$a\"; done >> '" + log + "'\necho >> '" + log + "'\n" +
            "[ \"$1\" = showvminfo ] && printf 'Name:   %s\\r\\nGroups:  /\\nConfig file: /vm/a.vbox\\nUSB Device Filters:\\nName: other\\n' \"$2\"\nexit 0\n");
        // The script must be executable before the manager can run it; waiting ensures chmod has
        // finished.
        Process.Start("chmod", "+x " + tool).WaitForExit();
        vm = new ShellVBoxVirtualMachineManager(tool).InitVBoxVM(new VBoxVirtualMachineInfo("sid1", "w 7"), new VMGuestOSAccount("u", "p w"));
    }

    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>
    /// The script appends one line per run, so the last line belongs to the most recent call.
    /// </summary>
    private string LastArgs() { return File.ReadAllLines(log).Last(); }

    [Theory]
    [InlineData("start", "[startvm][w 7]")]
    [InlineData("stop", "[controlvm][w 7][poweroff]")]
    [InlineData("pause", "[controlvm][w 7][pause]")]
    [InlineData("resume", "[controlvm][w 7][resume]")]
    [InlineData("reset", "[controlvm][w 7][reset]")]
    public void PowerControl_RunsVBoxManageWithTheMachineName(string action, string expected)
    {
        switch (action)
        {
            case "start": vm.Start(); break;
            case "stop": vm.Stop(); break;
            case "pause": vm.Suspend(); break;
            case "resume": vm.Resume(); break;
            case "reset": vm.Restart(); break;
        }
        Assert.Equal(expected, LastArgs());
    }

    [Theory]
    [InlineData(new[] { "x", "y z" }, "[--wait-stdout][--][x][y z]")]
    [InlineData(new string[0], "[--wait-stdout]")]
    public void ExecuteCommandLine_RunsGuestProgramAsDefaultAccount(string[] arguments, string tail)
    {
        vm.ExecuteCommandLine(new SimpleVMCommandLine(@"C:\Program Files\a.exe", arguments));
        // The guest program runs as the account given to InitVBoxVM; "--" and the arguments follow
        // only when there are arguments.
        Assert.Equal(@"[guestcontrol][w 7][execute][--image][C:\Program Files\a.exe][--username][u][--password][p w][--wait-exit]" + tail, LastArgs());
    }

    [Fact]
    public void GetDetails_ParsesShowVMInfoUpToUsbFilters()
    {
        VMAttributeValCollection details = vm.GetDetails();
        Assert.Equal("[showvminfo][w 7]", LastArgs());
        // The fake reply ends its first line with "\r\n" and has a second "Name:" line after "USB
        // Device Filters:"; exactly 3 entries and a Name of "w 7" mean the carriage return is
        // dropped and reading stops at the filters line.
        Assert.Equal(3, details.GetCount());
        Assert.Equal("w 7", details["Name"]);
        Assert.Equal("/", details["Groups"]);
        Assert.Equal("/vm/a.vbox", details["Config file"]);
    }

    [Fact]
    public void GuestControlOptions_FollowTheirFlags()
    {
        var manager = ((ShellVBoxVirtualMachine)vm).Manager;
        var account = new VMGuestOSAccount("u", "p");
        manager.GuestControl_CopyTo("w", account, "a", "b", true);
        // The true flag adds --recursive at the end.
        Assert.Equal("[guestcontrol][w][copyto][a][b][--username][u][--password][p][--recursive]", LastArgs());
        manager.GuestControl_Rename("w", account, new[] { "a", "b" }, new[] { "c" });
        // Several source names are joined with ";" into one argument.
        Assert.Equal("[guestcontrol][w][rename][a;b][c][--username][u][--password][p]", LastArgs());
        manager.GuestControl_UpdateAdditions("w", "", true, new[] { "x", "y" });
        // The empty string adds nothing to the command line; the true flag adds --wait-start, and
        // the extra arguments follow "--".
        Assert.Equal("[guestcontrol][w][updateadditions][--wait-start][--][x][y]", LastArgs());
    }

    [Fact]
    public void InitRunContext_KillsVirtualBoxHostProcesses()
    {
        string fake = Path.Combine(dir, "VBoxSVC");
        // A copy of sleep named VBoxSVC stands in for a host process; the wait gives it up to 5
        // seconds to show up by that name.
        File.Copy("/bin/sleep", fake);
        Process.Start("chmod", "+x " + fake).WaitForExit();
        Process svc = Process.Start(fake, "30");
        System.Threading.SpinWait.SpinUntil(() => Process.GetProcessesByName("VBoxSVC").Any(), 5000);
        // InitRunContext reads the name of every process on the machine; one that ends meanwhile
        // (another program's) makes that read throw, so the call is tried again.
        for (int i = 0; ; i++)
        {
            try { ShellVBoxVirtualMachineManager.InitRunContext(); break; }
            catch (InvalidOperationException) when (i < 5) { }
        }
        // sleep was told to run 30 seconds, so an exit within 5 seconds means InitRunContext
        // killed it.
        Assert.True(svc.WaitForExit(5000));
    }
}
