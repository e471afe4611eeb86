/*
 * A process-wide holder, replaceable through Current, for the list of caption formats used by
 * VirtualBox machine views. The static constructor installs an instance whose list is null, and a
 * configured instance gets its list by splitting a config value with
 * ParseVboxVMViewCaptionFormatsFromConfigValue.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    using System.Diagnostics;
    
    public class VBoxVMViewContext
    {
        #region Static Methods
        public static VBoxVMViewContext Current
        {
            get { return VBoxVMViewContext.m_current; }
            set { VBoxVMViewContext.m_current = value; }
        }

        static VBoxVMViewContext()
        {
            VBoxVMViewContext.Current = new VBoxVMViewContext();
        }

        public static VBoxVMViewContext GetValidCurrent()
        {
            Debug.Assert(VBoxVMViewContext.Current != null);
            return VBoxVMViewContext.Current;
        }

        public static IEnumerable<string> ParseVboxVMViewCaptionFormatsFromConfigValue(string configValueText)
        {
            // Splits on the literal separator "@::@" and drops empty pieces. For example,
            // "A@::@@::@B" yields A and B. A null input throws NullReferenceException.
            return configValueText.Split(new string[] { "@::@" }, StringSplitOptions.RemoveEmptyEntries);
        }
        #endregion
        #region Constructors
        public VBoxVMViewContext()
            : base()
        {

        }
        public VBoxVMViewContext(IEnumerable<string> vboxVMViewCaptionFormats)
            : this()
        {
            // The formats are copied into a new list, so later changes to the source sequence do
            // not show here.
            this.VBoxVMViewCaptionFormats = new List<string>(vboxVMViewCaptionFormats);
        }
        #endregion
        
        #region Public Properties
        public List<string> VBoxVMViewCaptionFormats
        {
            get { return m_vboxVMViewCaptionFormats; }
            protected set { m_vboxVMViewCaptionFormats = value; }
        }
        #endregion

        #region Private Members
        private static VBoxVMViewContext m_current;
        private List<string> m_vboxVMViewCaptionFormats;
        #endregion
    }
}
