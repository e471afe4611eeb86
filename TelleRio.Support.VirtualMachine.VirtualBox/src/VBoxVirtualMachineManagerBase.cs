/*
 * Abstract factory base for VirtualBox managers: each subclass decides which concrete machine type
 * InitVBoxVM builds from the given info and guest account.
 */
namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    using GuestOS;
    
    public abstract class VBoxVirtualMachineManagerBase : IVirtualMachineManager
    {
        #region Public API

        public abstract VBoxVirtualMachineBase InitVBoxVM(VBoxVirtualMachineInfo vmInfo, VMGuestOSAccount guseOSAccount);
        
        #endregion
    }
}
