/*
 * What identifies one virtual machine: its SID, its name (the key the host knows it by) and the
 * path of its files.
 */
namespace TelleRio.Support.VirtualMachine
{
    public abstract class VirtualMachineInfoBase
    {
        public abstract string GetSID();
        public abstract string GetName();
        public abstract string GetPath();
    }
}
