/*
 * Describes a call to the page's GetPageResponse function with no arguments, since GetParams is
 * not overridden and the base returns an empty array.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    using System;

    public class GetPageResponseInvokeFunction: InvokeFunction
    {
        public const string INVOKE_FUNCTION_NAME = "GetPageResponse";

        public static bool MatchInvokeFunction(string functionName)
        {
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        public GetPageResponseInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {
            
        }
    }
}
