/*
 * Maps an abend handling mode to the Chinese label shown to users: the continue mode keeps the
 * original questions, and the restart mode draws new ones.
 */
using TelleRio.SubSystem.CBT.TestingRun;

namespace TelleRio.SubSystem.CBT.TestingRun
{
    /// <summary>
    /// 用于将中断处理选项枚举变成可以友好显示的字符串。
    /// </summary>
    public class GALDATIXTestingRunAbendHandlingModeValueTextFormatter : ITestingRunAbendHandlingModeValueTextFormatter
    {
        #region ITestingRunAbendHandlingModeValueTextFormatter Members

        /// <summary>
        /// 将枚举值变为字符串
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public string FormatToString(TRAbendHandlingMode.ModeValue value)
        {
            switch (value)
            {
                case TRAbendHandlingMode.ModeValue.Contine:
                    return "使用原试题";

                case TRAbendHandlingMode.ModeValue.Restart:
                    return "重新抽取试题";
            }

            // Any mode value without a case here yields an empty label rather than an exception.
            return string.Empty;
        }
        #endregion
    }
}
