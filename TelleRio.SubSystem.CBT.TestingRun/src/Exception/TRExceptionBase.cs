using System;


namespace TelleRio.SubSystem.CBT.TestingRun.Exception
{
    /// <summary>
    /// 施考异常类
    /// </summary>
    public class TRExceptionBase : TelleRio.SubSystem.CBT.Exception.CBTException
    {
        /// <summary>
        /// 默认构造器
        /// </summary>
        public TRExceptionBase()
            : base()
        { }

        /// <summary>
        /// 实例构造器。
        /// </summary>
        /// <param name="message">标识错误的字符串。</param>
        public TRExceptionBase(string message)
            : base(message)
        { }
    }
}
