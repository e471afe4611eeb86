/*
 * One application that runs in the guest: its name, process name, the caption shown for it and the
 * executable path by which the guest's process list is searched.
 */
using System.Collections.Generic;

namespace TelleRio.Support.VirtualMachine.GuestOS
{
    public class VMGusetOSAPPInfo
    {
        public VMGusetOSAPPInfo(string name, string processName, string caption, string executablePath)
        {
            this.Name = name;
            this.ProcessName = processName;
            this.Caption = caption;
            this.ExecutablePath = executablePath;
        }

        public string Name { get; set; }
        public string ProcessName { get; set; }
        public string Caption { get; set; }
        public string ExecutablePath { get; set; }
    }

    public class VMGusetOSAPPInfoList : List<VMGusetOSAPPInfo>
    {
    }
}
