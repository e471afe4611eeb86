/*
 * Keeps a process-wide current settings object in a static slot, which the static constructor
 * fills with an empty instance and callers may replace through Current. GetValidCurrent and
 * GetValidVirtualMachine return the stored values after a debug-only null check. The static parser
 * turns a pipe-separated config value into the list that the full constructor stores. The
 * VirtualMachine property is set apart from either constructor, so it must be assigned before
 * GetValidVirtualMachine is called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TelleRio.Support.VirtualMachine.GuestOS;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    public class VBoxVMContext
    {
        private static VBoxVMContext osWorkContext;
        public static VBoxVMContext Current
        {
            get
            {
                return osWorkContext;
            }
            set
            {
                osWorkContext = value;
            }
        }
        /// <summary>
        /// A static constructor runs once before the class is first used, so Current starts as an
        /// instance whose properties are all null, not as null itself.
        /// </summary>
        static VBoxVMContext()
        {
            VBoxVMContext.Current = new VBoxVMContext();
        }

        public static VBoxVMContext GetValidCurrent()
        {
            // Debug.Assert is only compiled into Debug builds; in a Release build a null Current
            // is returned without any check.
            System.Diagnostics.Debug.Assert(VBoxVMContext.Current != null);

            return VBoxVMContext.Current;
        }


        public static List<string> ParseVBoxVMProcessNameKillFromConfig(string configValueText)
        {
            // For "a.exe||b.exe|" the result is ["a.exe", "b.exe"], because empty segments are
            // dropped. Entries are not trimmed, so "a.exe| b.exe" keeps the leading space on "
            // b.exe". A null configValueText throws a NullReferenceException.
            string[] items = configValueText.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            return new List<string>(items);
        }


        /// <summary>
        /// Leaves every property null; the static constructor uses this to seed Current.
        /// </summary>
        public VBoxVMContext()
        {

        }

        public VBoxVMContext(
            string vboxVMFilePath, 
            string vboxVMName,
            List<string> vboxVMProcessNameKills,
            VMGuestOSAccount vboxVMGuestOSAccount,
            string sharedFolderDirPath,
            string sharedFolderVDirPath)
        {
            this.VBoxVMFilePath = vboxVMFilePath;
            this.VBoxVMName = vboxVMName;
            // The list is stored by reference, so later changes the caller makes to it show
            // through this property.
            this.VBoxVMProcessNameKills = vboxVMProcessNameKills;
            this.VBoxVMGuestOSAccount = vboxVMGuestOSAccount;
            this.SharedFolderDirPath = sharedFolderDirPath;
            this.SharedFolderVDirPath = sharedFolderVDirPath;
        }

        private string vboxVMFilePath;

        public string VBoxVMFilePath
        {
            get
            {
                return vboxVMFilePath;
            }
            set
            {
                vboxVMFilePath = value;
            }
        }

        private string vboxVMName;

        public string VBoxVMName
        {
            get
            {
                return vboxVMName;
            }
            set
            {
                vboxVMName = value;
            }
        }

        private List<string> vboxVMProcessNameKills;

        public List<string> VBoxVMProcessNameKills
        {
            get
            {
                return vboxVMProcessNameKills;
            }
            set
            {
                vboxVMProcessNameKills = value;
            }
        }

        private VMGuestOSAccount vboxVMGuestOSAccount;

        public VMGuestOSAccount VBoxVMGuestOSAccount
        {
            get
            {
                return vboxVMGuestOSAccount;
            }
            set
            {
                vboxVMGuestOSAccount = value;
            }
        }

        private string sharedFolderDirPath;

        public string SharedFolderDirPath
        {
            get
            {
                return sharedFolderDirPath;
            }
            set
            {
                sharedFolderDirPath = value;
            }
        }

        private string sharedFolderVDirPath;

        public string SharedFolderVDirPath
        {
            get
            {
                return sharedFolderVDirPath;
            }
            set
            {
                sharedFolderVDirPath = value;
            }
        }

        private VirtualMachineBase virtualMachine;

        public VirtualMachineBase VirtualMachine
        {
            get
            {
                return virtualMachine;
            }
            set
            {
                virtualMachine = value;
            }
        }

        public VirtualMachineBase GetValidVirtualMachine()
        {
            // As in GetValidCurrent, only a Debug build checks for null; a Release build returns
            // null if VirtualMachine was never assigned.
            System.Diagnostics.Debug.Assert(this.VirtualMachine != null);

            return this.VirtualMachine;
        }   
    }
}
