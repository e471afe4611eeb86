/*
 * Defines rule formulas that gather an attribute's values from question items and test the result
 * against a range. Each GetValue reads only the first compute attribute and walks the items either
 * at top level or, in sub-item mode, through childless items and the direct children of the
 * others, then wraps what it found in a formula value. InRange then checks that value against
 * caller-supplied parameters. The date, text and generic-value formulas collect distinct values
 * into list results, and the score-factor formula averages a numeric attribute. The last formula
 * returns a placeholder value, passes any input, and writes and reads its own XML of name and
 * apply range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Indicator;
using System.Xml;
using System.Text;
using TelleRio.Biz.Model.Attribute;

namespace TelleRio.Biz.Model.Paper.Rule
{
    using Item = TelleRio.Biz.Model.Item;
    /// <summary>
    /// Collects the distinct date values of one attribute and passes only when every collected date
    /// falls inside an inclusive date window.
    /// </summary>
    public class SRDTValuesFormula : SRFormula
    {
        /// <summary>
        /// Appends each date element of the attribute to the shared list passed by ref, skipping
        /// ones already present, so the list keeps first-seen order across all items. Items lacking
        /// the attribute or its value add nothing.
        /// </summary>
        protected void DoGetDatetimeValues(ref List<DateTime> list, AttributeList itemAttributes, SRAttrInfo attr)
        {
            var attribute = this.GetAttrByName(itemAttributes, attr);
            if (attribute == null || !attribute.HasValue) return;

            foreach (var element in attribute.ObtainValue().GetValueElements())
            {
                // Convert.ToDateTime throws if an element is neither a date nor a parsable date
                // string, which aborts the whole GetValue.
                var dtValue = Convert.ToDateTime(element.GetValue());
                // Equality is exact DateTime comparison, so two dates differing only in time of
                // day are both kept.
                if (!list.Contains(dtValue)) list.Add(dtValue);
            }
        }

        public override ISRFormulaValue GetValue(IEnumerable<Item.Item> items)
        {
            // With no compute attribute the result is a scalar zero, not a date list.
            if (ComputeAttrs == null || ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }
            else
            {
                var attr = ComputeAttrs.ElementAt(0);
                var dts = new List<DateTime>();
                Item.Item item;
                // An ApplyRange outside these two cases matches no branch and yields an empty
                // list.
                switch (ApplyRange)
                {
                    case SRFormulaApplyRange.Item: //"以题目为单位（父题节点，一道完整的题或者没有子节点的选项）"
                        foreach (var i in items)
                        {
                            item = i;
                            this.DoGetDatetimeValues(ref dts, item.Attributes, attr);
                        }
                        break;
                    case SRFormulaApplyRange.SubItem: //"以子节点为单位（大题时栏子元素）"
                        foreach (var i in items)
                        {
                            item = i;
                            // A childless item is read directly; for a parent, only its immediate
                            // children are read, and the parent's own attributes are skipped.
                            if (item.SubItems.Count == 0)
                            {
                                this.DoGetDatetimeValues(ref dts, item.Attributes, attr);
                            }
                            else
                            {
                                foreach (var subItem in item.SubItems)
                                {
                                    this.DoGetDatetimeValues(ref dts, subItem.Attributes, attr);
                                }
                            }
                        }
                        break;
                }

                return new SRListFormulaValue<DateTime>(dts);
            }
        }

        /// <summary>
        /// Formats the first compute attribute's name together with the formula's display name, so
        /// it needs at least one compute attribute.
        /// </summary>
        public override string DisplayText
        {
            get
            {
                return string.Format("属性<{0}>的{1}", ComputeAttrs.ElementAt(0).AttrName, FormulaName.DispalyName);
            }
        }

        /// <summary>
        /// Expects parameters[0] as the lower and parameters[1] as the upper bound, both inclusive.
        /// Example: values 3 May and 9 May against 1 May to 5 May fail on 9 May.
        /// </summary>
        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            var values = (IEnumerable<DateTime>)formulaValue.FValue;
            // An empty collection counts as out of range, so an item set with no dates never
            // passes.
            if (values.Count() == 0) return false;
            var minDate = Convert.ToDateTime(parameters[0]);
            var maxDate = Convert.ToDateTime(parameters[1]);

            foreach (var dt in values)
            {
                if (dt >= minDate && dt <= maxDate)
                    continue;
                else
                    return false;
            }

            return true;
        }

        public SRDTValuesFormula() : base(SRFormulaName.Names.SYSJZ) { }

        public SRDTValuesFormula(SRAttrInfo computeAttr)
            : base(computeAttr, SRFormulaName.Names.SYSJZ)
        {
        }

        public SRDTValuesFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.SYSJZ)
        {
        }
    }

    /// <summary>
    /// Collects the distinct string forms of one attribute's values and passes when each requested
    /// fragment occurs inside some collected string.
    /// </summary>
    public class SRTextValuesFormula : SRFormula
    {
        protected void DoGetStrValues(ref List<string> list, AttributeList itemAttributes, SRAttrInfo attr)
        {
            var attribute = this.GetAttrByName(itemAttributes, attr);
            if (attribute == null || !attribute.HasValue) return;

            foreach (var element in attribute.ObtainValue().GetValueElements())
            {
                // Deduplication compares the ToString form, so values of different types with the
                // same text collapse into one entry.
                if (!list.Contains(element.GetValue().ToString())) list.Add(element.GetValue().ToString());
            }
        }

        public override ISRFormulaValue GetValue(IEnumerable<Item.Item> items)
        {
            if (ComputeAttrs == null || ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }
            else
            {
                var attr = ComputeAttrs.ElementAt(0);
                var dts = new List<string>();
                Item.Item item;
                switch (ApplyRange)
                {
                    case SRFormulaApplyRange.Item: //"以题目为单位（父题节点，一道完整的题或者没有子节点的选项）"
                        foreach (var i in items)
                        {
                            item = i;
                            this.DoGetStrValues(ref dts, item.Attributes, attr);
                        }
                        break;
                    case SRFormulaApplyRange.SubItem: //"以子节点为单位（大题时栏子元素）"
                        foreach (var i in items)
                        {
                            item = i;
                            if (item.SubItems.Count == 0)
                            {
                                this.DoGetStrValues(ref dts, item.Attributes, attr);
                            }
                            else
                            {
                                foreach (var subItem in item.SubItems)
                                {
                                    this.DoGetStrValues(ref dts, subItem.Attributes, attr);
                                }
                            }
                        }
                        break;
                }

                return new SRListFormulaValue<string>(dts);
            }
        }

        public override string DisplayText
        {
            get
            {
                return string.Format("属性<{0}>的{1}", ComputeAttrs.ElementAt(0).AttrName, FormulaName.DispalyName);
            }
        }

        /// <summary>
        /// For every fragment in parameters[0], scans the collected strings for one containing it.
        /// Example: values "red car" and "blue" with fragments "car" and "blu" pass, while adding
        /// "green" fails.
        /// </summary>
        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            var values = (IEnumerable<string>)formulaValue.FValue;
            // parameters[0] must itself be a string sequence. If it is empty the loop never runs
            // and the result is true, even when no values were collected.
            var paraValues = (IEnumerable<string>)parameters[0];
            bool fine;
            foreach (var str in paraValues)
            {
                fine = false;
                foreach (var fStr in values)
                {
                    // Null or empty collected strings cannot satisfy any fragment and are passed
                    // over.
                    if (string.IsNullOrEmpty(fStr)) continue;
                    else
                        if (fStr.IndexOf(str) >= 0)
                        {
                            fine = true;
                            break;
                        }
                }
                // One unmatched fragment is enough to fail the whole check.
                if (!fine) return false;
            }
            return true;
        }

        public SRTextValuesFormula() : base(SRFormulaName.Names.SYWBZ) { }

        public SRTextValuesFormula(SRAttrInfo computeAttr)
            : base(computeAttr, SRFormulaName.Names.SYWBZ)
        {
        }

        public SRTextValuesFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.SYWBZ)
        {
        }
    }

    /// <summary>
    /// Collects distinct raw attribute values, then chooses a text, date or numeric test from the
    /// kind of value range it is given.
    /// </summary>
    public class SRPropValRangeFormula : SRFormula
    {
        protected void DoGetValues(ref List<object> list, AttributeList itemAttributes, SRAttrInfo attr)
        {
            var attribute = this.GetAttrByName(itemAttributes, attr);
            if (attribute == null || !attribute.HasValue) return;

            foreach (object element in attribute.ObtainValue().GetValueElements())
            {
                // Contains uses Equals, so boxed numbers or dates with equal values are kept once,
                // while a number and its string form stay separate.
                if (!list.Contains(element)) list.Add(element);
            }
        }

        public override ISRFormulaValue GetValue(IEnumerable<Item.Item> items)
        {
            if (ComputeAttrs == null || ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }
            else
            {
                var attr = ComputeAttrs.ElementAt(0);
                var dts = new List<object>();
                Item.Item item;
                switch (ApplyRange)
                {
                    case SRFormulaApplyRange.Item: //"以题目为单位（父题节点，一道完整的题或者没有子节点的选项）"
                        foreach (var i in items)
                        {
                            item = i;
                            this.DoGetValues(ref dts, item.Attributes, attr);
                        }
                        break;
                    case SRFormulaApplyRange.SubItem: //"以子节点为单位（大题时栏子元素）"
                        foreach (var i in items)
                        {
                            item = i;
                            if (item.SubItems.Count == 0)
                            {
                                this.DoGetValues(ref dts, item.Attributes, attr);
                            }
                            else
                            {
                                foreach (var subItem in item.SubItems)
                                {
                                    this.DoGetValues(ref dts, subItem.Attributes, attr);
                                }
                            }
                        }
                        break;
                }

                return new SRListFormulaValue<object>(dts);
            }
        }

        public override string DisplayText
        {
            get
            {
                return string.Format("属性<{0}>的{1}", ComputeAttrs.ElementAt(0).AttrName, FormulaName.DispalyName);
            }
        }

        /// <summary>
        /// An empty value list fails before the range kind is looked at.
        /// </summary>
        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            var values = (IEnumerable<object>)formulaValue.FValue;
            if (values.Count() == 0) return false;

            // Dispatches on the range's name. Any other range kind falls through to false.
            switch (valueRange.ValueRangeName.Name)
            {
                case SRValueRangeName.Names.Text:
                    return this.ContainInRange(formulaValue, parameters);
                case SRValueRangeName.Names.DateTime:
                    return this.DatetimeInRange(formulaValue, parameters);
                case SRValueRangeName.Names.Number:
                    return this.NumericInRange(formulaValue, parameters);
            }
            return false;
        }

        /// <summary>
        /// Converts every value and both bounds to decimal and fails on the first value outside the
        /// inclusive interval. A value that cannot convert throws instead of failing.
        /// </summary>
        protected bool NumericInRange(ISRFormulaValue formulaValue, object[] parameters)
        {
            var values = (IEnumerable<object>)formulaValue.FValue;
            var minVal = Convert.ToDecimal(parameters[0]);
            var maxVal = Convert.ToDecimal(parameters[1]);
            decimal dtRes;
            foreach (var dt in values)
            {
                dtRes = Convert.ToDecimal(dt);
                if (dtRes < minVal || dtRes > maxVal)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Same inclusive check as the numeric test, but using DateTime conversion for each value
        /// and both bounds.
        /// </summary>
        protected bool DatetimeInRange(ISRFormulaValue formulaValue, object[] parameters)
        {
            var values = (IEnumerable<object>)formulaValue.FValue;
            var minDate = Convert.ToDateTime(parameters[0]);
            var maxDate = Convert.ToDateTime(parameters[1]);
            DateTime dtRes;
            foreach (var dt in values)
            {
                dtRes = Convert.ToDateTime(dt);
                if (dtRes < minDate || dtRes > maxDate)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Turns both collected values and parameters into strings, then requires each parameter
        /// string to occur in some non-empty collected string.
        /// </summary>
        protected bool ContainInRange(ISRFormulaValue formulaValue, object[] parameters)
        {
            var fromValues = new List<object>((IEnumerable<object>)formulaValue.FValue)
                .ConvertAll<string>(item => Convert.ToString(item));
            // Unlike the text formula, the whole parameters array is the list of fragments here,
            // rather than a sequence stored in its first slot.
            var paraValues = new List<object>(parameters as IEnumerable<object>)
                .ConvertAll<string>(item => Convert.ToString(item));
            bool fine;
            foreach (var str in paraValues)
            {
                fine = false;
                foreach (var fStr in fromValues)
                {
                    if (string.IsNullOrEmpty(fStr)) continue;
                    else
                        if (fStr.IndexOf(str) >= 0)
                        {
                            fine = true;
                            break;
                        }
                }
                if (!fine) return false;
            }
            return true;
        }

        public SRPropValRangeFormula() : base(SRFormulaName.Names.SXZFW) { }

        public SRPropValRangeFormula(SRAttrInfo computeAttr)
            : base(computeAttr, SRFormulaName.Names.SXZFW)
        {
        }

        public SRPropValRangeFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.SXZFW)
        {
        }
    }

    /// <summary>
    /// Averages a numeric attribute over the counted items, with items lacking the attribute
    /// counting as zero.
    /// </summary>
    public class SRScoreFactorFormula : SRFormula
    {
        /// <summary>
        /// Returns the weight given to every item. At 1 it makes refScore a plain sum and
        /// totalScore an item count.
        /// </summary>
        protected float DoGetScore()
        {
            return 1f;
        }
        /// <summary>
        /// Parses the attribute's display text as a float and returns 0 when the attribute or its
        /// value is missing. Non-numeric text throws a FormatException.
        /// </summary>
        protected float DoGetAttrValue(AttributeList itemAttributes, SRAttrInfo attr)
        {
            var notePickup = 0f;
            var attribute = this.GetAttrByName(itemAttributes, attr);
            if (attribute == null || !attribute.HasValue) return notePickup;

            notePickup = Convert.ToSingle(attribute.DisplayText);
            return notePickup;
        }

        public override ISRFormulaValue GetValue(IEnumerable<Item.Item> items)
        {
            if (ComputeAttrs == null || ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }
            else
            {
                var attr = ComputeAttrs.ElementAt(0);
                var refScore = 0f;
                var totalScore = 0f;
                Item.Item item;
                switch (ApplyRange)
                {
                    case SRFormulaApplyRange.Item: //"以题目为单位（父题节点，一道完整的题或者没有子节点的选项）"
                        foreach (var i in items)
                        {
                            item = i;
                            refScore += this.DoGetScore() * this.DoGetAttrValue(item.Attributes, attr);
                            // Every visited item raises the denominator, even when its attribute
                            // was absent and added nothing to refScore.
                            totalScore += this.DoGetScore();
                        }
                        break;
                    case SRFormulaApplyRange.SubItem: //"以子节点为单位（大题时栏子元素）"
                        foreach (var i in items)
                        {
                            item = i;
                            if (item.SubItems.Count == 0)
                            {
                                refScore += this.DoGetScore() * this.DoGetAttrValue(item.Attributes, attr);
                                totalScore += this.DoGetScore();
                            }
                            else
                            {
                                foreach (var subItem in item.SubItems)
                                {
                                    refScore += this.DoGetScore() * this.DoGetAttrValue(subItem.Attributes, attr);
                                    totalScore += this.DoGetScore();
                                }
                            }
                        }
                        break;
                }

                // A zero sum short-circuits to 0. This also covers an empty item set, where
                // totalScore would be zero too.
                if (refScore == 0f)
                {
                    return new SRNormalFormulaValue(0f);
                }
                else
                {
                    // Example: three items with values 2, absent and 4 give refScore 6 and
                    // totalScore 3, so factor is 2.
                    var factor = refScore / totalScore;
                    return new SRNormalFormulaValue(factor);
                }
            }
        }

        /// <summary>
        /// Compares the averaged factor with inclusive float bounds taken from parameters[0] and
        /// parameters[1].
        /// </summary>
        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            var factor = Convert.ToSingle(formulaValue.FValue);
            var minVal = Convert.ToSingle(parameters[0]);
            var maxVal = Convert.ToSingle(parameters[1]);
            return factor >= minVal && factor <= maxVal;
        }

        public SRScoreFactorFormula() : base(SRFormulaName.Names.TFJQPJZ) { }

        /// <summary>
        /// Wraps the single attribute in an array and uses the collection constructor, unlike the
        /// sibling classes, which use the single-attribute base constructor.
        /// </summary>
        public SRScoreFactorFormula(SRAttrInfo computeAttr)
            : base(new SRAttrInfo[] { computeAttr }, SRFormulaName.Names.TFJQPJZ)
        {
        }

        public SRScoreFactorFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.TFJQPJZ)
        {
        }

        /// <summary>
        /// Sets ApplyRange after the base constructor runs, overriding whatever default the base
        /// assigns.
        /// </summary>
        public SRScoreFactorFormula(SRAttrInfo computeAttr, SRFormulaApplyRange applyRange)
            : this(computeAttr)
        {
            ApplyRange = applyRange;
        }
    }

    /// <summary>
    /// Formula with no computed value: GetValue returns a fresh placeholder object, InRange returns
    /// true, and it serializes only its name and apply range.
    /// </summary>
    public class SRDxxmbFormula : SRFormula
    {
        /// <summary>
        /// In item mode it returns every item. In sub-item mode it keeps only items with no
        /// children and drops parents without descending into them.
        /// </summary>
        protected List<Item.Item> GetStandardQuests(IEnumerable<Item.Item> items)
        {
            var result = new List<Item.Item>();
            switch (ApplyRange)
            {
                case SRFormulaApplyRange.Item:
                    result.AddRange(items);
                    break;
                case SRFormulaApplyRange.SubItem:
                    foreach(var item in items)
                    {
                        if (item.SubItems.Count > 0) continue;
                        result.Add(item);
                    }
                    break;
            }
            return result;
        }

        public override ISRFormulaValue GetValue(IEnumerable<Item.Item> items)
        {
            return new SRNormalFormulaValue(new object());
        }


        public override string DisplayText
        {
            get
            {
                return FormulaName.DispalyName;
            }
        }

        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            return true;
        }

        /// <summary>
        /// Writes the formula name and apply range as their integer enum values inside an
        /// SRDxxmbFormula root element, one tag per line.
        /// </summary>
        public override string Serialize()
        {
            var builder = new StringBuilder();
            builder.AppendLine("<SRDxxmbFormula>");
            builder.AppendLine(string.Format("<Name>{0}</Name>", (int)FormulaName.Name));
            builder.AppendLine(string.Format("<ApplyRange>{0}</ApplyRange>", (int)ApplyRange));
            builder.AppendLine("</SRDxxmbFormula>");
            return builder.ToString();
        }

        /// <summary>
        /// Reads back the layout Serialize writes. A missing root, Name or ApplyRange node makes
        /// SelectSingleNode return null, and the following member access throws.
        /// </summary>
        public override void Deserialize(string text)
        {
            var xDoc = new XmlDocument();
            xDoc.LoadXml(text);
            var rootNode = xDoc.SelectSingleNode("SRDxxmbFormula");
            // Assigns the underlying fields directly, rebuilding the name object from its integer
            // code through the SRFormulaName lookup.
            this.formulaName = SRFormulaName.GetSRFormulaName((SRFormulaName.Names)(Convert.ToInt32(rootNode.SelectSingleNode("Name").InnerText)));
            this.applyRange = (SRFormulaApplyRange)Convert.ToInt32(rootNode.SelectSingleNode("ApplyRange").InnerText);
        }

        public SRDxxmbFormula() : base(SRFormulaName.Names.DXXMB) { }
    }
}
