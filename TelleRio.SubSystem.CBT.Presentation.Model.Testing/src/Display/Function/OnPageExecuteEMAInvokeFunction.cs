/*
 * Describes a call to the page's OnPageExecuteEMA function with no arguments: only the name is
 * set, and GetParams keeps the base empty array.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    using System;

    public class OnPageExecuteEMAInvokeFunction : InvokeFunction
    {
        public const string INVOKE_FUNCTION_NAME = "OnPageExecuteEMA";

        public static bool MatchInvokeFunction(string functionName)
        {
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        public OnPageExecuteEMAInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {

        }
    }
}
