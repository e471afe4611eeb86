/*
 * Event data carrying PageItemAttrItem records. The sequence is stored as given and not copied, so
 * a lazily built sequence is evaluated again each time a handler enumerates it; handlers can read
 * it, while only the class or a subclass can replace it.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    using System;
    using System.Collections.Generic;

    using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify;

    public partial class PageItemAttrValLookingEventArgs : EventArgs
    {
        private IEnumerable<PageItemAttrInvokeNotify.PageItemAttrItem> pageItemAttrs;
        public IEnumerable<PageItemAttrInvokeNotify.PageItemAttrItem> PageItemAttrs {
            get
            {
                return this.pageItemAttrs;
            }
            protected set
            {
                this.pageItemAttrs = value;
            }
        }

        public PageItemAttrValLookingEventArgs(IEnumerable<PageItemAttrInvokeNotify.PageItemAttrItem> pageItemAttrs)
        {
            this.PageItemAttrs = pageItemAttrs;
        }
    }
}
