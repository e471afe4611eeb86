/*
 * Fills the Word document-level find parameters from one rule element. ParseTypeFactory chooses
 * the parser for the inherited ParseType, and SetStdAnswer attaches the expected answer last.
 */
using System;
using System.Linq;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word
{
    public class ParseScoringOfDocument : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractWordParseParamOfDocument wordDocument = ParseTypeFactory.GetParserOfDocumentByType(base.ParseType);
            string pageIndex = xe.GetAttribute(XmlScoringResource.PageIndex);
            // PageIndex and SectionsNum are set only when their attribute has text; otherwise the
            // parser keeps the value it already holds.
            if (!string.IsNullOrEmpty(pageIndex))
            {
                wordDocument.PageIndex = OfficeParseUtils.SetFindParam(pageIndex);
            }
            wordDocument.Find = xe.GetAttribute(XmlScoringResource.Find);
            wordDocument.Para = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Para));
            // The paragraph span comes from the Row and Col attributes: Row feeds BeginPara and
            // Col feeds EndPara.
            wordDocument.BeginPara = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
            wordDocument.EndPara = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
            wordDocument.Count = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Count));
            wordDocument.ExtendDefine = xe.GetAttribute(XmlScoringResource.ExtendDefine);
            wordDocument.Find_Result = xe.GetAttribute(XmlScoringResource.Find_Result);
            string sectionsNum = xe.GetAttribute(XmlScoringResource.SectionsNum);
            if (!string.IsNullOrEmpty(sectionsNum))
            {
                // Text that is not a whole number makes Convert.ToInt32 throw here.
                wordDocument.SectionsNum = Convert.ToInt32(sectionsNum);
            }
            wordDocument.OpvbKey = base.SetStdAnswer(xe);

            return wordDocument;
        }
    }
}
