/*
 * Builds the parameters of a Word page-format rule from its XML element. The factory picks the
 * parser by ParseType, and only the standard answer is read from the element; no locating
 * attributes are taken.
 */
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    public class ParseScoringOfPagFormatSetting : ParseScoringRuleBase
    {
        /// <summary>
        /// 从题目中解析出比对用的参考信息
        /// </summary>
        /// <param name="xe"></param>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfPageFromatSetting wordParseOfPageFromatSetting =
                ParseTypeFactory.GetParserOfFormatSettingByType(this.ParseType);

            wordParseOfPageFromatSetting.OpvbKey = this.SetStdAnswer(xe);

            return wordParseOfPageFromatSetting;
        }
    }
}
