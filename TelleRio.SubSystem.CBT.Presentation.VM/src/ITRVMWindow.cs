/*
 * Contracts by which a VM window supplies an interop object listing guest OS application infos for
 * display/hide detection.
 */
using TelleRio.Support.VirtualMachine.GuestOS;

namespace TelleRio.SubSystem.CBT.Presentation.VM
{
    public interface ITRVMWindow
    {
        ITRVMWindowInterop GetTRVMWindowInterop();       
    }
    public interface ITRVMWindowInterop
    {
        VMGusetOSAPPInfoList GetDisplayHideDetectGusetOSAPPInfos();
    }
}
