/*
 * Call descriptor that only names OnPageExecuteEIA; it adds no parameters of its own and leaves
 * everything else to the base InvokeFunction.
 */
using System;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function
{
    /// <summary>
    /// 页执行EIA调用功能。
    /// </summary>
    public class OnPageExecuteEIAInvokeFunction : InvokeFunction
    {
        /// <summary>
        /// 调用功能名。
        /// </summary>
        public const string INVOKE_FUNCTION_NAME = "OnPageExecuteEIA";

        /// <summary>
        /// 判断指定的功能名与其是否匹配。
        /// </summary>
        /// <param name="functionName">指定的功能名。</param>
        /// <returns>是否匹配。</returns>
        public static bool MatchInvokeFunction(String functionName)
        {
            // Exact, case-sensitive comparison with the function name; null returns false.
            return String.Equals(functionName, INVOKE_FUNCTION_NAME);
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public OnPageExecuteEIAInvokeFunction()
            : base(INVOKE_FUNCTION_NAME)
        {

        }
    }
}
