/*
 * Reads a border setting from one range of an Excel workbook opened through COM interop and
 * returns it as a string answer for scoring. GetKsAnswer checks the input type, resolves the
 * requested property from OpvbKey, and finds the worksheet by name or by a one-based fallback
 * position. It then reads the line style of the chosen borders, using GetBorderStyle to turn
 * BorderEnu values into Excel border indexes. A wrong input type throws; a bad property, sheet or
 * range is reported through ErrInfo on the returned answer.
 */
using System;
using MSExcel = Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    public class ExcelParseParamOfBorderCom : AbstractExcelParseParamOfBorder
    {
        /// <summary>
        /// The caller must pass a workbook in obj, and scoringResourcePath is not read here.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            MSExcel._Workbook workbook = obj as MSExcel._Workbook;
            if (workbook == null)
            {
                throw new IllegalMarkParamException("ExcelParseParamOfBorderCom", "不是要求的MSExcel._Workbook类型！");
            }

            ExcelBorderEnu excelBorderEnu = ExcelBorderEnu.NotSupport;
            try
            {
                // The parse ignores case, so "bordersize" also matches; any key that cannot be
                // parsed is caught and becomes NotSupport.
                excelBorderEnu = (ExcelBorderEnu)Enum.Parse(typeof(ExcelBorderEnu), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                excelBorderEnu = ExcelBorderEnu.NotSupport;
            }

            KsAnswerOfString answerOfString = new KsAnswerOfString();
            if (excelBorderEnu == ExcelBorderEnu.NotSupport)
            {
                answerOfString.ErrInfo = "不支持的属性类型！";
                return answerOfString;
            }

            bool worksheetExists = false;
            // The name match ignores case, so a sheet named "Sheet1" satisfies a SheetName of
            // "SHEET1".
            foreach (MSExcel.Worksheet worksheet in workbook.Worksheets)
            {
                if (worksheet.Name.Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    worksheetExists = true;
                    break;
                }
            }
            MSExcel.Worksheet passwdWorksheetObj = null;
            if (!worksheetExists)
            {
                // The fallback treats SheetNameAlias as a one-based position: with three sheets,
                // an alias of 2 picks the second sheet, while 0 or 4 returns the missing-sheet
                // error.
                if (SheetNameAlias > 0 && workbook.Worksheets.Count >= SheetNameAlias)
                    passwdWorksheetObj = (MSExcel.Worksheet)workbook.Worksheets[SheetNameAlias];
                else
                {
                    answerOfString.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不存在！";
                    return answerOfString;
                }
            }
            else
                passwdWorksheetObj = (MSExcel.Worksheet)workbook.Worksheets[this.SheetName];
            // Row and Range are passed as the two corner references, so the result may span
            // several cells.
            MSExcel.Range range = passwdWorksheetObj.Range[this.Row, this.Range];

            if (range == null)
            {
                answerOfString.ErrInfo = "根据参数未找到指定的Range";
                return answerOfString;
            }
            // Only BorderSize fills KsAnswerTxt; any other parsed property returns the answer with
            // neither text nor error.
            if (excelBorderEnu == ExcelBorderEnu.BorderSize)
            {
                string lineInfo = "";
                if (this.BorderType == BorderEnu.XlInBorder)
                {
                    // For XlInBorder the whole Borders collection is read; Excel yields DBNull
                    // when the borders in the range differ, which is reported as the mixed-style
                    // text.
                    lineInfo = System.DBNull.Value.Equals(range.Borders.LineStyle) ? "混合型" : range.Borders.LineStyle.ToString();
                }
                else
                {
                    lineInfo = System.DBNull.Value.Equals(range.Borders[GetBorderStyle(this.BorderType)].LineStyle) ? "混合型" : range.Borders[GetBorderStyle(this.BorderType)].LineStyle.ToString();
                }
                answerOfString.KsAnswerTxt = lineInfo;
            }

            return answerOfString;
        }

        /// <summary>
        /// Maps BorderEnu to Excel's border index; XlInBorder and xlInsideHorizontal both give
        /// xlInsideHorizontal, and unlisted values give 0.
        /// </summary>
        public static MSExcel.XlBordersIndex GetBorderStyle(BorderEnu BEnu)
        {
            MSExcel.XlBordersIndex sBorderIndex;
            switch (BEnu)
            {
                case BorderEnu.XlInBorder:
                    sBorderIndex = MSExcel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlInsideHorizontal:
                    sBorderIndex = MSExcel.XlBordersIndex.xlInsideHorizontal;
                    break;
                case BorderEnu.xlinsidevertical:
                    sBorderIndex = MSExcel.XlBordersIndex.xlInsideVertical;
                    break;
                case BorderEnu.xldiagonaldown:
                    sBorderIndex = MSExcel.XlBordersIndex.xlDiagonalDown;
                    break;
                case BorderEnu.xldiagonalup:
                    sBorderIndex = MSExcel.XlBordersIndex.xlDiagonalUp;
                    break;
                case BorderEnu.xledgebottom:
                    sBorderIndex = MSExcel.XlBordersIndex.xlEdgeBottom;
                    break;
                case BorderEnu.xledgeleft:
                    sBorderIndex = MSExcel.XlBordersIndex.xlEdgeLeft;
                    break;
                case BorderEnu.xledgeright:
                    sBorderIndex = MSExcel.XlBordersIndex.xlEdgeRight;
                    break;
                case BorderEnu.xledgetop:
                    sBorderIndex = MSExcel.XlBordersIndex.xlEdgeTop;
                    break;
                default:
                    sBorderIndex = 0;
                    break;
            }
            return sBorderIndex;
        }
    }
}
