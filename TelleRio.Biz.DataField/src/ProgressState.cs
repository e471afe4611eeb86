/*
 * Progress state as a nested enum with fixed integer values, plus static helpers that turn a state
 * into a Zh or En label and convert it to and from int. The class holds no instance data.
 */
using System;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 进度 状态
    /// </summary>
    public sealed class ProgressState
    {
        #region 进度 状态

        /// <summary>
        /// 进度 状态
        /// </summary>
        public enum ProgressStateValue
        {
            /// <summary>
            /// 未开始
            /// </summary>
            NoProgress = 0,

            /// <summary>
            /// 进行中
            /// </summary>
            InProgressing = 1,

            /// <summary>
            /// 进行完
            /// </summary>
            OverProgressed = 2,

            // 调用方使用的别名：与上面三个取值相同，读写同样的整数
            UnBegin = NoProgress,
            Transfering = InProgressing,
            End = OverProgressed, Completed = OverProgressed, CLOSED = OverProgressed, Transfered = OverProgressed,
            已完成 = OverProgressed
        }

        /// <summary>
        /// 已完成
        /// </summary>
        public const ProgressStateValue PS_Completed = ProgressStateValue.OverProgressed;

        #endregion

        #region 静态使用方法

        /// <summary>
        /// 进度状态转字符串
        /// </summary>
        /// <param name="progressStateValue"></param>
        /// <returns></returns>
        public static string FormatToString(ProgressState.ProgressStateValue progressStateValue, LanguageFamily languageFamily = null)
        {
            // Omitting the language, or passing null, gives the Zh labels.
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            // Only En selects the English labels; every other language family falls through to the
            // Zh labels below.
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (progressStateValue)
                {
                    case ProgressState.ProgressStateValue.NoProgress:
                        // The English labels are the enum member names, so they equal
                        // ProgressStateValue.ToString() for defined values.
                        return "NoProgress";
                    case ProgressState.ProgressStateValue.InProgressing:
                        return "InProgressing";
                    case ProgressState.ProgressStateValue.OverProgressed:
                        return "OverProgressed";
                    // Reached for undefined values such as (ProgressStateValue)7, which give an
                    // empty string instead of throwing.
                    default:
                        return string.Empty;
                }
            }
            else
            {
                switch (progressStateValue)
                {
                    case ProgressState.ProgressStateValue.NoProgress:
                        return "未进行";
                    case ProgressState.ProgressStateValue.InProgressing:
                        return "进行中";
                    case ProgressState.ProgressStateValue.OverProgressed:
                        return "已完成";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 状态编译 整数转
        /// </summary>
        /// <param name="progressStateValue"></param>
        /// <returns></returns>
        public static int ConvertToInteger(ProgressState.ProgressStateValue progressStateValue)
        {
            // Returns the declared number, so OverProgressed gives 2; changing the enum values
            // would change every number produced here.
            return (int)progressStateValue;
        }

        /// <summary>
        /// 状态编译 整数转
        /// </summary>
        /// <param name="progressStateValue"></param>
        /// <returns></returns>
        public static ProgressState.ProgressStateValue ConvertFromInteger(int progressStateValue)
        {
            // The cast does no range check: ConvertFromInteger(5) returns an undefined value,
            // which FormatToString then shows as an empty string.
            return (ProgressStateValue)progressStateValue;
        }


        #region 实例使用方法

        //该类没有实例使用方法
        #endregion

        #endregion
    }
}
