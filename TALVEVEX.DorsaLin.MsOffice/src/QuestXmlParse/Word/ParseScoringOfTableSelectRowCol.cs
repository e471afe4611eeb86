/*
 * Builds the parameters of a Word table row/column selection rule from its XML element. The
 * factory picks the parser by ParseType, row, column and table number are converted by
 * SetFindParam, and the columns to compare are kept as raw text.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    public class ParseScoringOfTableSelectRowCol : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfTableSelectRowCol wordParseParam =
                ParseTypeFactory.GetParserOfTableSelectRowColByType(this.ParseType);

            wordParseParam.Row = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
            wordParseParam.Col = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
            // TableNo is kept at 1 or above: a converted value of 0 or below becomes 1, while 3
            // stays 3.
            wordParseParam.TableNo = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNo)) < 1 ? 1 : OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNo));
            wordParseParam.ColsToBeCompared = xe.GetAttribute(XmlScoringResource.ColsToBeCompared);

            wordParseParam.OpvbKey = this.SetStdAnswer(xe);
            return wordParseParam;
        }
    }
}
