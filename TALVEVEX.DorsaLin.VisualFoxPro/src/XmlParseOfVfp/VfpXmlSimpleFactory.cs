/*
 * Maps a Visual FoxPro question type name to a new parser instance. The returned
 * ParseScoringRuleBase then builds the scoring rules for that type.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp.ParsingOfQuestType;

namespace TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp
{
    /// <summary>
    ///  Vfp的解析评分规则的简单工厂
    /// </summary>
    public class VfpXmlSimpleFactory
    {
        /// <summary>
        /// Names compare ignoring case, so formprogram also selects the form-program parser. Each
        /// call returns a fresh instance, and an unknown, empty or null name returns null.
        /// </summary>
        public static ParseScoringRuleBase GetParserByType(string wepType)
        {
            if ("Form".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                return new ParseScoringRuleOfVfpForm();
            
            if ("FormProgram".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                return new ParseScoringRuleOfVfpFormProgram();
            
            if ("DataRecord".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                return new ParseScoringRuleOfVfpRecord();
            
            if ("Data".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                return new ParseScoringRuleOfVfpData();
            
            // Data and DataTblView are separate names. Matching is exact apart from case, so
            // neither one captures the other.
            if ("DataTblView".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                return new ParseScoringRuleOfVfpDataTblView();
            
            if ("Menu".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                return new ParseScoringRuleOfVfpMenu();

            if ("Report".Equals(wepType, StringComparison.OrdinalIgnoreCase))
                return new ParseScoringRuleOfVfpReport();

            return null;
        }
    }
}
