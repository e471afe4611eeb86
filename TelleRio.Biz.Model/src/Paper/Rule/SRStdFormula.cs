/*
 * Computes the population standard deviation of one item attribute, over items or, in SubItem
 * mode, over each sub-item, with an item that has no sub-items counted as one leaf. GetValue first
 * gets the mean from SRAvgFormula and sums squared deviations over the leaves through DoGetSum. It
 * then divides by the leaf count from SRQuestCountFormula and takes the square root. Both helpers
 * share this instance's ApplyRange so that they walk the same leaves, and SRCorrFormula uses this
 * class for the deviations in its denominator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Rule;

namespace TelleRio.Biz.Model.Paper.Rule
{
    using Item = TelleRio.Biz.Model.Item;
    /// <summary>
    /// 标准差
    /// </summary>
    public class SRStdFormula : SRFormula
    {
        /// <summary>
        /// Returns the squared deviation (x − avg)². A missing or empty attribute contributes 0,
        /// not avg².
        /// </summary>
        protected float DoGetSum(TelleRio.Biz.Model.Attribute.AttributeList itemAttributes, SRAttrInfo attr, float avg)
        {
            float sum = 0;
            var itemAttr = GetAttrByName(itemAttributes, attr);

            if (itemAttr == null || !itemAttr.HasValue) return sum;
            // Math.Pow works in double, so the result is cast back to float before it is added.
            sum = (float)Math.Pow((Convert.ToSingle(itemAttr.DisplayText) - avg), 2);
            return sum;
        }

        public override ISRFormulaValue GetValue(IEnumerable<TelleRio.Biz.Model.Item.Item> items)
        {
            // Only the first compute attribute is used, and with none the result is 0.
            if (ComputeAttrs == null || ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }
            var attr = ComputeAttrs.ElementAt(0);
            // The average is computed first because every squared deviation depends on it. This
            // adds a separate pass over the items.
            SRAvgFormula avgFormula = new SRAvgFormula(attr, ApplyRange);
            float avg = Convert.ToSingle(avgFormula.GetValue(items).FValue);

            float sum = 0;
            // Any ApplyRange other than Item or SubItem leaves sum at 0, so the result is 0
            // whenever the count is positive.
            switch (ApplyRange)
            {
                case SRFormulaApplyRange.Item:
                    foreach (var item in items)
                    {
                        sum += DoGetSum(item.Attributes, attr, avg);
                    }
                    break;
                case SRFormulaApplyRange.SubItem:
                    foreach (var item in items)
                    {
                        // An item without sub-items is its own leaf, which matches how
                        // SRQuestCountFormula counts it in n.
                        if (item.SubItems.Count == 0)
                        {
                            sum += DoGetSum(item.Attributes, attr, avg);
                        }
                        else
                        {
                            foreach (Item.SubItem si in item.SubItems)
                            {
                                sum += DoGetSum(si.Attributes, attr, avg);
                            }
                        }
                    }
                    break;
            }

            // A leaf that lacks the attribute adds nothing to sum but is still counted in n here,
            // so it lowers the result.
            SRQuestCountFormula qcFormula = new SRQuestCountFormula(ApplyRange);

            int count = Convert.ToInt32(qcFormula.GetValue(items).FValue);
            // This is the population standard deviation, sqrt(Σ(x−avg)²/n). For example, values 2,
            // 4 and 6 give sqrt(8/3) ≈ 1.633. If n is 0, the float division gives 0/0, so the
            // result is NaN, and NaN fails every InRange test.
            float value = (float)Math.Sqrt(sum / count);
            return new SRNormalFormulaValue(value);
        }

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
        public SRStdFormula()
            : base(SRFormulaName.Names.BZC)
        {
        }

        public SRStdFormula(SRAttrInfo computeAttr)
            : base(computeAttr, SRFormulaName.Names.BZC)
        {
        }

        public SRStdFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.BZC)
        {
        }

        /// <summary>
        /// Chains to the single-attribute constructor and then overrides ApplyRange, which GetValue
        /// passes on to both helper formulas.
        /// </summary>
        public SRStdFormula(SRAttrInfo computeAttr, SRFormulaApplyRange applyRange)
            : this(computeAttr)
        {
            this.ApplyRange = applyRange;
        }
        #endregion
    }
}
