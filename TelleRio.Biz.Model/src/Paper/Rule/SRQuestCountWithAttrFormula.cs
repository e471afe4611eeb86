/*
 * Counts how many questions carry a given attribute, at item level or at sub-item level, and
 * checks the count against inclusive bounds read from parameters. DoGetCount tests presence by
 * attribute name through the base class's GetAttrByName, so the attribute's value plays no part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Rule;
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Item;

namespace TelleRio.Biz.Model.Paper.Rule
{
    using Item = TelleRio.Biz.Model.Item;
    /// <summary>
    /// ‘包含特点属性‘的问题数
    /// </summary>
    public class SRQuestCountWithAttrFormula : SRFormula
    {
        /// <summary>
        /// Returns 1 when an attribute with attr's name exists in the list and 0 otherwise; an
        /// attribute that is present but has no value still counts.
        /// </summary>
        protected int DoGetCount(AttributeList itemAttributes, SRAttrInfo attr)
        {
            int rtn = 0;
            var itemAttr = GetAttrByName(itemAttributes, attr);
            rtn = itemAttr == null ? 0 : 1;
            return rtn;
        }

        public override string DisplayText
        {
            get
            {
                // Reads the first attribute, so ComputeAttrs must hold at least one.
                return string.Format("包含属性<{0}>的题目数量",
                    ComputeAttrs.ElementAt(0).AttrName);
            }
        }

        public override ISRFormulaValue GetValue(IEnumerable<Item.Item> items)
        {
            // A null or empty ComputeAttrs yields 0 before any item is read.
            if (ComputeAttrs == null || ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }
            // Only the first attribute is tested.
            SRAttrInfo computeAttr = ComputeAttrs.ElementAt(0);
            int count = 0;
            // Any other ApplyRange leaves the count at 0.
            switch (ApplyRange)
            {
                case SRFormulaApplyRange.Item:
                    foreach (Item.Item item in items)
                    {
                        count += DoGetCount(item.Attributes, computeAttr);
                    }
                    break;
                // An item without sub-items is tested on its own attributes. Otherwise only its
                // sub-items are tested, so an item with three sub-items, two of which carry the
                // attribute, adds 2 whatever the item's own attributes hold.
                case SRFormulaApplyRange.SubItem:
                    foreach (Item.Item item in items)
                    {
                        if (item.SubItems.Count == 0)
                        {
                            count += DoGetCount(item.Attributes, computeAttr);
                        }
                        else
                        {
                            foreach (SubItem si in item.SubItems)
                            {
                                count += DoGetCount(si.Attributes, computeAttr);
                            }
                        }
                    }
                    break;
            }
            return new SRNormalFormulaValue(count);
        }

        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            // The count is converted to int and compared with float bounds from parameters[0] and
            // parameters[1], inclusive at both ends.
            int range = Convert.ToInt32(formulaValue.FValue);

            float beginValue = Convert.ToSingle(parameters[0]);
            float endValue = Convert.ToSingle(parameters[1]);

            return (range >= beginValue && range <= endValue);
        }

        #region Constructor
        /// <summary>
        /// Sets this formula's name and leaves ComputeAttrs null, so DisplayText and Serialize
        /// throw until it is set.
        /// </summary>
        public SRQuestCountWithAttrFormula()
            : base(SRFormulaName.Names.BHTDSXDTMSL)
        {
        }

        /// <summary>
        /// 通过属性构造
        /// </summary>
        /// <param name="computeAttr">属性名称</param>
        public SRQuestCountWithAttrFormula(SRAttrInfo computeAttr)
            : base(computeAttr, SRFormulaName.Names.BHTDSXDTMSL)
        {
        }

        /// <summary>
        /// 通过属性集合构造
        /// </summary>
        /// <param name="computeAttrs">属性名称集合</param>
        public SRQuestCountWithAttrFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.BHTDSXDTMSL)
        {
        }

        /// <summary>
        /// 通过属性和应用范围构造
        /// </summary>
        /// <param name="computeAttr">属性名称</param>
        /// <param name="applyRange">应用范围</param>
        public SRQuestCountWithAttrFormula(SRAttrInfo computeAttr, SRFormulaApplyRange applyRange)
            : base(computeAttr, SRFormulaName.Names.BHTDSXDTMSL)
        {
            // This constructor goes straight to the base rather than through this(computeAttr),
            // then replaces the Item default with the given range.
            this.ApplyRange = applyRange;
        }
        #endregion
    }
}
