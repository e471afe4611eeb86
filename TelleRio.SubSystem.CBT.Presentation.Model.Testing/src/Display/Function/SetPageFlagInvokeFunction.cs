/*
 * Describes a call to the page's SetPageFlag function, passing the flag JSON text as its only
 * argument. The setter turns null into an empty string, so the argument GetParams returns is never
 * null.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    using System;

    public class SetPageFlagInvokeFunction: InvokeFunction
    {
        public const string INVOKE_FUNCTION_NAME = "SetPageFlag";
        /// <summary>
        /// Starting value, and the value stored whenever null is assigned.
        /// </summary>
        public const string DEFAULT_PARAM_VALUE_PAGE_FLAG = "";

        public static bool MatchInvokeFunction(string functionName)
        {
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        private string pageFlagJsonText;
        public string PageFlagJsonText {
            get
            {
                return this.pageFlagJsonText;
            }
            set
            {
                if (value == null)
                {
                    this.pageFlagJsonText = DEFAULT_PARAM_VALUE_PAGE_FLAG;
                }
                else
                {
                    this.pageFlagJsonText = value;
                }
            }
        }

        public SetPageFlagInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {
            this.PageFlagJsonText = DEFAULT_PARAM_VALUE_PAGE_FLAG;            
        }

        /// <summary>
        /// The default constructor runs first to set the function name, then the setter applies the
        /// null rule.
        /// </summary>
        public SetPageFlagInvokeFunction(string pageFlagJsonText)
            : this()
        {
            this.PageFlagJsonText = pageFlagJsonText;
        }

        public override object[] GetParams()
        {
            // A one-element array holding the flag JSON text.
            return new object[] {
                this.PageFlagJsonText
            };
        }
    }
}
