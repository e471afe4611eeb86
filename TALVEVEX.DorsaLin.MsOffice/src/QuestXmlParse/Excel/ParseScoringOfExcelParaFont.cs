/*
 * Builds the find parameters for a rule on the font of an Excel cell's text. ParseType picks the
 * concrete parameter class through the factory, then the sheet, cell position, sort index, extra
 * field and expected answer are copied onto it from the rule element's attributes.
 */
using System;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Welsavio12Quest;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    /// <summary>
    /// 解析MSExcel中指定单元格的文字的字体
    /// </summary>
    class ParseScoringOfExcelParaFont : ParseScoringRuleBase
    {
        /// <summary>
        /// 解析筛选参数xml
        /// </summary>
        /// <param name="xe">部分筛选参数的xml</param>
        /// <returns>返回筛选参数实体</returns>
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            // ParseType must already be set on the base before this runs, and the factory result
            // is used without a null check.
            AbstracExcelParamOfParaFont _excelParseParam = ExcelParseTypeFactory.GetParserOfParaFontByType(this.ParseType);

            _excelParseParam.SheetName = xe.GetAttribute(XmlScoringResource.SheetName);
            // A missing or empty alias attribute defaults to 1; otherwise
            // ScoringConst.SetFindParam converts the attribute text.
            _excelParseParam.SheetNameAlias = String.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias)) ? 1 : ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            // Row and Col stay as raw attribute strings, and their conversion is left to the
            // parameter class.
            _excelParseParam.Row = xe.GetAttribute(XmlScoringResource.Row);
            _excelParseParam.Col = xe.GetAttribute(XmlScoringResource.Col);
            _excelParseParam.SortIndexNum = StringUtils.SetFindParam(xe.GetAttribute(XmlScoringResource.SortIndexNum));
            _excelParseParam.Define1 = xe.GetAttribute(XmlScoringResource.Define1);
            // SetStdAnswer reads the expected answer from the same element, and the result becomes
            // the key that the parameter class uses to pick a property.
            _excelParseParam.OpvbKey = this.SetStdAnswer(xe);
            return _excelParseParam;
        }
    }
}
