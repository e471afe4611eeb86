/*
 * Contracts for statistic rules built from a formula and a value range. An ISRFormula computes an
 * ISRFormulaValue over a set of items, and an ISRValueRange decides whether that value falls
 * inside it. The range check goes through ISRValueRangeCompute, which ISRFormula itself
 * implements, so a formula can be set as a range's ValueRangeCompute. Formulas and ranges both
 * convert to and from strings through IStatisRuleSerialization.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public interface ISRFormula : IStatisRuleSerialization, ISRValueRangeCompute
    {
        SRFormulaName FormulaName { get; set; }
        SRFormulaApplyRange ApplyRange { get; set; }
        String ApplyRangeDisplayText { get; }

        List<Int32> ApplySectionSeq { get; set; }

        Boolean IsApplyPaper { get; set; }

        IEnumerable<SRAttrInfo> ComputeAttrs { get; set; }

        String ComputeAttrsText { get; }
        String ComputeAttrsValue { get; }

        String ComputeAttrsSet { get; set; }

        String DisplayText { get; }
        String GetApplySeqDisplayText();

        ISRFormulaValue GetValue(IEnumerable<TelleRio.Biz.Model.Item.Item> items);

        event FormulaComputedHandler EventFormulaComputed;
    }

    public interface ISRFormulaValue
    {
        Object FValue { get; set; }
        String GetDisplayText();
    }

    public interface ISRValueRange : IStatisRuleSerialization
    {
        SRValueRangeName ValueRangeName { get; set; }
        ISRValueRangeCompute ValueRangeCompute { get; set; }

        Object[] GetValues();

        String DisplayText { get; }

        Boolean InRange(ISRFormulaValue formulaValue);
    }

    public interface ISRValueRangeCompute
    {
        Boolean InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, Object[] parameters);
    }
}
