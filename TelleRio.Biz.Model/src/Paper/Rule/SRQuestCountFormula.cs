/*
 * Counts the questions in a set of items, either one per item or at sub-item level, and checks the
 * count against inclusive bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Rule;

namespace TelleRio.Biz.Model.Paper.Rule
{
    using Item = TelleRio.Biz.Model.Item;
    public class SRQuestCountFormula : SRFormula
    {
        public override string DisplayText
        {
            get
            {
                // Shows only the formula name, since this formula works without an attribute.
                return FormulaName.DispalyName;
            }
        }

        public override ISRFormulaValue GetValue(IEnumerable<Item.Item> items)
        {
            int count = 0;
            // Any ApplyRange other than Item or SubItem leaves the count at 0.
            switch (ApplyRange)
            {
                case SRFormulaApplyRange.Item:
                    count = items.Count();
                    break;
                // An item without sub-items counts as one; otherwise each of its sub-items counts,
                // so items with 0 and 3 sub-items give 1 + 3 = 4.
                case SRFormulaApplyRange.SubItem:
                    foreach (Item.Item item in items)
                    {
                        if (item.SubItems.Count == 0)
                        {
                            count++;
                        }
                        else
                        {
                            count += item.SubItems.Count;
                        }
                    }
                    break;
            }
            return new SRNormalFormulaValue(count);
        }

        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            int range = Convert.ToInt32(formulaValue.FValue);

            // Bounds are parameters[0] and parameters[1], inclusive at both ends.
            float beginValue = Convert.ToSingle(parameters[0]);
            float endValue = Convert.ToSingle(parameters[1]);
            return (range >= beginValue && range <= endValue);
        }

        /// <summary>
        /// Passes an empty attribute array so ComputeAttrs is not null and ComputeAttrsText is
        /// empty.
        /// </summary>
        public SRQuestCountFormula()
            : base(new SRAttrInfo[] { }, SRFormulaName.Names.TMSL)
        {
        }

        public SRQuestCountFormula(SRFormulaApplyRange applyRange)
            : this()
        {
            this.ApplyRange = applyRange;
        }
    }
}
