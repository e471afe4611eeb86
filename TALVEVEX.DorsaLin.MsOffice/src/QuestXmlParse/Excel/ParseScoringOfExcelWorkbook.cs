/*
 * Builds the workbook find parameter from one scoring XML element. The factory picks a concrete
 * parser by ParseType, and then Find, SheetNameAlias and OpvbKey are copied in from the element.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml;
using TALVEVEX.DorsaLin.DorsaLinRule;
using System.Xml;


namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel
{
    /// <summary>
    /// ExcelWorkbook的解析
    /// excel-->workbook
    /// </summary>
    public class ParseScoringOfExcelWorkbook : ParseScoringRuleBase
    {
        /// <summary>
        /// 解析查找参数
        /// </summary>
        /// <param name="xe">xml元素</param>
        /// <returns>解析后的参数</returns>
        protected override IFindParseParam ParseFindParam(System.Xml.XmlElement xe)
        {
            TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam.AbstractExcelParseParamOfWorkbook excelWorkbook = ExcelParseTypeFactory.GetParserOfWorkbookByType(ParseType);

            //指定查找条件
            excelWorkbook.Find = xe.GetAttribute(XmlScoringResource.Find);
            // An absent or empty SheetNameAlias attribute defaults to 1, because GetAttribute
            // returns an empty string for a missing attribute; otherwise ScoringConst.SetFindParam
            // converts the text.
            excelWorkbook.SheetNameAlias = string.IsNullOrEmpty(xe.GetAttribute(XmlScoringResource.SheetNameAlias))?1: ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.SheetNameAlias));
            //要查找或修改的属性
            excelWorkbook.OpvbKey = SetStdAnswer(xe);
            
            return excelWorkbook;
        }
    }

}
