/*
 * Static factory that maps a parseType integer to a new parser instance for each Excel rule kind.
 * Every method tests only for MsOfficeConst.ParseType_COM, so any other value, not just one
 * particular OpenXml constant, takes the non-COM branch. Where that branch has no class, it throws
 * NotImplementedException. For non-COM parseType, border, worksheet tab, work-or-chart-sheet tab,
 * table, pivot table, title find and page setup throw; for COM, subtotal and workbook throw.
 * Callers must be ready for that exception. Each call builds a fresh object, so parameters set on
 * one parser are not shared with another.
 */
using System;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel
{
    /// <summary>
    /// 通过工厂模式，对解析 Excel 的对象进行实例化：parseType 为 1 时用 Com，否则用 OpenXml；
    /// 只有一种实现的规则类型，另一种方式抛出 NotImplementedException。
    /// </summary>
    public class ExcelParseTypeFactory
    {
        public static AbstractExcelParseParamOfParaFind GetParserOfExcelParaFindByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfParaFindCom();
            // Any parseType other than the COM constant, unknown values included, gets the OpenXml
            // parser.
            return new ExcelParseParamOfParaFindXml();
        }

        public static AbstractExcelParseParamOfBorder GetParserOfExcelBorderByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfBorderCom();
            // Border reading exists only through COM, and this exception reaches whoever asked for
            // the parser.
            throw new NotImplementedException();
        }

        public static AbstractExcelParseParamOfFormatCondition GetParserOfExcelFormatConditionByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfFormatConditionCom();
            return new ExcelParseParamOfFormatConditionXml();
        }

        public static AbstractExcelParseParamOfWorkSheetTab GetParserOfExcelWorkSheetTabByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfWorkSheetTabCom();
            throw new NotImplementedException();
        }

        public static AbstractExcelParseParamOfWorkOrChartSheetTab GetParserOfExcelWorkOrChartSheetTabByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfWorkOrChartSheetTabCom();
            throw new NotImplementedException();
        }

        public static AbstracExcelParseParamOfCharts GetParserOfExcelChartsTabByType(int parseType)
        {
            // The COM branch returns ExcelParseParamOfCharts, and the other branch returns its Xml
            // counterpart.
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfCharts();
            return new ExcelParseParamOfChartsXml();
        }

        public static AbstracExcelParamOfParaFont GetParserOfParaFontByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfParaFont();
            return new ExcelParseParamOfParaFontXml();
        }

        public static AbstracExcelParamOfSubtotal GetParserOfSubtotalByType(int parseType)
        {
            // Here the check is inverted: subtotal parsing exists only on the OpenXml side, so
            // asking for COM throws.
            if (parseType == MsOfficeConst.ParseType_COM)
                throw new NotImplementedException();
            return new ExcelParseParamOfSubtotalXml();
        }

        public static AbstractExcelParseParamOfWorkbook GetParserOfWorkbookByType(int parseType)
        {
            // Like subtotal, workbook parsing is OpenXml-only, so COM throws.
            if (parseType == MsOfficeConst.ParseType_COM)
                throw new NotImplementedException();
            return new ExcelParseParamOfWorkbookXml();
        }

        public static AbstracExcelParamOfTable GetParserOfTableByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfTableCom();
            throw new NotImplementedException();
        }

        public static AbstracExcelParamOfPivotTable GetParserOfPivoTableByType(int parseType)
        {
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfPivotTableCom();
            throw new NotImplementedException();
        }

        public static AbstracExcelParamOfParaTitleFind GetParserOfExcelParaTitleFind(int parseType)
        {
            // Title find is COM-only. The returned ExcelParseParamOfParaTitleFindCom expects a
            // _Workbook in GetKsAnswer and throws IllegalMarkParamException for anything else.
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfParaTitleFindCom();
            throw new NotImplementedException();
        }

        public static AbstracExcelParamOfPageSetup GetParserOfPageSetup(int parseType)
        {
            // Page setup is COM-only, and every other parseType throws.
            if (parseType == MsOfficeConst.ParseType_COM)
                return new ExcelParseParamOfPageSetupCom();
            throw new NotImplementedException();
        }
    }
}
