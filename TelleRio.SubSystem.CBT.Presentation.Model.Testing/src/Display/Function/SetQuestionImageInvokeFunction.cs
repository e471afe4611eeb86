/*
 * Describes a call to the page's SetQuestionImage function, passing the resource table text as its
 * only argument. The text is passed unchanged, so it must already follow the semicolon-terminated
 * row format shown on the property.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    using System;

    public class SetQuestionImageInvokeFunction : InvokeFunction
    {
        public const string INVOKE_FUNCTION_NAME = "SetQuestionImage";
        public const string DEFAULT_PARAM_VALUE_PAGE_FLAG = "";

        public static bool MatchInvokeFunction(string functionName)
        {
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        /*
         * ResSID_ResPath_Table format.
         * => 
RESOURCESID0,RESWIDTH0,RESHEIGHT0,RESPATH0;
RESOURCESID1,RESWIDTH1,RESHEIGHT1,RESPATH1;
RESOURCESID2,RESWIDTH2,RESHEIGHT2,RESPATH2;
                     ^
                     |
                     ;<--------------break point
                    ^
                    |
                   line BREAK tag.
         */
        public string ResSID_ResPath_Table { get; set; }

        public SetQuestionImageInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {
            // Starts empty rather than null.
            this.ResSID_ResPath_Table = String.Empty;
        }

        /// <summary>
        /// Unlike SetPageFlagInvokeFunction, nothing replaces null here, so a null table makes
        /// GetParams return a one-element array holding null.
        /// </summary>
        public SetQuestionImageInvokeFunction(string resSID_ResPath_Table)
            : base(INVOKE_FUNCTION_NAME)
        {
            this.ResSID_ResPath_Table = resSID_ResPath_Table;
        }

        public override object[] GetParams()
        {
            // A one-element array holding the table text exactly as stored.
            return new object[] {
                this.ResSID_ResPath_Table
            };
        }
    }
}
