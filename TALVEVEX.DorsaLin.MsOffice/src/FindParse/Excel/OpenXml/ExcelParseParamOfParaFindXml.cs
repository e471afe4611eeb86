/*
 * Reads either a cell's text or a background-picture flag from one sheet of an Open XML
 * spreadsheet package. The key is parsed into ExcelParaFindEnum. The sheet is found by exact name,
 * or else by a relationship id built from SheetNameAlias. After that, GetCellValue resolves the
 * text at the address held in Row, or the sheet's part is checked for a Picture element together
 * with an image part. Errors go into ErrInfo; only an argument of the wrong type throws.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using DocumentFormat.OpenXml.Spreadsheet;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml
{
    /// <summary>
    /// 解析Excel参数查找的实现类
    /// </summary>
    public class ExcelParseParamOfParaFindXml:AbstractExcelParseParamOfParaFind
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("ExcelParseParamOfParaFindXml");   
        
        /// <summary>
        /// 获取对应具体实现对象的答案
        /// </summary>
        /// <param name="obj">具体实现的对象类型</param>
        /// <param name="scoringResourcePath">评分资源基本路径</param>
        /// <returns>返回具体答案属性的值</returns>
        public override IKsAnswer GetKsAnswer(object obj,string scoringResourcePath)
        {
            SpreadsheetDocument docXml = obj as SpreadsheetDocument;
            if (docXml == null)
            {
                 throw new IllegalMarkParamException("ExcelParseParamOfParaFindXml", "不是要求的SpreadsheetDocument类型");
            }
            ExcelParaFindEnum prop=ExcelParaFindEnum.NotSupport;
            try
            {
                // The parse ignores case; a key that matches no member falls into the catch and
                // becomes NotSupport.
                prop=(ExcelParaFindEnum)(Enum.Parse(typeof(ExcelParaFindEnum),OpvbKey.PropKey,true)); 
            }
            catch (Exception e)
            {
                prop = ExcelParaFindEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == ExcelParaFindEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }

            WorkbookPart wbPart = docXml.WorkbookPart;
            // The comparison is exact and case-sensitive, unlike the COM counterpart, which trims
            // names and ignores case.
            Sheet sheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Name == SheetName).FirstOrDefault();
            if (sheet == null)
            {
                //根据sheetId 在查找
                sheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Id == "rId"+SheetNameAlias).FirstOrDefault();

                if (sheet == null)
                {
                    answer.ErrInfo = "不存在'" + SheetName + "'Sheet";
                    return answer;
                }
            }

            if (prop == ExcelParaFindEnum.FindContent)
            {
                //获取指定地址的内容
                answer.KsAnswerTxt = GetCellValue(wbPart, sheet, Row);
            }
            else if (prop == ExcelParaFindEnum.IsBackgroundPic)
            {
                //是否填充背景图片 获取工作薄（答题区填充图片）
                //在工作表的关系中可以找到背景图片文件，并以此来判断背景图片文件是否存在

                WorksheetPart wsPart = (WorksheetPart)wbPart.GetPartById(sheet.Id);
                // A Picture element in the worksheet XML is how a sheet background is recorded.
                Picture picProperty = wsPart.Worksheet.Descendants<Picture>().FirstOrDefault();
                if (picProperty != null)
                {
                    ImagePart part = wsPart.ImageParts.FirstOrDefault();
                    // When a Picture element exists but the sheet has no image part, KsAnswerTxt
                    // is not assigned.
                    if (part != null)
                    {
                        answer.KsAnswerTxt = "true";
                    }
                }
                else
                {
                    answer.KsAnswerTxt = "false";
                }

            }
            return answer; 
        }

        /// <summary>
        /// Returns null when no cell carries the reference; cells that were never written are
        /// usually absent from the XML.
        /// </summary>
        private String GetCellValue(WorkbookPart wbPart, Sheet sheet, String addressName)
        {
            String value = null;
            // 得到对应的工作簿
            WorksheetPart wsPart = (WorksheetPart)wbPart.GetPartById(sheet.Id);
            // 得到所有cell
            Cell cell = wsPart.Worksheet.Descendants<Cell>().Where(c => c.CellReference == addressName).FirstOrDefault();
            if (cell != null)
            {
                //以不同类型取出值; a formula cell keeps its value in CellValue beside the formula text
                value = cell.CellValue != null ? cell.CellValue.Text : cell.InnerText;

                // Without a DataType the raw text is returned as it is, which covers numbers and
                // dates stored as serial numbers.
                if (cell.DataType != null)
                {
                    switch (cell.DataType.Value)
                    {
                        case CellValues.SharedString:
                            // For shared strings, look up the value in the shared strings table.
                            var stringTable = wbPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();
                            // If the shared string table is missing, something's wrong.
                            // Just return the index that is in the cell. 
                            // Otherwise, look up the correct text in the table.
                            if (stringTable != null)
                            {
                                // The cell text is an index into the shared string table, so "4"
                                // returns the fifth entry's InnerText; text that is not a number
                                // makes int.Parse throw.
                                value = stringTable.SharedStringTable.ElementAt(int.Parse(value)).InnerText;
                            }
                            break;
                        case CellValues.Boolean:
                            // Booleans are stored as "0" or "1": "0" becomes "FALSE" and any other
                            // text becomes "TRUE". Other data types, such as inline strings, keep
                            // the text read above.
                            switch (value)
                            {
                                case "0":
                                    value = "FALSE";
                                    break;
                                default:
                                    value = "TRUE";
                                    break;
                            }
                            break;
                    }
                }
            }
            return value;
        }

    }
}
