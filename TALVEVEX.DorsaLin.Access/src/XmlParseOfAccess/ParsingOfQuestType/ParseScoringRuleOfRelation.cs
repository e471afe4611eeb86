/*
 * Reads a relation rule's find element into an AccessParseParamOfRelation: the four shared base
 * attributes plus the two table names and an attribute definition.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfRelation : ParseScoringRuleOfAccessBase
    {
        /// <summary>
        /// 关系的信息
        /// </summary>
        /// <param name="xe"></param>
        /// <returns></returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AccessParseParamOfRelation newePFindParseParam = new AccessParseParamOfRelation();
            newePFindParseParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            newePFindParseParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            newePFindParseParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            newePFindParseParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            // End table is read before start table. Order doesn't matter, since each is a separate
            // attribute, and a missing one becomes an empty string.
            newePFindParseParam.EndTableName = xe.GetAttribute(XmlScoringResource.EndTableName);
            newePFindParseParam.StartTableName = xe.GetAttribute(XmlScoringResource.StartTableName);
            // AttributeDefine is copied as raw text; its meaning is left to the parameter class.
            newePFindParseParam.AttributeDefine = xe.GetAttribute(XmlScoringResource.AttributeDefine);
            return newePFindParseParam;
        }
    }
}
