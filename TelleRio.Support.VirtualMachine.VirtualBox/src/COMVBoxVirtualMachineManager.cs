/*
 * Connects to VirtualBox through its COM client and finds machines by name, and COM machine
 * objects keep this manager to resolve their own IMachine.
 */
using System;
using System.Collections.Generic;
using VirtualBox.Interop;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    using GuestOS;

    /// <summary>
    /// Integration with VirTualBox via COM API
    /// </summary>
    public class COMVBoxVirtualMachineManager : VBoxVirtualMachineManagerBase
    {
        #region Public Properties
        public IVirtualBoxClient VirtualBoxClient
        {
            get { return m_virtualBoxClient; }
            protected set { m_virtualBoxClient = value; }
        }
        #endregion

        #region Constructors
        public COMVBoxVirtualMachineManager()
            : base()
        {
            // One COM client is created per manager, and every lookup below reuses it.
            this.VirtualBoxClient = new VirtualBoxClientClass();
        }
        #endregion

        #region Implements of VBoxVirtualMachineManagerBase
        public override VBoxVirtualMachineBase InitVBoxVM(VBoxVirtualMachineInfo vmInfo, VMGuestOSAccount guseOSAccount)
        {
            return new COMVBoxVirtualMachine(vmInfo, this, guseOSAccount);
        }
        #endregion

        #region Public Methods
        public IMachine GetMachineByName(string vmName)
        {
            // A linear scan with an ordinal, case-sensitive name comparison: if two machines share
            // a name the first one wins, and null comes back when no machine matches.
            foreach (var machine in this.VirtualBoxClient.VirtualBox.Machines)
            {
                if (string.Equals(machine.Name, vmName))
                {
                    return machine;
                }
            }
            return null;
        }
        public List<IMachine> GetMachines()
        {
            // The machine array goes into a new list, so callers can add or remove entries without
            // touching the machine collection.
            return new List<IMachine>(this.VirtualBoxClient.VirtualBox.Machines);
        }
        #endregion

        #region Private Members
        private IVirtualBoxClient m_virtualBoxClient;
        #endregion
    }
}
