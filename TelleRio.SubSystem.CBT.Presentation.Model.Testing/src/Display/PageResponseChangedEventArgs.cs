/*
 * Event data carrying a list of page response entries. Only the class or a subclass can replace
 * the list, but handlers get the same instance that was passed in, so changes they make to its
 * contents are seen by whoever raised the event.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    using TelleRio.Biz.Model.Paper.Response;

    public class PageResponseChangedEventArgs: System.EventArgs
    {
        private PageResponseEntryList pageResponseEntries;
        public PageResponseEntryList PageResponseEntries {
            get
            {
                return this.pageResponseEntries;
            }
            protected set
            {
                this.pageResponseEntries = value;
            }
        }

        public PageResponseChangedEventArgs(PageResponseEntryList pageResponseEntries)
        {
            this.PageResponseEntries = pageResponseEntries;
        }
    }
}
