/*
 * Builds the find parameters of an Excel ParaFind scoring rule from the attributes of one rule
 * element. ExcelParseTypeFactory supplies the concrete parser based on the inherited ParseType.
 * Each attribute is then copied onto it, and SetStdAnswer attaches the expected answer.
 */
using System;
using System.Xml;

using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    public class ParseScoringOfExcelParaFind : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            AbstractExcelParseParamOfParaFind excelParaFind = ExcelParseTypeFactory.GetParserOfExcelParaFindByType(ParseType);
            excelParaFind.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so a
            // missing or empty alias gives 1.
            excelParaFind.SheetNameAlias = string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ?
                1 :
                ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            excelParaFind.Row = xe.GetAttribute(XmlScoringResource.Row);
            excelParaFind.Range = xe.GetAttribute(XmlScoringResource.Range);
            excelParaFind.FindParams = xe.GetAttribute(XmlScoringResource.FindParams);
            excelParaFind.FindResult = xe.GetAttribute(XmlScoringResource.FindReault);
            excelParaFind.FindContent = xe.GetAttribute(XmlScoringResource.Find);
            // An empty attribute gives 0. Any other text must be a whole number, or
            // Convert.ToInt32 throws.
            excelParaFind.SheetIndex = (xe.GetAttribute(XmlScoringResource.FindTableIndex) == "") ?
                                        0 : Convert.ToInt32(xe.GetAttribute(XmlScoringResource.FindTableIndex));
            // Enum.Parse accepts either a case-sensitive member name or a number. An absent
            // attribute becomes "0", the enum's zero value; an unknown name throws.
            excelParaFind.BorderType = (BorderEnu)Enum.Parse
                (typeof(BorderEnu),
                xe.GetAttribute(XmlScoringResource.BorderType) == "" ? "0" : xe.GetAttribute(XmlScoringResource.BorderType));
            excelParaFind.FormatString = xe.GetAttribute(XmlScoringResource.FormatString);

            excelParaFind.OpvbKey = this.SetStdAnswer(xe);

            return excelParaFind;
        }
    }
}
