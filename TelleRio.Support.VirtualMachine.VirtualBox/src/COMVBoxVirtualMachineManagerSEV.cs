/*
 * A manager variant that keeps the base class's COM lookups but makes InitVBoxVM build
 * COMVBoxVirtualMachineSEV objects, passing itself as their manager.
 */
namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    using GuestOS;

    public class COMVBoxVirtualMachineManagerSEV : COMVBoxVirtualMachineManager
    {
        #region Constructors
        public COMVBoxVirtualMachineManagerSEV()
            : base()
        {

        }
        #endregion

        #region Implements of VBoxVirtualMachineManagerBase
        public override VBoxVirtualMachineBase InitVBoxVM(VBoxVirtualMachineInfo vmInfo, VMGuestOSAccount guseOSAccount)
        {
            return new COMVBoxVirtualMachineSEV(vmInfo, this, guseOSAccount);
        }
        #endregion
    }
}
