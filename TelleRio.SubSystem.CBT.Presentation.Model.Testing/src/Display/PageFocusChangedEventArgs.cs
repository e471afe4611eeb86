/*
 * Event data carrying an ItemElementPath that is stored as given, null included, and that any
 * holder can replace through the public setter.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display
{
    using System;

    using TelleRio.Biz.Model.Item.Element;

    public class PageFocusChangedEventArgs: EventArgs
    {
        private ItemElementPath itemElementPath;
        public ItemElementPath ItemElementPath {
            get
            {
                return this.itemElementPath;
            }
            set
            {
                this.itemElementPath = value;
            }
        }

        public PageFocusChangedEventArgs(ItemElementPath itemElementPath)
        {
            this.ItemElementPath = itemElementPath;
        }
    }
}
