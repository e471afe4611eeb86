/*
 * Builds a MySQLParseParamOfQueryRecord from one query-record scoring point element by copying
 * five attributes unchanged. Nothing is checked here: whether the SQL text or the SQL file is used
 * is decided later by PropKey when the answer is read.
 */
using System.Xml;
using TALVEVEX.DorsaLin.MySQL.FindParse;
using TALVEVEX.DorsaLin.MySQL.FindParse.ParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MySQL.XmlParseOfMySQL.ParsingOfQuestType
{
    public class ParseScoringRuleOfQueryRecord : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // Missing attributes come back as empty strings, never null.
            string propKey, propKeyDesc, sqlString, sqlFileName, resultColumnsName;
            propKey = xe.GetAttribute(XmlScoringResource.PropKey);
            propKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            sqlString = xe.GetAttribute(XmlScoringResource.SQLString);
            sqlFileName = xe.GetAttribute(XmlScoringResource.SQLFileName);
            resultColumnsName = xe.GetAttribute(XmlScoringResource.ResultColumnsName);

            MySQLParseParamOfQueryRecord p = new MySQLParseParamOfQueryRecord();
            p.PropKey = propKey;
            p.PropKeyDesc = propKeyDesc;
            p.SQLString = sqlString;
            p.SQLFileName = sqlFileName;
            p.ResultColumnsName = resultColumnsName;

            return p;
        }
    }
}
