/*
 * Computes the average of one item attribute over a set of questions by combining two other
 * formulas: a sum formula gives the attribute total and a question-count formula gives the
 * divisor. Both are built with this formula's ApplyRange, so they measure at the same level.
 * InRange then checks the average against inclusive bounds passed in parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelleRio.Biz.Model.Paper.Rule;

namespace TelleRio.Biz.Model.Paper.Rule
{
    /// <summary>
    /// 平均值
    /// </summary>
    public class SRAvgFormula : SRFormula
    {
        /// <summary>
        /// 获取值
        /// </summary>
        /// <returns></returns>
        public override ISRFormulaValue GetValue(IEnumerable<TelleRio.Biz.Model.Item.Item> items)
        {
            if (ComputeAttrs == null || ComputeAttrs.Count() == 0)
            {
                return new SRNormalFormulaValue(0);
            }
            // Only the first attribute is averaged; any further attributes are ignored. Questions
            // lacking the attribute add 0 to the sum but still count, so values 4 and 6 plus one
            // question without the attribute give 10 / 3.
            var attr = ComputeAttrs.ElementAt(0);
            SRSumFormula sumFormula = new SRSumFormula(attr, this.ApplyRange);

            float sum = Convert.ToSingle(sumFormula.GetValue(items).FValue);

            SRQuestCountFormula qcFormula = new SRQuestCountFormula(this.ApplyRange);

            int qc = Convert.ToInt32(qcFormula.GetValue(items).FValue);
            float value = 0;
            // With no questions the count is 0, and the average stays 0 instead of dividing by
            // zero.
            if (qc != 0)
            {
                value = Convert.ToSingle(sum) / Convert.ToSingle(qc);
            }
            return new SRNormalFormulaValue(value);
        }

        public override bool InRange(ISRFormulaValue formulaValue, ISRValueRange valueRange, object[] parameters)
        {
            float range = Convert.ToSingle(formulaValue.FValue);

            // Bounds come from parameters[0] and parameters[1] and are inclusive at both ends, so
            // an average of exactly 3 is in range for bounds 3 and 5.
            float beginValue = Convert.ToSingle(parameters[0]);
            float endValue = Convert.ToSingle(parameters[1]);

            return (range >= beginValue && range <= endValue);
        }

        #region Constructor
        public SRAvgFormula()
            : base(SRFormulaName.Names.PJZ)
        {
        }

        /// <summary>
        /// 通过属性构造
        /// </summary>
        /// <param name="computeAttr"></param>
        public SRAvgFormula(SRAttrInfo computeAttr)
            : base(computeAttr, SRFormulaName.Names.PJZ)
        {
        }

        /// <summary>
        /// 通过属性构造
        /// </summary>
        /// <param name="computeAttrs"></param>
        public SRAvgFormula(IEnumerable<SRAttrInfo> computeAttrs)
            : base(computeAttrs, SRFormulaName.Names.PJZ)
        {
        }

        /// <summary>
        /// 通过属性构造
        /// </summary>
        /// <param name="computeAttr"></param>
        /// <param name="applyRange"></param>
        public SRAvgFormula(SRAttrInfo computeAttr, SRFormulaApplyRange applyRange)
            : this(computeAttr)
        {
            this.ApplyRange = applyRange;
        }
        #endregion
    }
}
