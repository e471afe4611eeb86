/*
 * Reads the range of a sheet's AutoFilter or advanced-filter criteria from an OpenXml spreadsheet
 * and returns it as a string answer. GetKsAnswer first turns OpvbKey.PropKey into an
 * ExcelParaFontEnu value. It then finds the target sheet by name, or by relationship id when the
 * name is not found. Last, it scans the workbook's defined names for the matching built-in name
 * that is scoped to that sheet. A bad key or a missing sheet is reported through ErrInfo on the
 * returned KsAnswerOfString; only a wrong document type throws.
 */
using System;
using System.Linq;

using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;

using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using DocumentFormat.OpenXml.Spreadsheet;


namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml
{
    public class ExcelParseParamOfParaFontXml : AbstracExcelParamOfParaFont
    {
        private ILogger log = LoggerClient.GetLogger("ExcelParseParamOfParaFontXml");
        /// <summary>
        /// Every GetKsAnswer call overwrites this and the worksheet part, so an instance keeps
        /// state from the last document it was given.
        /// </summary>
        private WorkbookPart wbPart = null;
        private WorksheetPart sp = null;

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // This check runs before the key is parsed, so a non-OpenXml object fails with an
            // exception rather than with an answer.
            if ((obj as SpreadsheetDocument) == null)
            {
                throw new IllegalMarkParamException("ExcelParseParamOfParaFontXml", "不是要求的SpreadsheetDocument类型");
            }

            #region "监测参数"

            ExcelParaFontEnu parafontEnum = ExcelParaFontEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "filterdatabaserange" still selects
                // FilterDatabaseRange. A null, empty or unknown key throws inside Enum.Parse and
                // the catch maps it to NotSupport.
                parafontEnum = (ExcelParaFontEnu)Enum.Parse(typeof(ExcelParaFontEnu), this.OpvbKey.PropKey, true);
            }
            catch (System.Exception)
            {
                parafontEnum = ExcelParaFontEnu.NotSupport;
            }

            var ksAnswerOfString = new KsAnswerOfString();
            if (parafontEnum == ExcelParaFontEnu.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }
            #endregion


            SpreadsheetDocument ss = obj as SpreadsheetDocument;
            this.wbPart = ss.WorkbookPart;
            Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Name == this.SheetName).FirstOrDefault();

            //通过别名取sheet
            if (theSheet == null)
            {
                // When no sheet carries SheetName, the alias is used as the number in the
                // relationship id: SheetNameAlias 2 looks for "rId2". This id is the workbook
                // relationship, not the tab position.
                theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => s.Id == "rId" + this.SheetNameAlias.ToString()).FirstOrDefault();
                // If the sheet can't be found, return an error.
                if (theSheet == null)
                {
                    ksAnswerOfString.ErrInfo = "不存在'" + this.SheetName + "'Sheet";
                    return ksAnswerOfString;
                }
            }
            

            // 获取这个SheetName在XML文档中的角色ID
            sp = (WorksheetPart)wbPart.GetPartById(theSheet.Id);
            // This is the zero-based position of the sheet among the workbook's Sheet elements. It
            // is compared with LocalSheetId, which uses the same zero-based numbering for names
            // scoped to one sheet.
            int sheetIndex = wbPart.Workbook.Descendants<Sheet>().ToList().IndexOf(theSheet);

            //类型解析 
            if (parafontEnum == ExcelParaFontEnu.FilterDatabaseRange)
            {
                // A workbook with no definedNames element gives a count of zero, so the loop is
                // skipped and no answer text is set.
                int DefinedNamesChildCount = wbPart.Workbook.DefinedNames == null ? 0 : wbPart.Workbook.DefinedNames.Count();
                string rangeString = "";
                for (int idxName = 0; idxName < DefinedNamesChildCount; idxName++)
                {
                    DefinedName element = (DefinedName)wbPart.Workbook.DefinedNames.ElementAt(idxName);
                    string tagName = element.Name;
                    // Only the first defined name with this built-in name that belongs to the
                    // looked-up sheet is used.
                    if (tagName == "_xlnm._FilterDatabase" && (element.LocalSheetId == null || element.LocalSheetId.Value == sheetIndex))
                    {
                        //去除引用sheet和绝对值符号
                        rangeString = element.Text;
                        // "Sheet1!$A$1:$D$20" becomes "A1:D20". Text without '!' is returned
                        // whole. A single cell such as "Sheet1!$B$3" keeps its dollar signs,
                        // because no colon is found.
                        int exclaIndex = rangeString.IndexOf("!");
                        if (exclaIndex != -1)
                        {
                            rangeString = rangeString.Substring(exclaIndex + 1);
                            int dollarIndex = rangeString.IndexOf("$");
                            if (dollarIndex != -1)
                            {
                                int colonIndex = rangeString.IndexOf(":");
                                if (colonIndex != -1)
                                {
                                    rangeString = rangeString.Replace("$", "");
                                }

                            }
                        }
                        ksAnswerOfString.KsAnswerTxt = rangeString;
                        break;
                    }
                }
            }
            else if (parafontEnum == ExcelParaFontEnu.CriteriaRange)
            {
                // Same search as the filter branch, but for the built-in criteria name of an
                // advanced filter.
                int DefinedNamesChildCount = wbPart.Workbook.DefinedNames == null ? 0 : wbPart.Workbook.DefinedNames.Count();
                string rangeString = "";
                for (int idxName = 0; idxName < DefinedNamesChildCount; idxName++)
                {
                    DefinedName element = (DefinedName)wbPart.Workbook.DefinedNames.ElementAt(idxName);
                    string tagName = element.Name;
                    if (tagName == "_xlnm.Criteria" && (element.LocalSheetId == null || element.LocalSheetId.Value == sheetIndex))
                    {
                        //去除引用sheet和绝对值符号
                        rangeString = element.Text;
                        int exclaIndex = rangeString.IndexOf("!");
                        if (exclaIndex != -1)
                        {
                            rangeString = rangeString.Substring(exclaIndex + 1);
                            int dollarIndex = rangeString.IndexOf("$");
                            if (dollarIndex != -1)
                            {
                                int colonIndex = rangeString.IndexOf(":");
                                if (colonIndex != -1)
                                {
                                    rangeString = rangeString.Replace("$", "");
                                }

                            }
                        }
                        ksAnswerOfString.KsAnswerTxt = rangeString;
                        break;
                    }
                }
                // The answer is written again after the loop, so the answer text is set even when
                // no criteria name matched.
                ksAnswerOfString.KsAnswerTxt = rangeString;
            }

            // Enum values other than the two range kinds reach this point with neither answer text
            // nor ErrInfo set.
            return ksAnswerOfString;
        }
    }
}
