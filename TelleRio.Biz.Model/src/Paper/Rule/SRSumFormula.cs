/*
 * Sums the numeric values of one attribute over a set of questions, at item level or at sub-item
 * level, and tests the total against inclusive bounds. SRAvgFormula builds one of these with its
 * own attribute and ApplyRange to get the numerator of its average.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Rule;
using TelleRio.Biz.Model.Attribute;

namespace TelleRio.Biz.Model.Paper.Rule
{
    using Item = TelleRio.Biz.Model.Item;
    /// <summary>
    /// 求和公式
    /// </summary>
    public class SRSumFormula : SRFormula
    {
        /// <summary>
        /// Missing attributes and attributes without a value add 0. Otherwise the DisplayText is
        /// parsed with Convert.ToSingle under the current culture, so non-numeric text throws a
        /// FormatException.
        /// </summary>
        protected float DoGetSum(AttributeList itemAttributes, SRAttrInfo attr)
        {
            float sum = 0;
            var itemAttr = GetAttrByName(itemAttributes, attr);
            if (itemAttr == null || !itemAttr.HasValue) return sum;
            sum = Convert.ToSingle(itemAttr.DisplayText);
            return sum;
        }

        public override ISRFormulaValue GetValue(IEnumerable<TelleRio.Biz.Model.Item.Item> items)
        {
            // An empty attribute list gives 0; otherwise only the first attribute is summed.
            if (ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }

            SRAttrInfo computeAttr = ComputeAttrs.ElementAt(0);
            float value = 0;

            // Any ApplyRange other than Item or SubItem leaves the total at 0.
            switch (ApplyRange)
            {
                case SRFormulaApplyRange.Item:
                    foreach (var item in items)
                    {
                        value += DoGetSum(item.Attributes, computeAttr);
                    }
                    break;
                // Sub-items replace their parent: an item whose sub-items score 2 and 3 adds 5 and
                // its own value is ignored, while an item with no sub-items adds its own value.
                case SRFormulaApplyRange.SubItem:
                    foreach (var item in items)
                    {
                        if (item.SubItems.Count == 0)
                        {
                            value += DoGetSum(item.Attributes, computeAttr);
                        }
                        else
                        {
                            foreach (Item.SubItem si in item.SubItems)
                            {
                                value += DoGetSum(si.Attributes, computeAttr);
                            }
                        }
                    }
                    break;
            }

            return new SRNormalFormulaValue(value);
        }

        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            // The total and the bounds from parameters[0] and parameters[1] are compared as
            // floats, inclusive at both ends.
            float range = Convert.ToSingle(formulaValue.FValue);

            float beginValue = Convert.ToSingle(parameters[0]);
            float endValue = Convert.ToSingle(parameters[1]);

            return (range >= beginValue && range <= endValue);
        }

        #region Constructor
        public SRSumFormula()
            : base(SRFormulaName.Names.QH)
        {
        }

        /// <summary>
        /// 通过属性构造
        /// </summary>
        /// <param name="computeAttr">属性名称</param>
        public SRSumFormula(SRAttrInfo computeAttr)
            : base(computeAttr, SRFormulaName.Names.QH)
        {
        }

        /// <summary>
        /// 通过属性构造
        /// </summary>
        /// <param name="computeAttrs"></param>
        public SRSumFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.QH)
        {
        }

        /// <summary>
        /// 通过属性构造
        /// </summary>
        /// <param name="computeAttrs"></param>
        public SRSumFormula(IEnumerable<SRAttrInfo> computeAttrs, SRFormulaApplyRange applyRange)
            : this(computeAttrs)
        {
            // Set after the base chain, so it replaces the Item default; the single-attribute
            // overload reaches here through a one-element array.
            this.ApplyRange = applyRange;
        }

        /// <summary>
        /// 通过属性构造
        /// </summary>
        /// <param name="computeAttr">属性名称</param>
        public SRSumFormula(SRAttrInfo computeAttr, SRFormulaApplyRange applyRange)
            : this(new SRAttrInfo[] { computeAttr }, applyRange)
        {
        }
        #endregion
    }
}
