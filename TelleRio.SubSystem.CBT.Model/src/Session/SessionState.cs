/*
 * Defines exceptions for a session whose using state is not the expected one, plus a session-state
 * enum with integer conversions. SessionUsingStateNotExpectedException carries the expected and
 * actual UsingStateValue. Its subclass fixes those values to ENABLED and DISABLED and keeps a
 * static ExceptionFamily that is built once. The Raise methods only construct and return the
 * exception, and the caller does the throwing.
 */
using System;

using static TelleRio.Biz.DataField.UsingState;

using TelleRio.Exception;

using TelleRio.SubSystem.CBT.Exception;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.Model.Session
{
    /// <summary>
    /// 会话使用状态不是期待状态异常。
    /// </summary>
    public class SessionUsingStateNotExpectedException :
        CBTNotExpectedException<UsingStateValue>
    {
        public SessionUsingStateNotExpectedException(UsingStateValue expectValue, UsingStateValue actualValue)
            : base(expectValue, actualValue)
        {
        }

        /// <summary>
        /// Returns the exception without throwing it, so call sites write throw followed by
        /// Raise(expected, actual).
        /// </summary>
        public static SessionUsingStateNotExpectedException Raise(UsingStateValue expectValue, UsingStateValue actualValue)
        {
            return new SessionUsingStateNotExpectedException(expectValue, actualValue);
        }
    }

    /// <summary>
    /// 会话使用状态不是使用状态异常。
    /// </summary>
    public class SessionUsingStateNotEnabledException :
        SessionUsingStateNotExpectedException
    {
        /// <summary>
        /// 异常族。
        /// </summary>
        private static ExceptionFamily family;


        /// <summary>
        /// Always reports ENABLED as expected and DISABLED as actual, whatever state the session
        /// really had.
        /// </summary>
        public SessionUsingStateNotEnabledException()
            : base(UsingStateValue.ENABLED, UsingStateValue.DISABLED)
        {
        }

        static SessionUsingStateNotEnabledException()
        {
           // The family is built once in the static constructor, before any instance or static
           // member is used, from the type's full name (passed twice) and its assembly name.
           Family = new ExceptionFamily(ReflectHelper.GetTypeFullName<SessionUsingStateNotEnabledException>(), String.Empty, String.Empty,
               ReflectHelper.GetTypeFullName<SessionUsingStateNotEnabledException>(), ReflectHelper.GetTypeAssemblyName<SessionUsingStateNotEnabledException>());
        }


        /// <summary>
        /// 获取或设置异常族。
        /// </summary>
        public static ExceptionFamily Family
        {
            get { return family; }
            // Because the setter is private, only the static constructor assigns the family.
            private set { family = value; }
        }


        /// <summary>
        /// Returns a new exception each call without throwing it.
        /// </summary>
        public static SessionUsingStateNotEnabledException Raise()
        {
            return new SessionUsingStateNotEnabledException();
        }
    }

    /// <summary>
    /// 会话状态，提供状态值与整型值之间的转换。
    /// </summary>
    public sealed class SessionState
    {
        /// <summary>
        /// 会话状态值
        /// </summary>
        public enum SessionStateValue
        {
            /// <summary>
            /// 初始，Int：0
            /// </summary>
            Init = 0,
            /// <summary>
            /// 打开，Int：1
            /// </summary>
            Opened = 1
        }

        /// <summary>
        /// For example, Opened gives 1 and Init gives 0.
        /// </summary>
        public static int ConvertToInteger(SessionStateValue sessionStateValue)
        {
            return (int)sessionStateValue;
        }

        /// <summary>
        /// A plain cast accepts any int, so 5 yields an undefined SessionStateValue instead of an
        /// error.
        /// </summary>
        public static SessionStateValue ConvertFromInteger(int sessionStateValue)
        {
            return (SessionStateValue)sessionStateValue;
        }
    }
}
