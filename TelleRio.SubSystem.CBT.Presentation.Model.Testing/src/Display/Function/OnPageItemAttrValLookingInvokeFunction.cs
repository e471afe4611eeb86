/*
 * Describes a call to the page's OnPageItemAttrValLooking function with no arguments: only the
 * name is set, and GetParams keeps the base empty array.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    using System;

    public class OnPageItemAttrValLookingInvokeFunction : InvokeFunction
    {
        public const string INVOKE_FUNCTION_NAME = "OnPageItemAttrValLooking";

        public static bool MatchInvokeFunction(string functionName)
        {
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        public OnPageItemAttrValLookingInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {

        }
    }
}
