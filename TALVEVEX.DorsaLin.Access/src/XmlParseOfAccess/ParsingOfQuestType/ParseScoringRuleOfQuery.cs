/*
 * Reads a query rule's find element into an AccessParseParamOfQry, copying the four shared base
 * attributes and the query name.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfQuery : ParseScoringRuleOfAccessBase
    {
        /// <summary>
        /// 查询的信息
        /// </summary>
        /// <param name="xe"></param>
        /// <returns></returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AccessParseParamOfQry newePFindParseParam = new AccessParseParamOfQry();
            // Absent attributes come back from GetAttribute as empty strings.
            newePFindParseParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            newePFindParseParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            newePFindParseParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            newePFindParseParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            // QueryName is the only query-specific field filled here.
            newePFindParseParam.QueryName = xe.GetAttribute(XmlScoringResource.QueryName);

            return newePFindParseParam;
        }
    }
}
