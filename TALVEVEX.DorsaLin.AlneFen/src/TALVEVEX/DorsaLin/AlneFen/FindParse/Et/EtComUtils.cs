/*
 * Shared helpers for the ET checks. They cast the scoring target to a workbook or throw, map a key
 * string to an enum, and find a worksheet, writing the not-found message into the caller's answer.
 */
using System;
using Microsoft.Office.Interop.Excel;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Et
{
    /// <summary>
    /// ET 各项检查共用：取工作簿、解析属性名、按名称（找不到再按从1开始的序号）找工作表。
    /// </summary>
    internal static class EtComUtils
    {
        public static _Workbook GetWorkbook(object obj, string who)
        {
            _Workbook wbk = obj as _Workbook;
            if (wbk == null)
                throw new IllegalMarkParamException(who, "不是要求的ET._Workbook类型！");
            return wbk;
        }

        /// <summary>
        /// 属性名不区分大小写；不认识的名称为 NotSupport（枚举的 0 值）。
        /// </summary>
        public static T ParseKey<T>(string propKey) where T : struct
        {
            T prop;
            // IsDefined is needed because TryParse also accepts numeric strings: "99" parses to 99
            // but is not a member, so it becomes default(T).
            return Enum.TryParse(propKey, true, out prop) && Enum.IsDefined(typeof(T), prop) ? prop : default(T);
        }

        /// <summary>
        /// 找不到工作表时在 answer.ErrInfo 中说明并返回 null。
        /// </summary>
        public static Worksheet FindSheet(_Workbook wbk, string sheetName, int sheetNameAlias, KsAnswerOfString answer)
        {
            foreach (Worksheet item in wbk.Worksheets)
            {
                if (item.Name.Equals(sheetName, StringComparison.OrdinalIgnoreCase))
                    return item;
            }
            // The position is used only when no name matched and must lie in 1..Count; for
            // example, 2 in a three-sheet workbook gives the second sheet.
            if (sheetNameAlias > 0 && wbk.Worksheets.Count >= sheetNameAlias)
                return (Worksheet)wbk.Worksheets[sheetNameAlias];
            answer.ErrInfo = "参数指定的sheet:'" + sheetName + "'不存在！";
            return null;
        }
    }
}
