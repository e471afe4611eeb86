/*
 * Reads a macro rule's find element into an AccessParseParamOfMacro, copying the shared base
 * attributes and the macro name.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfMacro : ParseScoringRuleOfAccessBase
    {
        /// <summary>
        /// 宏的信息
        /// </summary>
        /// <param name="xe"></param>
        /// <returns></returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AccessParseParamOfMacro newePFindParseParam = new AccessParseParamOfMacro();
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so absent
            // values become empty rather than null.
            newePFindParseParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            newePFindParseParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            newePFindParseParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            newePFindParseParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            newePFindParseParam.MacroName = xe.GetAttribute(XmlScoringResource.MacroName);
            // The old name for the rename check comes from the Define1 attribute, not from a
            // dedicated one.
            newePFindParseParam.OldMacroName = xe.GetAttribute(XmlScoringResource.Define1);

            return newePFindParseParam;
        }
    }
}
