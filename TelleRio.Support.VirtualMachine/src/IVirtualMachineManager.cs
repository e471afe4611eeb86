/*
 * Marks a factory that builds the machines of one virtual machine family.
 */
namespace TelleRio.Support.VirtualMachine
{
    public interface IVirtualMachineManager
    {
    }
}
