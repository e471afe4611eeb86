/*
 * Maps a question-type name from the scoring XML to the parser that reads its scoring points,
 * comparing it with the MySQLConst names without regard to case.
 */
using System;

using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MySQL.XmlParseOfMySQL.ParsingOfQuestType;
using TALVEVEX.DorsaLin.MySQL.MySQLCommon;

namespace TALVEVEX.DorsaLin.MySQL.XmlParseOfMySQL
{
    public class MySQLXmlSimpleFactory
    {
        /// <summary>
        /// 根据题型名称获得相应的解析器
        /// </summary>
        /// <param name="wepType"></param>
        /// <returns></returns>
        public static ParseScoringRuleBase GetParserByType(string wepType)
        {
            // A new parser is built on every call, and an unknown or null type name returns null,
            // so callers must check the result before parsing. For example, "queryrecord" selects
            // the QueryRecord parser.
            if (MySQLConst.QueryRecord.Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfQueryRecord();
            }
            else if (MySQLConst.BlankFilling.Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfBlankFilling();
            }
            else if (MySQLConst.ProgText.Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfProgText();
            }
            else
                return null;
        }
    }
}
