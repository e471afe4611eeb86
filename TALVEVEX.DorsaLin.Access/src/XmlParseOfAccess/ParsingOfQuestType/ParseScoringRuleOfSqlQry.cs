/*
 * Reads an SQL query rule's find element into an AccessParseParamOfSqlQry, copying the four shared
 * base attributes and two SQL strings.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType
{
    public class ParseScoringRuleOfSqlQry : ParseScoringRuleOfAccessBase
    {
        /// <summary>
        /// Query的一个映射，保持这样可供QueryDef来查询
        /// </summary>
        /// <param name="xe"></param>
        /// <returns></returns>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AccessParseParamOfSqlQry newePFindParseParam = new AccessParseParamOfSqlQry();
            // Missing attributes come back as empty strings from GetAttribute.
            newePFindParseParam.PropKey = xe.GetAttribute(XmlScoringResource.PropKey);
            newePFindParseParam.PropKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            newePFindParseParam.PropKeyParam = xe.GetAttribute(XmlScoringResource.PropKeyParam);
            newePFindParseParam.ReturnDataType = xe.GetAttribute(XmlScoringResource.ReturnDataType);
            // The tested SQL text and the standard answer's SQL text are kept as separate
            // attributes on the find element, apart from the StdAnswer element that the base class
            // reads.
            newePFindParseParam.SQLString = xe.GetAttribute(XmlScoringResource.SQLString);
            newePFindParseParam.StdAnswerSQLString = xe.GetAttribute(XmlScoringResource.StdAnswerSQLString);

            return newePFindParseParam;
        }
    }
}
