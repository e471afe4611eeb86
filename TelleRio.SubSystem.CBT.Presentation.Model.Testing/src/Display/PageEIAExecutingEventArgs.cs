/*
 * Event data carrying a PageEIAInvokeNotify message; handlers can read it, while only the class or
 * a subclass can replace it.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    using System;

    using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify;

    public partial class PageEIAExecutingEventArgs : EventArgs
    {
        private PageEIAInvokeNotify pageEIA;
        public PageEIAInvokeNotify PageEIA {
            get
            {
                return this.pageEIA;
            }
            protected set
            {
                this.pageEIA = value;
            }
        }

        public PageEIAExecutingEventArgs(PageEIAInvokeNotify pageEIA)
        {
            this.PageEIA = pageEIA;
        }
    }
}
