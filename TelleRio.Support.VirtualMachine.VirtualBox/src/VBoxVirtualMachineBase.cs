/*
 * A shared base for VirtualBox machine types that adds a VMStarted event, which is raised only
 * when a subclass calls OnVMStarted.
 */
using System;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    public abstract class VBoxVirtualMachineBase : VirtualMachineBase
    {
        #region Constructors
        public VBoxVirtualMachineBase()
            : base()
        {

        }
        #endregion

        #region Events

        public event EventHandler VMStarted;

        protected void OnVMStarted(EventArgs e)
        {
            // The null test skips raising the event when no handler is subscribed.
            if (VMStarted != null)
            {
                VMStarted(this, e);
            }
        }

        #endregion
    }
}
