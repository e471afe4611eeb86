/*
 * A process-wide holder for VirtualBox settings. The static constructor creates an empty Current
 * instance, and callers can replace it. The instance carries a manager file path and the manager
 * object that builds machines. Code sets VBoxManager, or installs a configured context, before it
 * calls GetValidVBoxManager.
 */
namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    using System.Diagnostics;

    public class VBoxContext
    {
        #region Static Methods
        public static VBoxContext Current
        {
            get { return VBoxContext.m_current; }
            set { VBoxContext.m_current = value; }
        }

        static VBoxContext()
        {
            VBoxContext.Current = new VBoxContext();
        }

        public static VBoxContext GetValidCurrent()
        {
            // Debug.Assert runs only in debug builds, so a release build returns a null Current
            // unchanged.
            Debug.Assert(VBoxContext.Current != null);
            return VBoxContext.Current;
        }
        #endregion
        
        #region Constructors
        public VBoxContext()
            : base()
        {

        }
        public VBoxContext(string vboxManagerFilePath)
            : this()
        {
            this.VBoxManagerFilePath = vboxManagerFilePath;
        }
        #endregion
        
        #region Public Properties
        public string VBoxManagerFilePath
        {
            get { return m_vboxManagerFilePath; }
            set { m_vboxManagerFilePath = value; }
        }
        public VBoxVirtualMachineManagerBase VBoxManager
        {
            get { return m_vboxVirtualMachineManager; }
            set { m_vboxVirtualMachineManager = value; }
        }
        #endregion

        #region Public Methods
        public VBoxVirtualMachineManagerBase GetValidVBoxManager()
        {
            // Both constructors leave VBoxManager null, so this assert fires until a manager is
            // assigned, and in release builds null is simply returned.
            Debug.Assert(this.VBoxManager != null);
            return this.VBoxManager;
        }
        #endregion

        #region Private Members
        private static VBoxContext m_current;
        private string m_vboxManagerFilePath;
        private VBoxVirtualMachineManagerBase m_vboxVirtualMachineManager;
        #endregion
    }
}
