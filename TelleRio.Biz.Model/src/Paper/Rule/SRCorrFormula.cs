/*
 * Computes a correlation coefficient between two item attributes over items or their sub-items, as
 * Σ(x−avg1)(y−avg2) divided by n·σ1·σ2. GetValue gets both means from SRAvgFormula and sums the
 * products of deviations over the leaves that ApplyRange selects. It then divides by the leaf
 * count from SRQuestCountFormula and by both standard deviations from SRStdFormula. Every helper
 * is built with the same ApplyRange, so each pass walks the same leaves. Each helper makes its own
 * pass, so items is enumerated several times and must yield the same sequence each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Paper.Rule;
using TelleRio.Biz.Model.Item;

namespace TelleRio.Biz.Model.Paper.Rule
{
    using Item = TelleRio.Biz.Model.Item;
    /// <summary>
    /// 相关系数
    /// </summary>
    public class SRCorrFormula : SRFormula
    {
        ///取值时，若找不到对应的属性，按0返回
        protected float DoGetSum(AttributeList itemAttributes, SRAttrInfo attr1, float avg1, SRAttrInfo attr2, float avg2)
        {
            float sum = 0;
            // A leaf that lacks either attribute adds 0 to the sum but is still counted in n by
            // SRQuestCountFormula.
            var itemAttr1 = GetAttrByName(itemAttributes, attr1);
            if (itemAttr1 == null)
                return sum;
            // Unlike SRStdFormula, HasValue is not checked here, so a present attribute's
            // DisplayText is parsed directly and must be numeric text for Convert.ToSingle.
            float num1 = Convert.ToSingle(itemAttr1.DisplayText);

            var itemAttr2 = GetAttrByName(itemAttributes, attr2);

            if (itemAttr2 == null) return sum;
            float num2 = Convert.ToSingle(itemAttr2.DisplayText);
            sum = (num1 - avg1) * (num2 - avg2);
            return sum;
        }

        public override ISRFormulaValue GetValue(IEnumerable<Item.Item> items)
        {
            // With no compute attributes configured, the coefficient is 0 instead of an exception.
            if (ComputeAttrs == null || ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }
            SRAttrInfo attr1 = ComputeAttrs.ElementAt(0);
            // Requires at least two compute attributes. With only one, ElementAt(1) throws.
            SRAttrInfo attr2 = ComputeAttrs.ElementAt(1);

            SRAvgFormula avgFormula1 = new SRAvgFormula(attr1, ApplyRange);
            float avg1 = Convert.ToSingle(avgFormula1.GetValue(items).FValue);

            SRAvgFormula avgFormula2 = new SRAvgFormula(attr2, ApplyRange);
            float avg2 = Convert.ToSingle(avgFormula2.GetValue(items).FValue);

            float sum = 0;
            // Any ApplyRange other than Item or SubItem leaves sum at 0.
            switch (ApplyRange)
            {
                case SRFormulaApplyRange.Item:
                    foreach (Item.Item item in items)
                    {
                        sum += DoGetSum(item.Attributes, attr1, avg1, attr2, avg2);
                    }
                    break;
                case SRFormulaApplyRange.SubItem:
                    foreach (Item.Item item in items)
                    {
                        if (item.SubItems.Count == 0)
                        {
                            sum += DoGetSum(item.Attributes, attr1, avg1, attr2, avg2);
                        }
                        else
                        {
                            foreach (SubItem si in item.SubItems)
                            {
                                sum += DoGetSum(si.Attributes, attr1, avg1, attr2, avg2);
                            }
                        }
                    }
                    break;
            }

            SRStdFormula stdFormula1 = new SRStdFormula(attr1, ApplyRange);
            SRStdFormula stdFormula2 = new SRStdFormula(attr2, ApplyRange);

            // For x = 1, 2, 3 and y = 2, 4, 6, the means are 2 and 4 and sum = 2+0+2 = 4. With σx
            // = √(2/3) and σy = √(8/3), div = 3·(4/3) = 4, so the result is 1.
            float div = Convert.ToSingle(new SRQuestCountFormula(ApplyRange).GetValue(items).FValue) * Convert.ToSingle(stdFormula1.GetValue(items).FValue) * Convert.ToSingle(stdFormula2.GetValue(items).FValue);

            // If either standard deviation is 0, the float division gives ±Infinity or NaN instead
            // of throwing.
            float value = sum / div;
            return new SRNormalFormulaValue(value);
        }

        #region Display
        /// <summary>
        /// Reads the first two compute attributes, so it throws when fewer than two are set.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                return string.Format("属性<{0}>和属性<{1}>的{2}",
                    ComputeAttrs.ElementAt(0).AttrName, ComputeAttrs.ElementAt(1).AttrName, FormulaName.DispalyName);
            }
        }
        #endregion

        /// <summary>
        /// Both bounds are inclusive. parameters[0] is the lower bound and parameters[1] the upper,
        /// and both are converted to float.
        /// </summary>
        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            float range = Convert.ToSingle(formulaValue.FValue);

            float beginValue = Convert.ToSingle(parameters[0]);
            float endValue = Convert.ToSingle(parameters[1]);

            return (range >= beginValue && range <= endValue);
        }

        #region Constructor
        public SRCorrFormula() : base(SRFormulaName.Names.XGXS) { }

        /// <summary>
        /// The order of the two attributes only affects display, because the coefficient is
        /// symmetric.
        /// </summary>
        public SRCorrFormula(SRAttrInfo computeAttr1, SRAttrInfo computeAttr2)
            : base(new SRAttrInfo[] { computeAttr1, computeAttr2 }, SRFormulaName.Names.XGXS)
        {
        }

        public SRCorrFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.XGXS)
        {
        }

        /// <summary>
        /// Chains to the two-attribute constructor and then sets ApplyRange, which GetValue passes
        /// on to every helper formula.
        /// </summary>
        public SRCorrFormula(SRAttrInfo computeAttr1, SRAttrInfo computeAttr2, SRFormulaApplyRange applyRange)
            : this(computeAttr1, computeAttr2)
        {
            this.ApplyRange = applyRange;
        }
        #endregion
    }
}
