/*
 * Reads a property of a worksheet tab from a COM Excel workbook and returns it as a string answer.
 * The key in OpvbKey.PropKey is parsed into WorkSheetTabEnu, and an unknown key becomes
 * NotSupport. Some properties are answered from the sheet collection alone: a sheet found by
 * position, a pipe-separated list of names, or whether a name exists. The rest first pick one
 * worksheet, by name or by the 1-based SheetNameAlias position, and then read its tab color,
 * visibility or gridline setting. Problems go into ErrInfo; only an argument of the wrong type
 * throws.
 */
using System;
using System.Linq;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.ExcelParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.Log;
using Microsoft.Office.Core;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com
{
    using Excel=Microsoft.Office.Interop.Excel;

    /// <summary>
    /// 解析Excel参数工作薄(WorkSheetTab)的实现类
    /// </summary>
    public class ExcelParseParamOfWorkSheetTabCom:AbstractExcelParseParamOfWorkSheetTab
    {

        /// <summary>
        /// 获取对应具体实现对象的答案
        /// </summary>
        /// <param name="obj">具体实现的对象类型</param>
        /// <param name="scoringResourcePath">评分资源基本路径</param>
        /// <returns>返回具体答案属性的值</returns>
        public override IKsAnswer GetKsAnswer(object obj,string scoringResourcePath)
        {
            // Only a workbook interface is accepted; anything else throws instead of returning an
            // answer with ErrInfo.
            Excel._Workbook rn = obj as Excel._Workbook;
            if (rn == null)
            {
                throw new IllegalMarkParamException("ExcelParseParamOfWorkSheetTabCom", "不是要求的MSExcel._Workbook类型！");
            }
            WorkSheetTabEnu prop = WorkSheetTabEnu.NotSupport;
            try
            {
                // The parse ignores case; a key that names no member throws and is mapped to
                // NotSupport in the catch.
                prop = (WorkSheetTabEnu)(Enum.Parse(typeof(WorkSheetTabEnu), OpvbKey.PropKey, true)); 
            }
            catch (Exception e)
            {
                prop = WorkSheetTabEnu.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == WorkSheetTabEnu.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }

            bool isExistSheet = false;
            //根据数字查找
            if (prop == WorkSheetTabEnu.WookbookNum)
            {
                // COM worksheet indexes start at 1, so a SheetNum equal to Count selects the last
                // sheet.
                if (SheetNum > rn.Worksheets.Count)
                {
                    answer.ErrInfo = "在Excel文件中查找的第" + SheetNum + "工作薄不存在！";
                    return answer;
                }
                else
                {
                    string sheetNameVal = rn.Worksheets[SheetNum].Name;
                    answer.KsAnswerTxt = sheetNameVal;
                    return answer;
                }
            }
            else if (prop == WorkSheetTabEnu.WookbookLst)
            {
                // SheetName holds names separated by pipes, and empty pieces are dropped, so
                // "A||B" gives ["A","B"].
                string[] strSheetName=SheetName.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                answer.KsAnswerTxt = "";
                // The outer loop follows the workbook's sheet order, not the list order, so the
                // list "B|A" against sheets ordered A,B yields "A|B". Each sheet adds at most one
                // entry, written as it is spelled in the list.
                foreach (Excel.Worksheet sheet in rn.Worksheets)
                {
                    foreach (String str in strSheetName)
                    {
                        if (sheet.Name.Trim().Equals(str, StringComparison.OrdinalIgnoreCase))
                        {
                            answer.KsAnswerTxt += str+"|";
                            break;
                        }
                    }
                }
                // Removes the trailing separator, leaving for example "A|B", or an empty string
                // when nothing matched.
                answer.KsAnswerTxt=answer.KsAnswerTxt.Trim(new char[] { '|' });
                answer.KsAnswerDescription = "工作表["+SheetName +"]的显示顺序";
                return answer;
            }
            String result = string.Empty;
            //获取查询工作薄的名称
            foreach (Excel.Worksheet sheet in rn.Worksheets)
            {
                // Sheet names are trimmed and compared without regard to case, but result keeps
                // the sheet's real name so that the later Worksheets[result] lookup finds it.
                if (sheet.Name.Trim().Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                {
                    result = sheet.Name;
                    isExistSheet = true;
                    break;
                }
            }
            //判断是否存在
            if (prop == WorkSheetTabEnu.Wookbook)
            {
                if (isExistSheet)
                {
                    answer.KsAnswerTxt = "true";
                    answer.KsAnswerDescription = "工作表存在";
                }
                else
                {
                    answer.KsAnswerTxt = "false";
                    answer.KsAnswerDescription = "工作表不存在";
                }

                return answer;
            }

            //根据参数SheetName确定工作薄
            Excel.Worksheet tmpSpSheet = null;
            // When no sheet has the name, SheetNameAlias serves as a fallback position; alias 2 in
            // a workbook of three sheets picks the second sheet, while alias 0 or 4 gives ErrInfo.
            if (!isExistSheet)
            {
                //如果查询的sheettab 不存在，并且别名大于0
                if (SheetNameAlias > 0 && rn.Worksheets.Count >= SheetNameAlias)
                {
                    tmpSpSheet = (Excel.Worksheet)rn.Worksheets[SheetNameAlias];
                }
                else
                {
                    answer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                    return answer;
                }
            }
            else
            {
                tmpSpSheet = (Excel.Worksheet)rn.Worksheets[result];
            }
            //获取工作表标签
            if (prop == WorkSheetTabEnu.WorkSheetTabColor)
            {
                // -4142 is the value of xlColorIndexNone; checking both the number and the name
                // catches either text form that ColorIndex may produce.
                if ("-4142".Equals(tmpSpSheet.Tab.ColorIndex.ToString()) || "xlColorIndexNone".Equals(tmpSpSheet.Tab.ColorIndex.ToString()))
                {
                    answer.KsAnswerTxt = "未设置标签颜色";
                }
                else
                {
                    // Color is the tab's RGB value, rendered as decimal text.
                    answer.KsAnswerTxt = tmpSpSheet.Tab.Color.ToString();
                }
            }
            else if (prop == WorkSheetTabEnu.IsHide)
            {
                switch (tmpSpSheet.Visible)
                {
                    case Excel.XlSheetVisibility.xlSheetVisible:
                        answer.KsAnswerTxt = "Show";
                        break;
                    case Excel.XlSheetVisibility.xlSheetHidden:
                        answer.KsAnswerTxt = "Hide";
                        break;
                    // Any other visibility value, such as xlSheetVeryHidden, maps to "VeryHide".
                    default:
                        answer.KsAnswerTxt = "VeryHide";
                        break;
                }
            }
            //是否显示网格线
            else if (prop == WorkSheetTabEnu.DisplayGridlines)
            {
                // Gridline display belongs to the window rather than the sheet, so the sheet is
                // activated first; without that, Windows[1] would report on whichever sheet was
                // already active.
                tmpSpSheet.Activate();
                answer.KsAnswerTxt = rn.Windows[1].DisplayGridlines.ToString();
                return answer;
            }
            // The WorkSheetTabColor and IsHide answers fall through to this return.
            return answer;
        }
    }
}
