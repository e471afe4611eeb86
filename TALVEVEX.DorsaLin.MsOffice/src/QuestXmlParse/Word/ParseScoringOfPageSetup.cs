/*
 * Builds the parameters of a Word page-setup rule from its XML element. The factory picks the
 * parser by ParseType, three optional locating attributes are copied over when present, and the
 * standard answer is attached.
 */
using System;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    public class ParseScoringOfPageSetup : ParseScoringRuleBase
    {
        /// <summary>
        /// 从题目中解析出比对用的参考信息
        /// </summary>
        /// <param name="xe"></param>
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfPageSetup wordParseOfPageSetup = ParseTypeFactory.GetParserOfPageSetupByType(ParseType);
            string xmlSection = xe.GetAttribute(XmlScoringResource.SectionsNum);
            // An absent or empty attribute leaves the parser's own SectionsNum; non-numeric text
            // makes Convert.ToInt32 throw a FormatException.
            if (!string.IsNullOrEmpty(xmlSection)) { wordParseOfPageSetup.SectionsNum = Convert.ToInt32(xmlSection); }
            // This check also skips whitespace-only values, while the checks for SectionsNum and
            // HeaderFooterIndex skip only empty ones.
            if (!string.IsNullOrWhiteSpace(xe.GetAttribute(XmlScoringResource.Find_TextFrameNum)))
            {
                wordParseOfPageSetup.Find_TextFrameNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Find_TextFrameNum));
            }
            string xmlHeaderFooterIndex = xe.GetAttribute(XmlScoringResource.HeaderFooterIndex);
            if (!string.IsNullOrEmpty(xmlHeaderFooterIndex)) { wordParseOfPageSetup.HeaderFooterIndex = Convert.ToInt32(xmlHeaderFooterIndex); }
            wordParseOfPageSetup.OpvbKey = SetStdAnswer(xe);
            return wordParseOfPageSetup;
        }
    }
}
