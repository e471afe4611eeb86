/*
 * Maps the mark-rule model types onto XML entity types. FromMarkRule chooses the entity class from
 * the model's runtime type, and ToMarkRule does the reverse. Each hands the work to that
 * subclass's own converter. The XmlInclude attributes let XmlSerializer write and read the three
 * subclasses through the base type. Supporting another rule therefore needs an include, a branch
 * in each method and a converter pair.
 */
using System;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Mark.Rule;
using TelleRio.Biz.Model.Mark.Rule.Extends;

namespace TelleRio.Biz.Profile.Entity.Mark.Rule
{
    [XmlType(TypeName = "MarkRule")]
    [XmlInclude(typeof(PFSimpleMarkCoefficientRule))]
    [XmlInclude(typeof(PFGapMatchMarkCoefficientRule))]
    [XmlInclude(typeof(PFUnionMarkCoefficientRule))]
    public abstract class PFMarkRuleBase
    {
        public static PFMarkRuleBase FromMarkRule(MarkRuleBase markRule)
        {
            // Branches use "is", so the first check that matches wins. An object of a type derived
            // from one of these rule types is converted as that type.
            if (markRule is SimpleMarkCoefficientRule)
            {
                return PFSimpleMarkCoefficientRule.FromSimpleMarkCoefficientRule(markRule as SimpleMarkCoefficientRule);
            }
            if (markRule is GapMatchMarkCoefficientRule)
            {
                return PFGapMatchMarkCoefficientRule.FromGapMatchMarkCoefficientRule(markRule as GapMatchMarkCoefficientRule);
            }
            if (markRule is UnionMarkCoefficientRule)
            {
                return PFUnionMarkCoefficientRule.FromUnionMarkCoefficientRule(markRule as UnionMarkCoefficientRule);
            }
            // 不支持的类型
            throw new ArgumentException();
        }

        public static MarkRuleBase ToMarkRule(PFMarkRuleBase pfMarkRule)
        {
            if (pfMarkRule is PFSimpleMarkCoefficientRule)
            {
                return PFSimpleMarkCoefficientRule.ToSimpleMarkCoefficientRule(pfMarkRule as PFSimpleMarkCoefficientRule);
            }
            if (pfMarkRule is PFGapMatchMarkCoefficientRule)
            {
                return PFGapMatchMarkCoefficientRule.ToGapMatchMarkCoefficientRule(pfMarkRule as PFGapMatchMarkCoefficientRule);
            }
            if (pfMarkRule is PFUnionMarkCoefficientRule)
            {
                return PFUnionMarkCoefficientRule.ToUnionMarkCoefficientRule(pfMarkRule as PFUnionMarkCoefficientRule);
            }
            // 不支持的类型
            throw new ArgumentException();
        }
    }

    /// <summary>
    /// 评分系数规则的档案基类；各规则自带其 Feedback 元素
    /// </summary>
    [XmlType(TypeName = "MarkCoefficientRule")]
    public abstract class PFMarkCoefficientRuleBase : PFMarkRuleBase
    {
    }
}
