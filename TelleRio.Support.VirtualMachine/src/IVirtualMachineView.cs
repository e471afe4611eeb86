/*
 * The host window that shows a running machine; IntPtr.Zero when none is found.
 */
using System;

namespace TelleRio.Support.VirtualMachine
{
    public interface IVirtualMachineView
    {
        IntPtr GetHandle();
    }
}
