/*
 * Reads one blank-filling scoring point from an XML element into a MySQLParseParamOfBlankFilling.
 * It copies the key, description, file name and regex as attribute text, and converts the
 * zero-based row and column to integers.
 */
using System;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MySQL.FindParse;
using TALVEVEX.DorsaLin.MySQL.FindParse.ParseParam;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MySQL.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.MySQL.XmlParseOfMySQL.ParsingOfQuestType
{
    public class ParseScoringRuleOfBlankFilling : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            string propKey, propKeyDesc, sqlFileName, row, col, regexStr;
            propKey = xe.GetAttribute(XmlScoringResource.PropKey);
            propKeyDesc = xe.GetAttribute(XmlScoringResource.PropKeyDesc);
            sqlFileName = xe.GetAttribute(XmlScoringResource.SQLFileName);
            row = xe.GetAttribute(XmlScoringResource.Row);         
            col = xe.GetAttribute(XmlScoringResource.Col);
            regexStr = xe.GetAttribute(XmlScoringResource.RegexStr);

            MySQLParseParamOfBlankFilling p = new MySQLParseParamOfBlankFilling();
            p.PropKey = propKey;
            p.PropKeyDesc = propKeyDesc;
            p.SQLFileName = sqlFileName;
            // An absent attribute yields an empty string, so Row and Col keep their default 0 when
            // left out. Non-numeric text such as "2a" makes Convert.ToInt32 throw a
            // FormatException, which this method does not catch.
            if (!string.IsNullOrWhiteSpace(row))
                p.Row = Convert.ToInt32(row);
            if (!string.IsNullOrWhiteSpace(col))
                p.Col = Convert.ToInt32(col);
            p.RegexStr = regexStr;

            return p;
        }
    }
}
