/*
 * Reads a workbook through the Open XML SDK and reports one fact about the subtotals on a chosen
 * sheet, selected by the question's property key: the summed columns, the SUBTOTAL function
 * number, the grouping column, or whether totals sit below the data. GetKsAnswer finds the sheet
 * and scans its used range row by row for the first formula starting with SUBTOTAL(. It then
 * parses that formula's range to find the total row and the header row, and reads their cells
 * through GetCellValue. GetKsAnswer stores the workbook and worksheet parts in fields, so
 * GetCellValue only works after GetKsAnswer has opened a sheet. An unknown key or a missing sheet
 * is reported in ErrInfo, while a wrong argument type throws.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using System;
using System.Linq;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml
{
    /// <summary>
    /// SheetName, SheetNameAlias and OpvbKey are not declared in this class and come from inherited
    /// members; the two part fields at the end are refilled on each GetKsAnswer call and shared
    /// with GetCellValue.
    /// </summary>
    public class ExcelParseParamOfSubtotalXml : AbstracExcelParamOfSubtotal
    {
        /// <summary>
        /// obj must be a SpreadsheetDocument and scoringResourcePath is not read here; every return
        /// is a KsAnswerOfString whose ErrInfo or KsAnswerTxt carries the outcome.
        /// </summary>
        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // 1 检查obj的类型
            SpreadsheetDocument ssDoc = obj as SpreadsheetDocument;
            if (ssDoc == null)
            {
                throw new CommonUtils.IllegalMarkParamException("ExcelParseParamOfSubtotalXml", "不是要求的SpreadsheetDocument类型");
            }

            // 2-1 检查Excel属性名的合法性，或者使用校验方法过滤
            ExcelSubtotalEnu excelSubtotalEnu = ExcelSubtotalEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "summaryitem" matches SummaryItem; a null or
                // unrecognised key throws and is mapped to NotSupport.
                excelSubtotalEnu = (ExcelSubtotalEnu)Enum.Parse(typeof(ExcelSubtotalEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                excelSubtotalEnu = ExcelSubtotalEnu.NotSupport;
            }

            // ******************************开始对XML进行解析******************************
            KsAnswerOfString iKs = new KsAnswerOfString();
            if(excelSubtotalEnu == ExcelSubtotalEnu.NotSupport){
                iKs.ErrInfo = "不支持的属性类型！";
                return iKs;
            }

            wbPart = ssDoc.WorkbookPart;

            // The sheet is looked up by its visible name first; the fallback matches the
            // relationship id, so SheetNameAlias 2 looks for "rId2".
            Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == SheetName).FirstOrDefault();
            if (theSheet == null)
            {
                // 2-3 使用SheetNameAlias参数查找
                theSheet = wbPart.Workbook.Descendants<Sheet>()
                        .Where(s => (string)s.Id == "rId" + SheetNameAlias).FirstOrDefault();

                if (theSheet == null)
                {
                    iKs.ErrInfo =  "不存在'" + SheetName + "'Sheet";
                    return iKs;
                }
            }

            // Kept in the field sp because GetCellValue reads its cells from this part.
            sp = (WorksheetPart)wbPart.GetPartById(theSheet.Id);
            Worksheet worksheet = sp.Worksheet;
            string sA1 = worksheet.SheetDimension.Reference;//返回单元各区域
             
             string scow =""; //SUBTOTAL(9,B4:B13)区域的开始列
             string ecow = ""; //SUBTOTAL(9,B4:B13)区域的结束列     

             string formula = "";   
             string Formula2 ="";
             string Formula3 = "";
             string ssName = "";
             string subname= "";
            int flag = 0;
            int staNum = 0;
            int ecowClo = 0;
            Cell cell = null;
            // The dimension is the used range, e.g. "A1:F20"; a single-cell dimension such as "A1"
            // has no colon and is answered as having no subtotals.
            int p = sA1.IndexOf(":");
            if (p == -1)
            {
                iKs.ErrInfo = "未设置过分类汇总";
                return iKs; 
            }
            // Only one character is taken for each column letter, so columns A to Z are scanned at
            // most; the row is read from the characters after the column letters.
            scow = sA1.Substring(0, 1);
            // A letter two places after the colon means the end column has two or more letters,
            // e.g. "A1:AB20", and the scan stops at Z; for "A1:F20" the end column is F.
            string lastCol = char.IsLetter(sA1[p + 2]) ? "Z" : sA1.Substring(p + 1, 1);
            ecow = lastCol;


            // Trimming the leading capitals leaves only the row numbers: "A1:F20" gives sta 1 and
            // end 20.
            int sta = Convert.ToInt32(sA1.Substring(0, p).TrimStart("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()));
            int end = Convert.ToInt32(sA1.Substring(p + 1).TrimStart("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()));
             staNum = sta;
              
            // Scans row by row, left to right within a row, and stops at the first formula
            // starting with SUBTOTAL(; its row goes to ecowClo and its text to Formula2. Each
            // probe searches every cell of the sheet for the reference.
            for (int i = staNum; i <= end; i++)
            {
                for (int j = Math.Abs((int)Convert.ToChar(scow)); j <= Math.Abs((int)Convert.ToChar(ecow)); j++)
                {
                    Formula3 = Convert.ToString( (char)j) + i.ToString();
                    cell = worksheet.Descendants<Cell>().Where(c => (string)c.CellReference == Formula3).FirstOrDefault();
                    if (cell != null)
                    {
                        if (cell.Descendants<CellFormula>().FirstOrDefault() != null)
                        {
                            formula = cell.Descendants<CellFormula>().FirstOrDefault().Text.ToString();
                            if (formula.Length > 9 && formula.Substring(0, 9) == "SUBTOTAL(")
                            {
                                flag = 1;
                                ecowClo = i;
                                Formula2 = formula;
                                break;
                            }
                        }
                    }
                }
                if (flag == 1)
                {
                 break;
                }
            }


            // When no SUBTOTAL formula is found, the message is returned as answer text, not in
            // ErrInfo.
            if (flag == 0)
            {
                iKs.KsAnswerTxt ="未设置过分类汇总";
                return iKs;
            }
            // Splits a formula such as "SUBTOTAL(9,B4:B13)": the text after the comma is
            // "B4:B13)", ecow becomes "B13" once the closing parenthesis is dropped, and scow
            // becomes "B4".
            scow = Formula2.Substring(9); 
            int q = scow.IndexOf(",");
            scow = scow.Substring(q + 1).Trim();
            q = scow.IndexOf(":");
            ecow = scow.Substring(q + 1).Trim();
            ecow = ecow.Substring(0, ecow.Length - 1);
            scow = scow.Substring(0, q).Trim();           
            
            // Single-letter columns are assumed again: "B4" gives st 4 and "B13" gives ed 13, and
            // then scow and ecow shrink to "B".
            int st = Convert.ToInt32(scow.Substring(1));
            int ed = Convert.ToInt32(ecow.Substring(1));
            scow = scow.Substring(0,1);
            ecow =ecow.Substring(0,1);

            bool totalsBelowData;
            int firstDataRow;
            // If the found formula lies below its whole summed range, totals are shown under the
            // data and firstDataRow is the first data row; otherwise the summed range is scanned upward for
            // another SUBTOTAL formula to locate the total row.
            if (ecowClo > st && ecowClo > ed)
            {
                // Example: a formula in row 14 over B4:B13 gives 14 > 4 and 14 > 13, so totals are
                // below and firstDataRow is 4.
                totalsBelowData = true;
                firstDataRow = st;
            }
            else
            {
                totalsBelowData = false;
                // Here the found row becomes the first data row, and ecowClo moves to the lowest
                // row of the summed range, within its columns, holding a SUBTOTAL( formula longer
                // than 10 characters. If no such row is found, ecowClo keeps the first row.
                firstDataRow = ecowClo;
                flag = 0;
                for (int i = ed; i >= st; i--)
                {
                    for (int j = Math.Abs((int)Convert.ToChar(scow)); j <= Math.Abs((int)Convert.ToChar(ecow)); j++)
                    {
                        Formula3 = Convert.ToString((char)j) + i.ToString();
                        cell = worksheet.Descendants<Cell>().Where(c => (string)c.CellReference == Formula3).FirstOrDefault();
                        if (cell != null)
                        {
                            if (cell.Descendants<CellFormula>().FirstOrDefault() != null)
                            {
                                formula = cell.Descendants<CellFormula>().FirstOrDefault().Text.ToString();
                                // Each formula cell met is added to KsAnswerTxt as "reference
                                // formula" lines; every one of the four keys handled below
                                // overwrites that text.
                                iKs.KsAnswerTxt += Formula3 + " " + formula + "\n";
                                if (formula.Length > 10 && formula.Substring(0, 9) == "SUBTOTAL(")
                                {
                                    flag = 1;
                                    ecowClo = i;
                                    break;
                                }
                            }
                        }
                    }
                    if (flag == 1)
                    {
                        break;
                    }
                }
            }

            // 嵌套层数的问题考虑:判断是否是进一步的嵌套分类汇总
            if (excelSubtotalEnu == ExcelSubtotalEnu.SummaryItem)
            {
                // Walks the full used width of total row ecowClo, and GetCellValue returns the
                // cell through ref so its formula can be checked. Example: formulas in C14 and D14
                // with header row 3 give the values of C3 and D3 joined by "、".
                scow = sA1.Substring(0, 1);
                ecow = lastCol;
                for (int j = Math.Abs((int)Convert.ToChar(scow)); j <= Math.Abs((int)Convert.ToChar(ecow)); j++)
                {
                    Formula3 = Convert.ToString((char)j) + ecowClo.ToString();
                    ssName = GetCellValue(ref cell,Formula3);
                    if (cell != null)
                    {
                        if (cell.Descendants<CellFormula>().FirstOrDefault() != null)
                        {
                            if (!string.IsNullOrEmpty(ssName))
                            {
                                // A column counts as a summed item when its total-row cell holds a
                                // formula; its name is read from the row above firstDataRow, the header row
                                // when totals are below the data.
                                Formula3 = Convert.ToString((char)j) + (firstDataRow - 1).ToString();
                                ssName = GetCellValue(ref cell, Formula3);
                                subname = string.IsNullOrEmpty(subname) ? ssName : subname + "、" + ssName;

                            }
                        }
                    }
                }
                iKs.KsAnswerTxt = subname;
            }
            else if (excelSubtotalEnu == ExcelSubtotalEnu.SummaryWay)
            {
                //=SUBTOTAL(9,ABC)
     
                subname = Formula2.Substring(9);
                // The function number is the text between "SUBTOTAL(" and the first comma, so
                // "SUBTOTAL(9,B4:B13)" gives "9".
                int v = subname.IndexOf(",");
                subname = subname.Substring(0,v);
                iKs.KsAnswerTxt = subname;
            }
            else if (excelSubtotalEnu == ExcelSubtotalEnu.CategoryField)
            {
                // Same column walk as SummaryItem; scow and ecow are reset because the parse above
                // narrowed them to the summed range's column.
                scow = sA1.Substring(0, 1);
                ecow = lastCol;
                for (int j = Math.Abs((int)Convert.ToChar(scow)); j <= Math.Abs((int)Convert.ToChar(ecow)); j++)
                {
                    Formula3 = Convert.ToString((char)j) + ecowClo.ToString();
                    ssName = GetCellValue(ref cell, Formula3);
                    if (cell != null)
                    {
                        // Opposite of the SummaryItem test: a total-row cell that has a value but
                        // no formula is taken to be the grouping field, named from the row above
                        // firstDataRow.
                        if (cell.Descendants<CellFormula>().FirstOrDefault() == null)
                        {
                            if (!string.IsNullOrEmpty(ssName))
                            {
                                Formula3 = Convert.ToString((char)j) + (firstDataRow - 1).ToString();
                                ssName = GetCellValue(ref cell, Formula3);
                                subname = string.IsNullOrEmpty(subname) ? ssName : subname + "、" + ssName;

                            }
                        }
                    }
                }
                iKs.KsAnswerTxt = subname;
            }
            else if (excelSubtotalEnu == ExcelSubtotalEnu.SubTotalDataShowPosition)
            {
                // Reports the position decided earlier as the string "true" when totals are below
                // the data, otherwise "false".
                if (totalsBelowData)
                {
                    iKs.KsAnswerTxt = "true";
                }
                else
                {
                    iKs.KsAnswerTxt = "false";
                }
            }

            return iKs;            
        }

        /// <summary>
        /// Finds addressName, e.g. "C3", on the worksheet opened by GetKsAnswer, puts the found
        /// cell or null into ExcelCell, and returns its text. Shared-string cells are resolved
        /// through the workbook's table, and boolean "0" becomes "FALSE" while any other value
        /// becomes "TRUE".
        /// </summary>
        public string GetCellValue(ref Cell ExcelCell,string addressName)
        {
            Cell ele = sp.Worksheet.Descendants<Cell>().
                   Where(c => (string)c.CellReference == addressName).FirstOrDefault();
            ExcelCell = ele;
            string v = "";
            if (ele != null)
            {
                v = ele.InnerText;
            }


            // Any exception in the conversion is swallowed and v is returned as it stood: empty
            // for a missing cell, otherwise the raw cell text.
            try
            {
                if (ele.DataType != null)
                {
                    switch (ele.DataType.Value)
                    {
                        // 由于Excel对于程序写的值不是TValue索引,而是字符串值,所以在这里做了值的转换工作
                        case DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString://"s") //字符串
                            SharedStringTablePart stringTablePart = this.wbPart.GetPartsOfType<SharedStringTablePart>().First();
                            if (stringTablePart != null)
                            {
                                // The cell text is an index into the shared string table, so "2"
                                // selects its third item.
                                v = stringTablePart.SharedStringTable.ElementAt(int.Parse(v)).InnerText;
                            }
                            break;
                        case DocumentFormat.OpenXml.Spreadsheet.CellValues.Boolean: // "b": //如果单元格中存储着一个布尔值,单元格的类型T则为"b" -bool(Boolean :either 1 or "true" ,or 0 or "false") : b
                            switch (v)
                            {
                                case "0": v = "FALSE";
                                    break;
                                default: v = "TRUE";
                                    break;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
            return v;
        }

        TALVEVEX.DorsaLin.Log.ILogger log = LoggerClient.GetLogger("ExcelParseParamOfSubtotalXml");
        /// <summary>
        /// Set by GetKsAnswer and read by GetCellValue for the shared string table, which ties both
        /// calls to one workbook per instance at a time.
        /// </summary>
        private WorkbookPart wbPart = null;
        /// <summary>
        /// Worksheet part of the sheet chosen in GetKsAnswer; GetCellValue searches its cells.
        /// </summary>
        private WorksheetPart sp = null;
    }
}
