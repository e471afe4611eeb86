/*
 * Holds one AttriApplyScope value that can be read or written either as the enum or as its int.
 * Implicit conversions let a wrapper and the enum be used in place of each other, and a null
 * wrapper converts to AttriApplyScope.Item.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 属性适用范围包装类，可以实现枚举类型和int类型的任意相互转换
    /// </summary>
    public partial class AttriApplyScopeWrapper
    {
        /// <summary>
        /// 属性适用范围枚举类型类型
        /// </summary>
        private AttriApplyScope _t;

        /// <summary>
        /// int类型值
        /// </summary>
        public int Value
        {
            // The int view is simply the enum's underlying value, so it round-trips through the
            // Value setter.
            get { return (int)_t; }
            // A C# cast to an enum does no checking, so an int with no named member is stored as
            // it is.
            set { _t = (AttriApplyScope)value; }
        }

        /// <summary>
        /// 属性适用范围枚举类型类型值
        /// </summary>
        public AttriApplyScope EnumValue
        {
            get { return _t; }
            set { _t = value; }
        }

        /// <summary>
        /// 将属性适用范围枚举类型的值隐式转换为包装类对象
        /// </summary>
        /// <param name="aas">属性适用范围枚举值</param>
        /// <returns>包装类对象</returns>
        public static implicit operator AttriApplyScopeWrapper(AttriApplyScope aas)
        {
            // Each conversion creates a new wrapper, so changing it later does not affect the
            // original enum value.
            return new AttriApplyScopeWrapper { EnumValue = aas };
        }

        /// <summary>
        /// 将属性适用范围包装类对象隐式转换为属性适用范围枚举值
        /// </summary>
        /// <param name="aasw">属性适用范围包装类对象</param>
        /// <returns>属性适用范围枚举值</returns>
        public static implicit operator AttriApplyScope(AttriApplyScopeWrapper aasw)
        {
            // A null wrapper yields Item rather than throwing a NullReferenceException.
            if (aasw == null) { return AttriApplyScope.Item; }
            return aasw.EnumValue;
        }

        /// <summary>
        /// 将包装类对象转换为文字描述
        /// </summary>
        /// <returns>文字描述字符串</returns>
        public override string ToString()
        {
            // The text comes from Name rather than from the enum's own ToString.
            return Name;
        }

        /// <summary>
        /// 根据一个指定int值构造成一个包装类对象
        /// </summary>
        /// <param name="value">指定的int值</param>
        /// <returns>包装类对象</returns>
        public static AttriApplyScopeWrapper MakeFromIntValue(int value)
        {
            // Because the value goes through the Value setter, any int is accepted without
            // checking.
            return new AttriApplyScopeWrapper { Value = value };
        }
    }
}
