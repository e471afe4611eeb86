/*
 * Wraps an ASRApplyType value so it can be read and set either as the enum or as its underlying
 * int. Both properties share the single backing field _t. Implicit conversions in both directions
 * let a wrapper stand wherever the enum is expected, and the other way round. The Name property
 * throws, and ToString relies on it.
 */
using System;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// ASR应用类型包装器
    /// </summary>
    public class ASRApplyTypeWrapper
    {
        #region 构造方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public ASRApplyTypeWrapper()
        {
        }
        #endregion

        #region 操作属性定义
        /// <summary>
        /// Shared storage for both Value and EnumValue; a new wrapper holds the enum's default, the
        /// member whose value is 0.
        /// </summary>
        private ASRApplyType _t;

        /// <summary>
        /// 整数值
        /// </summary>
        public int Value
        {
            set
            {
                // The cast does not check the range, so an int that matches no ASRApplyType member
                // is stored as is and read back unchanged.
                _t = (ASRApplyType)value;
            }
            get
            {
                return (int)_t;
            }
        }

        /// <summary>
        /// EnumValue
        /// </summary>
        public ASRApplyType EnumValue
        {
            set
            {
                _t = value;
            }
            get
            {
                return _t;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        public String Name
        {
            get
            {
                // Throws NotSupportedException on every read.
                throw new NotSupportedException();
            }
        }
        #endregion

        #region 类型转换
        /// <summary>
        /// 转换为包装器
        /// </summary>
        /// <param name="aat"></param>
        /// <returns></returns>
        public static implicit operator ASRApplyTypeWrapper(ASRApplyType aat)
        {
            // Each conversion creates a new wrapper, so two conversions of the same enum value
            // yield separate objects.
            return new ASRApplyTypeWrapper() { EnumValue = aat };
        }

        /// <summary>
        /// 转换为枚举值
        /// </summary>
        /// <param name="aatw"></param>
        /// <returns></returns>
        public static implicit operator ASRApplyType(ASRApplyTypeWrapper aatw)
        {
            // A null wrapper converts to ASRApplyType.Item instead of throwing.
            if (aatw == null) return ASRApplyType.Item;
            return aatw.EnumValue;
        }

        /// <summary>
        /// 转换为字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Because Name always throws, calling ToString, or anything that formats the wrapper
            // as a string, raises NotSupportedException.
            return this.Name;
        }
        #endregion        
    }
}
