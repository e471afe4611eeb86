/*
 * Maps an office type code and a rule type name to the parser that reads that kind of scoring rule
 * from XML. GetParserByType branches first on officeType: 4 selects the WPS parsers, 5 the ET ones
 * and 6 the WPP ones. It then compares wepType against fixed names and returns a new instance on
 * every call. Any combination it does not know returns null, so callers have to check the result
 * before using it.
 */
using TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wps;
using TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Et;
using TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wpp;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.AlneFen.QuestXmlParse
{
    /// <summary>
    /// Has no state; its only member is the static factory method.
    /// </summary>
    public class AlneFenXmlSimpleFactory
    {
        /// <summary>
        /// 根据类型创建XML解析对象
        /// </summary>
        public static ParseScoringRuleBase GetParserByType(int officeType, string wepType, int parseType)
        {
            // Each matching branch returns immediately, so only the first name that matches
            // counts.
            if (4 == officeType)
            {
                #region WPS处理对象

                // OrdinalIgnoreCase makes "parafind" and "PARAFIND" match too; a null wepType
                // matches no name and ends in null.
                if ("ParaFind".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WpsParseScoringOfParaFind();
                }
                if ("FormatParaGraph".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WpsParseScoringOfFormatParaGraph();
                }
                if ("TableTest".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WpsParseScoringOfTableTest();
                }
                if ("TableSelectRowCol".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WpsParseScoringOfTableSelectRowCol();
                }
                if ("PageSetup".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WpsParseScoringOfPageSetup();
                }
                if ("FormatColumns".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WpsParseScoringOfFormatColumns();
                }
                if ("FormatPicture".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WpsParseScoringOfFormatPicture();
                }
                #endregion
            }
            else if (5 == officeType)
            {
                #region ET表格规则解析
                // "ParaFind" also appears under type 4, but here it yields the ET parser, so the
                // same name gives different parsers depending on officeType.
                if ("ParaFind".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new EtParseScoringOfParaFind();
                }
                if ("Border".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new EtParseScoringOfBorder();
                }
                if ("Chart".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new EtParseScoringOfChart();
                }
                #endregion
            }
            else if (6 == officeType)
            {
                #region WPP
                // Only these six names are known for type 6; a WPS or ET name such as "Border"
                // passed with 6 falls through to null.
                if ("Transition".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WppParseScoringOfTransition();
                }

                if ("SlideFind".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WppParseScoringOfSlideFind();
                }
                if ("TextEffect".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WppParseSCoringOfTextEffect();
                }
                if ("Body".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WppParseScoringOfBody();
                }
                if ("AnimationSet".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WppParseScoringOfAnimationSet();
                }
                // This matches only "Table" exactly, ignoring case; "TableTest" is handled only
                // under type 4.
                if ("Table".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
                {
                    return new WppParseScoringOfTable();
                }

                #endregion
            }
            // Reached for any officeType other than 4, 5 or 6, or a name not listed for the given
            // type, e.g. (5, "Transition").
            return null;
        }
    }
}
