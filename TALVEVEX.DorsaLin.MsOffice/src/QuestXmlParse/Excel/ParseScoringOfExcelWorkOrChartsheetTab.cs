/*
 * Turns a scoring-rule XML element into the parameters for checking an Excel worksheet or
 * chart-sheet tab. The factory picks the concrete parameter type from ParseType. The element's
 * attributes then fill in the sheet name, alias and number.
 */
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    public class ParseScoringOfExcelWorkOrChartsheetTab : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractExcelParseParamOfWorkOrChartSheetTab aet = ExcelParseTypeFactory.GetParserOfExcelWorkOrChartSheetTabByType(ParseType);
            aet.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // A missing or empty alias attribute gives 0. Any other value is converted by
            // ScoringConst.SetFindParam, unlike the sheet number, which goes through
            // OfficeParseUtils.SetFindParam.
            aet.SheetNameAlias = (string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias))) ? 0 : ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            aet.SheetNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNum));
            aet.OpvbKey = SetStdAnswer(xe);                             //记录在ScoringResult中的key
            return aet;
        }
    }
}
