/*
 * Fills the Word paragraph-format find parameters (paragraph, count, drop-cap number and search
 * text) from one rule element. It uses the parser ParseTypeFactory picks for the inherited
 * ParseType and attaches the expected answer through SetStdAnswer.
 */
using System;
using System.Linq;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;



namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    public class ParseScoringOfFormatParaGraph : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfFormatParaGraph wordFindParaGraph = ParseTypeFactory.GetParserOfFormatParaGraphByType(base.ParseType);
            wordFindParaGraph.Para = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            wordFindParaGraph.Count = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            wordFindParaGraph.DropCapNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.DropCapNum));
            // FindWordString is copied as it stands; a missing attribute gives an empty string.
            wordFindParaGraph.FindWordString = xe.GetAttribute(XmlScoringResource.FindWordString);
            wordFindParaGraph.OpvbKey = base.SetStdAnswer(xe);

            return wordFindParaGraph;
        }
    }

}
