/*
 * Models the result of a statistics formula as either a single value or a list of values, each
 * able to turn itself into display text through GetDisplayText. SRAttrInfo pairs an attribute
 * identifier with its name. FormulaComputedEventArgs carries a finished result to event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Biz.Model.Paper.Rule
{
    /// <summary>
    /// 统计公式的计算属性（属性标识与名称）。
    /// </summary>
    public class SRAttrInfo
    {
        public SRAttrInfo() { }

        public SRAttrInfo(string attrId, string attrName)
        {
            this.AttrId = attrId;
            this.AttrName = attrName;
        }

        public string AttrId { get; set; }

        public string AttrName { get; set; }
    }

    /// <summary>
    /// 单值公式结果。
    /// </summary>
    public class SRNormalFormulaValue : ISRFormulaValue
    {
        public SRNormalFormulaValue(object value)
        {
            // The value is stored as given, and FValue stays settable afterwards.
            this.FValue = value;
        }

        public object FValue { get; set; }

        public virtual string GetDisplayText()
        {
            // Convert.ToString on a null object gives an empty string, so an unset result displays
            // as "".
            return Convert.ToString(this.FValue);
        }
    }

    /// <summary>
    /// 列表公式结果，FValue 为值的列表。
    /// </summary>
    public class SRListFormulaValue<T> : ISRFormulaValue
    {
        public SRListFormulaValue(IEnumerable<T> values)
        {
            // FValue is typed object, so the list is stored without its element type;
            // GetDisplayText casts it back.
            this.FValue = values;
        }

        public object FValue { get; set; }

        public virtual string GetDisplayText()
        {
            // FValue must still hold an IEnumerable<T>, or the cast throws. For values {1, 2, 3}
            // the text is "1,2,3", joined with no spaces. An empty list gives "".
            return string.Join(",", ((IEnumerable<T>)this.FValue).Select(item => Convert.ToString(item)));
        }
    }

    /// <summary>
    /// 公式计算完成事件参数。
    /// </summary>
    public class FormulaComputedEventArgs : EventArgs
    {
        public FormulaComputedEventArgs(ISRFormulaValue formulaValue)
        {
            this.FormulaValue = formulaValue;
        }

        /// <summary>
        /// Private setter: the result is fixed once the event args are built.
        /// </summary>
        public ISRFormulaValue FormulaValue { get; private set; }
    }
}
