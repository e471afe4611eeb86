/*
 * Describes a call to the page's SetPageFocus function, whose single argument is JSON text built
 * from the page and element path properties. GetParams wraps the four values in one PageFocusItem
 * inside a PageFocusInvokeNotify and serializes it on each call, so property changes made after
 * construction show up in the next argument array.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    using System;

    using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify;

    public class SetPageFocusInvokeFunction: InvokeFunction
    {
        public const string INVOKE_FUNCTION_NAME = "SetPageFocus";
        public const string DEFAULT_PARAM_VALUE_PAGE_FLAG = "";

        public static bool MatchInvokeFunction(string functionName)
        {
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        public string Page { get; set; }
        public string Item { get; set; }
        public string SubItem { get; set; }
        public string Interaction { get; set; }

        public SetPageFocusInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {
            // Every part starts empty rather than null.
            this.Page = this.Item = this.SubItem = this.Interaction = String.Empty;
        }

        /// <summary>
        /// Values are stored as given, null included, without the empty-string defaults of the
        /// parameterless constructor.
        /// </summary>
        public SetPageFocusInvokeFunction(string page, string item, string subItem, string interaction)
            : base(INVOKE_FUNCTION_NAME)
        {
            this.Page = page;
            this.Item = item;
            this.SubItem = subItem;
            this.Interaction = interaction;
        }

        /// <summary>
        /// Page is set empty, so the target is given by the element path alone.
        /// </summary>
        public SetPageFocusInvokeFunction(string item, string subItem, string interaction)
            : base(INVOKE_FUNCTION_NAME)
        {
            this.Page = String.Empty;
            this.Item = item;
            this.SubItem = subItem;
            this.Interaction = interaction;
        }

        /// <summary>
        /// Built fresh on each call from the current property values, as a one-item focus message.
        /// </summary>
        protected string GetPageFocusJsonText()
        {
            PageFocusInvokeNotify.PageFocusItem[] pageFocuseItems = new PageFocusInvokeNotify.PageFocusItem[]{
                new PageFocusInvokeNotify.PageFocusItem(this.Page, this.Item, this.SubItem, this.Interaction)
            };
            PageFocusInvokeNotify pageFocusNotify = new PageFocusInvokeNotify(pageFocuseItems);
            return InvokeNotify.ToJson(pageFocusNotify);
        }

        public override object[] GetParams()
        {
            return new object[] {
                this.GetPageFocusJsonText()
            };
        }
    }
}
