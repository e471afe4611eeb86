/*
 * Wraps an OperationLogState so it can be handled as an object with an int view and a display
 * name, and converts implicitly to and from the enum. The single field _EOLS backs both EnumValue
 * and Value.
 */
using System;
using TALVEVEX.Web.Infrastructure.EnumTools;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 操作日志类型包装类
    /// </summary>
    [Serializable]
    public class OperationLogStateWrapper
    {
        /// <summary>
        /// 枚举值
        /// </summary>
        public OperationLogState EnumValue
        {
            get
            {
                return _EOLS;
            }
            set
            {
                _EOLS = value;
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        public int Value
        {
            get
            {
                // A state whose underlying value is 2 reads as 2 here, and setting 2 stores that
                // same state.
                return (int)_EOLS;
            }
            set
            {
                _EOLS = (OperationLogState)value;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                // Computed on every read from the current EnumValue through
                // EnumTool.GetDescription, so it follows later changes made through Value.
                return EnumTool.GetDescription(EnumValue);
            }
        }

        private OperationLogState _EOLS;

        public static implicit operator OperationLogStateWrapper(OperationLogState ols)
        {
            return new OperationLogStateWrapper()
            {
                EnumValue = ols
            };
        }

        public static implicit operator OperationLogState(OperationLogStateWrapper olsw)
        {
            // A null wrapper converts to Success, so reading a missing state gives Success instead
            // of throwing.
            if (olsw == null)
                return OperationLogState.Success;
            else
                return olsw.EnumValue;
        }

        public override string ToString()
        {
            // Returns the display name, so string formatting shows it instead of the type name.
            return Name;
        }
    }
}
