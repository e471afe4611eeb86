/*
 * Reads conditional-formatting rules from an Open XML spreadsheet and reports one attribute of the
 * rule whose cell reference list contains the text Row + ":" + Range. The attribute to report
 * comes from OpvbKey.PropKey parsed as FormatConditionEnu. The sheet is found by SheetName or,
 * failing that, by relationship id. Each rule's FormatId indexes the workbook's
 * DifferentialFormats list, from which font colour, bold or fill colour is read, while rank comes
 * from the rule itself. Problems with the answer are returned in ErrInfo; only a wrong document
 * type throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.CommonUtils;
using A = DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml
{
    /// <summary>
    /// (完成)实现从SpreadsheetDocument中，获取指定的工作表(或图表页)中，设置了格式条件(COLOR)的格式条件项信息
    /// </summary>
    public class ExcelParseParamOfFormatConditionXml : AbstractExcelParseParamOfFormatCondition
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("ExcelParseParamOfFormatConditionXml");
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            SpreadsheetDocument doc = obj as SpreadsheetDocument;
            if (doc == null)
            {
                throw new IllegalMarkParamException("ExcelParseParamOfFormatConditionXml", "不是要求的SpreadsheetDocument类型");
            }
            FormatConditionEnu formatCdtEnu = FormatConditionEnu.NotSupport;
            try
            {
                // Parsing ignores case, and any failure, including a null or unknown PropKey, maps
                // to NotSupport, which returns the error answer below.
                formatCdtEnu = (FormatConditionEnu)Enum.Parse(typeof(FormatConditionEnu), this.OpvbKey.PropKey, true);
            }
            catch (System.Exception)
            {
                formatCdtEnu = FormatConditionEnu.NotSupport;
            }
            KsAnswerOfString ksRes = new KsAnswerOfString();
            if (formatCdtEnu == FormatConditionEnu.NotSupport)
            {
                ksRes.ErrInfo = "不支持的属性类型！";
                return ksRes;
            }

            WorkbookPart wb = doc.WorkbookPart;
            // A name match wins; the alias lookup only runs when no sheet has exactly this name.
            Sheet currSheet = (from s in wb.Workbook.Descendants<Sheet>() where s.Name == SheetName select s).FirstOrDefault();
            if (currSheet == null)
            {
                currSheet = (from s in wb.Workbook.Descendants<Sheet>() where s.Id == ("rId" + this.SheetNameAlias) select s).FirstOrDefault();
                if (currSheet == null)
                {
                    ksRes.ErrInfo = "不存在'" + SheetName + "'Sheet";
                    return ksRes;
                }
            }
            // The sheet's Id is the relationship id inside the workbook part, so GetPartById
            // resolves it to the worksheet's own XML part.
            WorksheetPart worksheetPart = (WorksheetPart)wb.GetPartById(currSheet.Id);
            List<ConditionalFormattingRule> fomatConditions = worksheetPart.Worksheet.Descendants<ConditionalFormattingRule>().ToList();
            string condFomatCellAddress;
            DifferentialFormat differtialFmt;
            foreach (ConditionalFormattingRule fmtCdt in fomatConditions)
            {
                // A rule's parent conditionalFormatting element carries the space-separated range
                // list the rule applies to, such as "A1:C10 E1:E5".
                condFomatCellAddress = ((ConditionalFormatting)fmtCdt.Parent).SequenceOfReferences.InnerText;
                try
                {
                    // FormatId is a zero-based position in the stylesheet's differential formats.
                    // A missing FormatId, a missing styles part or an index past the end throws,
                    // and that rule is skipped entirely.
                    differtialFmt = wb.WorkbookStylesPart.Stylesheet.DifferentialFormats.Descendants<DifferentialFormat>().ToList()[Convert.ToInt32(fmtCdt.FormatId.Value)];
                }
                catch (System.Exception)
                {
                    continue;
                }

                // This is a substring test on the whole range list. For example, if Row + ":" +
                // Range is "A1:C10", a list "A1:C10 E1:E5" matches. Every matching rule writes the
                // answer, so when several rules match, the last one in document order wins.
                if (condFomatCellAddress.Contains(Row + ":" + Range))
                {
                    if (formatCdtEnu == FormatConditionEnu.FormatConditionsRank)
                    {
                        if (fmtCdt.Rank != null)
                        {
                            // A matching rule without a rank attribute leaves any earlier answer
                            // unchanged.
                            ksRes.KsAnswerTxt = fmtCdt.Rank.Value.ToString();
                        }
                    }
                    else if (formatCdtEnu == FormatConditionEnu.FormatConditionsColor)
                    {
                        if (differtialFmt.Font != null && differtialFmt.Font.Color != null && differtialFmt.Font.Color.Rgb != null)
                        {
                            ksRes.KsAnswerTxt = differtialFmt.Font.Color.Rgb.Value;
                        }
                    }
                    else if (formatCdtEnu == FormatConditionEnu.FormatConditionsBold)
                    {
                        if (differtialFmt.Font != null && differtialFmt.Font.Bold != null)
                        {
                            // In Open XML a bold element without a val attribute means bold is on,
                            // so a bare element is reported as "true".
                            ksRes.KsAnswerTxt = (differtialFmt.Font.Bold.Val == null) ? "true" : differtialFmt.Font.Bold.Val.Value.ToString();
                        }
                    }
                    else if (formatCdtEnu == FormatConditionEnu.FormatConditionsInteriorColor)
                    {
                        // The first background colour anywhere under the differential format is
                        // used, which in practice sits inside its fill.
                        BackgroundColor bgColor = differtialFmt.Descendants<BackgroundColor>().FirstOrDefault();
                        if (bgColor != null && bgColor.Rgb != null)
                        {
                            ksRes.KsAnswerTxt = bgColor.Rgb.Value;
                        }
                    }
                }

            }
            // If no rule matches, the answer comes back with neither text nor error set.
            return ksRes;
        }
    }
}
