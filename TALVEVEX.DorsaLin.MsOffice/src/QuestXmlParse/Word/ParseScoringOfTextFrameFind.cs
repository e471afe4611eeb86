/*
 * Reads a Word text-frame scoring rule from XML into a find-parameter object whose concrete type
 * the factory picks from ParseType. Each numeric attribute is converted with
 * OfficeParseUtils.SetFindParam, while Find and RelativeObj are copied as plain strings.
 */
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    /// <summary>
    /// 在word题目Xml文件中解析Word文档的文本框
    /// </summary>
    public class ParseScoringOfTextFrameFind : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfTextFrameFind afp = ParseTypeFactory.GetParserOfTextFrameFindByType(ParseType);
            // The text-frame number is set only when the attribute holds non-whitespace text.
            // Otherwise the object keeps whatever value its own type gives it.
            if (!string.IsNullOrWhiteSpace(xe.GetAttribute(XmlScoringResource.Find_TextFrameNum)))
            {
                afp.Find_TextFrameNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Find_TextFrameNum));
            }
            afp.Find = xe.GetAttribute(XmlScoringResource.Find);
            // Unlike the text-frame number, Count, Para and DropCapNum are converted whether or
            // not their attributes are present.
            afp.Count = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            afp.OpvbKey = SetStdAnswer(xe);
            afp.Para = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            afp.DropCapNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.DropCapNum));
            afp.RelativeObj = xe.GetAttribute(XmlScoringResource.RelativeObj);
            return afp;
        }
    }
}
