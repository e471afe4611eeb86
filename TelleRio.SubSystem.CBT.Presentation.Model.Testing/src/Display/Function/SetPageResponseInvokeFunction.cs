/*
 * Describes a call to the page's SetPageResponse function with one argument, the response JSON
 * text. The setter replaces null with an empty string, so GetParams always returns a one-element
 * array holding a non-null string.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    using System;
    
    using TelleRio.Biz.Model.Paper.Response;

    public class SetPageResponseInvokeFunction: InvokeFunction
    {
        public const string INVOKE_FUNCTION_NAME = "SetPageResponse";

        /// <summary>
        /// Starting value, and the value stored whenever null is assigned.
        /// </summary>
        public const string DEFAULT_PARAM_VALUE_PAGE_RESPONSE = "";

        public static bool MatchInvokeFunction(string functionName)
        {
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        private string pageResponseJsonText;
        public string PageResponseJsonText {
            get
            {
                return this.pageResponseJsonText;
            }
            set
            {
                // Null becomes the empty default so the argument passed to the script is never
                // null.
                if (value == null)
                {
                    this.pageResponseJsonText = DEFAULT_PARAM_VALUE_PAGE_RESPONSE;
                }
                else
                {
                    this.pageResponseJsonText = value;
                }
            }
        }

        public SetPageResponseInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {
            this.PageResponseJsonText = DEFAULT_PARAM_VALUE_PAGE_RESPONSE;            
        }


        /// <summary>
        /// Chains to the default constructor, which sets the function name; a null argument still
        /// ends as the empty string.
        /// </summary>
        public SetPageResponseInvokeFunction(string pageResponseJsonText)
            : this()
        {
            this.PageResponseJsonText = pageResponseJsonText;
        }

        public override object[] GetParams()
        {
            return new object[] {
                this.PageResponseJsonText
            };
        }
    }
}
