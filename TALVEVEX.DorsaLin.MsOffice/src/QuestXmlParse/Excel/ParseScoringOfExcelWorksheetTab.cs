/*
 * Builds the search parameters of an Excel worksheet-tab scoring rule from its XML element. The
 * factory picks the concrete parser by ParseType, the sheet attributes are copied onto it, and the
 * standard answer is attached.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using System.Xml;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    public class ParseScoringOfExcelWorksheetTab : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractExcelParseParamOfWorkSheetTab excelParseOfWorkSheetTab = ExcelParseTypeFactory.GetParserOfExcelWorkSheetTabByType(this.ParseType);

            excelParseOfWorkSheetTab.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // An absent or empty alias attribute gives 1; any other text goes through
            // ScoringConst.SetFindParam, unlike SheetNum below, which uses OfficeParseUtils.
            excelParseOfWorkSheetTab.SheetNameAlias = string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ? 1 : ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            excelParseOfWorkSheetTab.SheetNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNum));

            excelParseOfWorkSheetTab.OpvbKey = this.SetStdAnswer(xe);

            return excelParseOfWorkSheetTab;
        }

    }
}
