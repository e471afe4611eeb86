/*
 * Answers questions about a whole Open XML spreadsheet: whether the file exists, whether a named
 * sheet exists, and the workbook's theme name. The key is parsed into ExcelWorkbookEnum, and an
 * unknown key yields ErrInfo. IsExistFile is answered without inspecting the package. IsExistSheet
 * compares Find with the sheet names. Theme first requires a sheet found by Find or by the "rId"
 * plus SheetNameAlias fallback, and then reads the name from the workbook's theme part.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.Log;
using DocumentFormat.OpenXml.Spreadsheet;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml
{
    /// <summary>
    /// 解析Excel工作簿参数的实现类
    /// </summary>
    public class ExcelParseParamOfWorkbookXml:AbstractExcelParseParamOfWorkbook
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("ExcelParseParamOfWorkbookXml");

        
        /// <summary>
        /// 获取对应具体实现对象的答案
        /// </summary>
        /// <param name="obj">具体实现的对象类型</param>
        /// <param name="scoringResourcePath">评分资源基本路径</param>
        /// <returns>返回具体答案属性的值</returns>
        public override IKsAnswer GetKsAnswer(object obj,string scoringResourcePath)
        {
            SpreadsheetDocument docXml=obj as SpreadsheetDocument;
            if (docXml == null)
            {
                 throw new IllegalMarkParamException("ExcelParseParamOfWorkbookXml", "不是要求的SpreadsheetDocument类型");
            }
            ExcelWorkbookEnum prop=ExcelWorkbookEnum.NotSupport;
            try
            {
                // The parse ignores case; a key that matches no member falls into the catch and
                // becomes NotSupport.
                prop=(ExcelWorkbookEnum)(Enum.Parse(typeof(ExcelWorkbookEnum),OpvbKey.PropKey,true)); 
            }
            catch (Exception e)
            {
                prop = ExcelWorkbookEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();

            if (prop == ExcelWorkbookEnum.NotSupport) 
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }

            // Reaching this point means a SpreadsheetDocument was supplied, so the file's
            // existence is answered "true" with no further check.
            if (prop == ExcelWorkbookEnum.IsExistFile)
            {
                answer.KsAnswerTxt = "true";
                answer.KsAnswerDescription = "文件存在。";
                return answer;
            }
           

            if (prop == ExcelWorkbookEnum.IsExistSheet)
            {
                // Find is matched against the sheet names exactly and with case.
                Sheet xmlSheet = docXml.WorkbookPart.Workbook.Descendants<Sheet>().Where(s => s.Name == Find).FirstOrDefault();
                if (xmlSheet != null)
                {
                    answer.KsAnswerTxt = "true";
                    answer.KsAnswerDescription = "存在'" + Find + "'Sheet!";
                }
                else
                {
                    answer.KsAnswerTxt = "false";
                    answer.KsAnswerDescription = "不存在'" + Find + "'Sheet!";
                }

                return answer;
            }

            if (prop == ExcelWorkbookEnum.Theme)
            {
                // The sheet found here only gates the theme read and is not used afterwards,
                // because the theme belongs to the workbook.
                Sheet xmlSheet = docXml.WorkbookPart.Workbook.Descendants<Sheet>().Where(s => s.Name == Find).FirstOrDefault();
                if (xmlSheet == null)
                {
                    //通过sheetId 查找
                    xmlSheet = docXml.WorkbookPart.Workbook.Descendants<Sheet>().Where(s => s.Id == "rId" + SheetNameAlias).FirstOrDefault();
                    if (xmlSheet == null)
                    {
                        answer.ErrInfo = "不存在'" + Find + "'Sheet";
                        return answer;
                    }
                }

                ThemePart themePart = docXml.WorkbookPart.ThemePart;
                // Each link is checked, so a package with no theme part or an unnamed theme yields
                // ErrInfo instead of a null dereference.
                if (themePart == null || themePart.Theme == null || themePart.Theme.Name == null || themePart.Theme.Name.Value == null)
                {
                    answer.ErrInfo = "不存在主题！";
                    return answer;
                }
                answer.KsAnswerTxt = themePart.Theme.Name.Value.ToString().Trim();
            }
            // Other enum values return the answer with nothing set.
            return answer; 
        }

    }
}
