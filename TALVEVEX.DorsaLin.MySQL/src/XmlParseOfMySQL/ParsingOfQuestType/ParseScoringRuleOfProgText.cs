/*
 * Turns a program-text scoring point element into a MySQLParseParamOfProgText holding begin and
 * end flags, a search sequence number and the answer file name. Unlike the other two MySQL
 * parsers, it derives from ParseScoringRuleOfProgram and sets no PropKey or description.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MySQL.FindParse;
using TALVEVEX.DorsaLin.MySQL.FindParse.ParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Programming.XmlParseOfProg;

namespace TALVEVEX.DorsaLin.MySQL.XmlParseOfMySQL.ParsingOfQuestType
{
    public class ParseScoringRuleOfProgText : ParseScoringRuleOfProgram
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            string beginFlag, endFlag, seqStr, sqlFileName;
            beginFlag = xe.GetAttribute(XmlScoringResource.BeginFlag);
            endFlag = xe.GetAttribute(XmlScoringResource.EndFlag);
            seqStr = xe.GetAttribute(XmlScoringResource.Seq);
            sqlFileName = xe.GetAttribute(XmlScoringResource.SQLFileName);

            MySQLParseParamOfProgText p = new MySQLParseParamOfProgText();
            p.BeginFlag = beginFlag;
            p.EndFlag = endFlag;
            // The Seq attribute text is converted by ScoringConst.SetFindParam rather than by
            // Convert.ToInt32.
            p.SeqOfFind = ScoringConst.SetFindParam(seqStr);
            p.SQLFileName = sqlFileName;

            return p;
        }
    }
}
