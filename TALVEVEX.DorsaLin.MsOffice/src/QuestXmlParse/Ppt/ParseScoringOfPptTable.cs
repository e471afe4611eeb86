/*
 * Builds the find parameters for a PowerPoint table scoring rule from one XML element: the factory
 * chooses a table parser by ParseType, the slide, table, row, column and cell-type attributes are
 * each converted through OfficeParseUtils.SetFindParam, and the standard answer is attached last.
 */
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using System.Xml;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Ppt
{
    public class ParseScoringOfPptTable : ParseScoringRuleBase
    {
        protected override TALVEVEX.DorsaLin.DorsaLinRule.IFindParseParam ParseFindParam(XmlElement xe)
        {
            FindParse.PowerPoint.PptParseParam.AbstractPptParseParamOfTable pptParseParamObj = PptParseTypeFactory.GetParserOfPptTableByType(base.ParseType);

            pptParseParamObj.SlideNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SlideNum));
            pptParseParamObj.TableNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.TableNum));
            pptParseParamObj.Row = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Row));
            pptParseParamObj.Col = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.Col));
            pptParseParamObj.CellsType = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.CellsType));
            // LinkedExcelName is the only attribute copied as raw text; XmlElement.GetAttribute
            // gives an empty string when the attribute is absent.
            pptParseParamObj.LinkedExcelName = xe.GetAttribute(XmlScoringResource.LinkedExcelName);
            pptParseParamObj.OpvbKey = base.SetStdAnswer(xe);
            return pptParseParamObj;
        }
    }
}
