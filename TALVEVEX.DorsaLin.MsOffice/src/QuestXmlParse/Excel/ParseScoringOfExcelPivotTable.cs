/*
 * Builds the find parameters of an Excel pivot-table scoring rule from one rule element. It uses
 * the parser ExcelParseTypeFactory returns for the inherited ParseType and attaches the expected
 * answer through SetStdAnswer.
 */
using System.Xml;

using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    public class ParseScoringOfExcelPivotTable : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstracExcelParamOfPivotTable excelSlicer = ExcelParseTypeFactory.GetParserOfPivoTableByType(ParseType);
            excelSlicer.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            excelSlicer.SheetNameAlias = string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ?
                1 :
                ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            excelSlicer.ExcelFieldName = xe.GetAttribute(XmlScoringResource.ExcelFieldName);
            // SheetNameAlias and PivotTablesNum default to 1 when empty. This value, by contrast,
            // always goes through SetFindParam, even when the attribute is missing.
            excelSlicer.FilterIndexNum = OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.FilterIndexNum));
            excelSlicer.PivotTablesNum = string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.PivotTablesNum)) ?
                1 :
                OfficeParseUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.PivotTablesNum));
            excelSlicer.ExcelFieldType = xe.GetAttribute(XmlScoringResource.ExcelFieldType);
            excelSlicer.OpvbKey = this.SetStdAnswer(xe);

            return excelSlicer;
        }
    }
}
