/*
 * Holds the virtual machine session for the exam run in one process-wide instance reachable
 * through Current, which callers set and clear themselves. The instance keeps the VirtualBox
 * context, the VM context and the embedded VM window. The view context is not stored here but
 * forwarded to VBoxVMViewContext.Current. The GetValid accessors assert non-null in debug builds
 * only and return the value unchanged, so release builds can return null.
 */
using System.Windows;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.Presentation.VM.VBox;
using TelleRio.Support.VirtualMachine.VirtualBox;

namespace TelleRio.SubSystem.CBT.Presentation.VM.Contexts
{
    public class TRVMContext
    {
        /// <summary>
        /// A static field, so every caller shares the same current context.
        /// </summary>
        private static TRVMContext m_TRVMContext = null;
        public static TRVMContext Current
        {
            get { return m_TRVMContext; }
            set { m_TRVMContext = value; }
        }
        public static bool ExistsCurrent()
        { return Current != null; }
        public static TRVMContext GetValidCurrent()
        {
            Debug.Assert(Current != null);
            return Current; 
        }
        
        /// <summary>
        /// VM support means only that a current context has been set.
        /// </summary>
        public static bool IsVMSupport()
        {
            return ExistsCurrent();
        }

        private VBoxContext m_VBoxContext = null;
        private VBoxVMContext m_VBoxVMContext = null;
        private TRVBoxVMWindow m_TRVBoxVMWindow = null;

        public TRVMContext()
        { 
        }

        public VBoxContext VBoxContext
        {
            get { return m_VBoxContext; }
            set { m_VBoxContext = value; }
        }
        public VBoxVMContext VBoxVMContext
        {
            get { return m_VBoxVMContext; }
            set { m_VBoxVMContext = value; }
        }
        /// <summary>
        /// Forwards to a static property, so all instances share one view context, and
        /// ClearVBoxVMViewContext clears it for everyone.
        /// </summary>
        public VBoxVMViewContext VBoxVMViewContext
        {
            get { return VBoxVMViewContext.Current; }
            set { VBoxVMViewContext.Current = value; }
        }
        public TRVBoxVMWindow TRVBoxVMWindow
        {
            get { return m_TRVBoxVMWindow; }
            set { m_TRVBoxVMWindow = value; }
        }
        public void ClearVBoxContext()
        {
            VBoxContext = null;
        }
        public void ClearVBoxVMContext()
        {
            VBoxVMContext = null;
        }
        public void ClearVBoxVMViewContext()
        {
            VBoxVMViewContext = null;
        }
        public bool ExistsTRVBoxVMWindow()
        {
            return TRVBoxVMWindow != null;
        }
        public void ClearTRVBoxVMWindow()
        {
            TRVBoxVMWindow = null;
        }


        public TRVBoxVMWindow GetValidTRVBoxVMWindow()
        {
            Debug.Assert(TRVBoxVMWindow != null);
            return TRVBoxVMWindow;
        }

        public VBoxContext GetValidVBoxContext()
        {
            Debug.Assert(VBoxContext != null);
            return VBoxContext;
        }
        public VBoxVMContext GetValidVBoxVMContext()
        {
            Debug.Assert(VBoxVMContext != null);
            return VBoxVMContext;
        }
        public VBoxVMViewContext GetValidVBoxVMViewContext()
        {
            Debug.Assert(VBoxVMViewContext != null);
            return VBoxVMViewContext;
        }
    }
}
