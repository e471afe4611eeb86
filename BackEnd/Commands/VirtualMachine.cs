/*
 * Command of 013 Support.VirtualMachine.VirtualBox: drive one VirtualBox machine through the
 * VBoxManage tool (the shell manager), with the tool's path, the guest account and the host
 * processes to kill taken from App.config.
 */
using System;
using System.Configuration;
using System.Linq;
using TelleRio.Support.VirtualMachine;
using TelleRio.Support.VirtualMachine.CommandLine;
using TelleRio.Support.VirtualMachine.GuestOS;
using TelleRio.Support.VirtualMachine.VirtualBox;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// vm &lt;verb&gt; &lt;vm name&gt; ...: args[0] is the verb and args[1] the machine name,
        /// passed as both of the first two arguments of VBoxVirtualMachineInfo. The machine is
        /// initialised before the verb is checked, so even an unknown verb first sets up the VBox
        /// context and manager.
        /// </summary>
        private static int VirtualMachine(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            // kill needs no machine name, so it is handled before args[1] is read and returns
            // without creating a VBox context.
            if (args.Length > 0 && args[0] == "kill")
            {
                ShellVBoxVirtualMachineManager.InitRunContext();
                Console.WriteLine("kill: done");
                return 0;
            }
            // The context must be current before the next line, which reads the VBoxManage path
            // back from it to build the manager.
            VBoxContext.Current = new VBoxContext(settings["VBoxManageFilePath"]);
            VBoxContext.Current.VBoxManager = new ShellVBoxVirtualMachineManager(VBoxContext.Current.VBoxManagerFilePath);
            var info = new VBoxVirtualMachineInfo(args[1], args[1], VBoxVMContext.ParseVBoxVMProcessNameKillFromConfig(settings["VBoxVMProcessNameKills"]));
            VirtualMachineBase vm = VBoxContext.GetValidCurrent().GetValidVBoxManager().InitVBoxVM(info,
                new VMGuestOSAccount(settings["VBoxGuestOSUsername"], settings["VBoxGuestOSPassword"]));
            switch (args[0])
            {
                case "start": vm.Start(); break;
                case "stop": vm.Stop(); break;
                case "pause": vm.Suspend(); break;
                case "resume": vm.Resume(); break;
                case "reset": vm.Restart(); break;
                // Everything after the guest program is passed to it as arguments: "exec vm1
                // cmd.exe /c dir" runs cmd.exe with ["/c", "dir"].
                case "exec": vm.ExecuteCommandLine(new SimpleVMCommandLine(args[2], args.Skip(3).ToArray())); break;
                case "info":
                    foreach (var attrVal in vm.GetDetails())
                        Console.WriteLine("{0}: {1}", attrVal.Key, attrVal.Value);
                    // info returns here, so it prints the details without the closing done line.
                    return 0;
                default: throw new ArgumentException("unknown vm command: " + args[0]);
            }
            Console.WriteLine("{0} {1}: done", args[0], args[1]);
            return 0;
        }
    }
}
