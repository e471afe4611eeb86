/*
 * Pairs an exception's code, name and description with the type full name and assembly name passed
 * to its Family base, and defines the root CBT exception. CBTException lets derived types hand out
 * their data as a string-to-string dictionary and take it back through two virtual methods.
 * CBTNotExpectedException<T> keeps an expected and an actual value of any type and states both in
 * its message.
 */
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.Exception
{
    /// <summary>
    /// 异常族：以编码、名称、描述及异常类型（全名与程序集名）说明一种异常。
    /// </summary>
    public class ExceptionFamily : Family
    {
        public ExceptionFamily(string code, string name, string desc, string typeFullName, string typeAssemblyName)
            : base(typeFullName, typeAssemblyName)
        {
            this.Code = code;
            this.Name = name;
            this.Desc = desc;
        }

        public string Code { get; protected set; }

        public string Name { get; protected set; }

        public string Desc { get; protected set; }
    }
}

namespace TelleRio.SubSystem.CBT.Exception
{
    /// <summary>
    /// CBT异常基类；派生类以参数字典保存和恢复各自的数据。
    /// </summary>
    public class CBTException : System.Exception
    {
        public CBTException()
            : base()
        {
        }

        public CBTException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 获取异常参数。
        /// </summary>
        public virtual Dictionary<string, string> GetParameters()
        {
            // The base type holds no data, so every call returns a new empty dictionary, and
            // SetParameters below ignores what it is given.
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// 设置异常参数。
        /// </summary>
        public virtual void SetParameters(Dictionary<string, string> parameters)
        {
        }
    }

    /// <summary>
    /// 值不是期待值异常。
    /// </summary>
    public class CBTNotExpectedException<T> : CBTException
    {
        /// <summary>
        /// With expect 3 and actual 5 the message reads 期待值：3，实际值：5; a null value is formatted as
        /// empty text by string.Format.
        /// </summary>
        public CBTNotExpectedException(T expectValue, T actualValue)
            : base(string.Format("期待值：{0}，实际值：{1}", expectValue, actualValue))
        {
            this.ExpectValue = expectValue;
            this.ActualValue = actualValue;
        }

        public T ExpectValue { get; protected set; }

        public T ActualValue { get; protected set; }
    }
}
