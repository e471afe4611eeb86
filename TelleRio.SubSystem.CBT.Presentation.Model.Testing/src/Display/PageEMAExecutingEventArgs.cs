/*
 * Event data carrying a PageEMAInvokeNotify message, which names an external material application
 * and its file; handlers can read it, while only the class or a subclass can replace it.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    using System;

    using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify;

    public partial class PageEMAExecutingEventArgs : EventArgs
    {
        private PageEMAInvokeNotify pageEMA;
        public PageEMAInvokeNotify PageEMA {
            get
            {
                return this.pageEMA;
            }
            protected set
            {
                this.pageEMA = value;
            }
        }

        public PageEMAExecutingEventArgs(PageEMAInvokeNotify pageEMA)
        {
            this.PageEMA = pageEMA;
        }
    }
}
