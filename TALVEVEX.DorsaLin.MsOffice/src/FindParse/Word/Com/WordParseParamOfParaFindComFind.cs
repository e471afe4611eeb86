/*
 * Locates text in a Word document through the COM Find object and reads one font, paragraph or
 * position property of the match. WordParaFind narrows the search to one paragraph or the whole
 * content and passes the enum name as a key to FindAndRead. FindAndRead runs Find.Execute, answers
 * IsExists directly, and otherwise maps the key to a Range property. Results are strings, and on
 * failure the result is "" with the reason in errMsg.
 */
using System;
using System.Reflection;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using _Document = Microsoft.Office.Interop.Word._Document;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    public partial class WordParseParamOfParaFindCom
    {
        /// <summary>
        /// 在第 para 段（para 小于 1 时为全文）中查找 find，读取 type 指定的属性；出错时由 errMsg 给出原因。
        /// </summary>
        private string WordParaFind(_Document doc, int para, string find, WordParaFindEnum type, out string errMsg)
        {
            // A para of 0 or below searches doc.Content, the whole main text; a positive para
            // indexes Paragraphs from 1.
            Range range = para > 0 ? doc.Paragraphs[para].Range : doc.Content;
            // The enum member's name is the switch key in FindAndRead, so enum names and the case
            // labels there must match exactly.
            return FindAndRead(range, find, type.ToString(), out errMsg);
        }

        /// <summary>
        /// 在 range 中查找 find（为空时取整个 range）；找到后 range 即为找到的文字。IsExists 直接返回是否找到。
        /// </summary>
        private static string FindAndRead(Range range, string find, string propKey, out string errMsg)
        {
            errMsg = string.Empty;
            bool found = true;
            // An empty find skips the search: found stays true and the property is read over the
            // whole range, such as the entire paragraph.
            if (!string.IsNullOrEmpty(find))
            {
                object findText = find;
                object missing = Missing.Value;
                // Formatting criteria left on the Find object by earlier searches would otherwise
                // restrict the match.
                range.Find.ClearFormatting();
                // Only FindText is given, and every other option is Missing. On success Execute
                // moves range onto the matched text, so later reads apply to the first match only.
                found = range.Find.Execute(ref findText, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing);
            }
            // IsExists is answered before the not-found check, so a miss returns "false" rather
            // than an error.
            if (propKey == "IsExists")
                return found ? "true" : "false";
            if (!found)
            {
                errMsg = "未找到'" + find + "'";
                return string.Empty;
            }
            switch (propKey)
            {
                case "Points":
                    return Convert.ToString(range.Font.Size);
                case "Font":
                    return Convert.ToString(range.Font.NameFarEast);
                case "FontColor":
                    return Convert.ToString(range.Font.Color);
                case "ColorIndex":
                    return Convert.ToString(range.Font.ColorIndex);
                case "Bold":
                    // Word reports true as -1, so false and the mixed value both give "false"; the
                    // same holds for Italic, KeepWithNext and PageBreakBefore.
                    return range.Font.Bold == -1 ? "true" : "false";
                case "Italic":
                    return range.Font.Italic == -1 ? "true" : "false";
                case "Underline":
                    return Convert.ToString(range.Font.Underline);
                case "Alignment":
                    return Convert.ToString(range.ParagraphFormat.Alignment);
                case "SpaceBefore":
                    return Convert.ToString(range.ParagraphFormat.SpaceBefore);
                case "SpaceAfter":
                    return Convert.ToString(range.ParagraphFormat.SpaceAfter);
                case "LineUnitBefore":
                    return Convert.ToString(range.ParagraphFormat.LineUnitBefore);
                case "LineUnitAfter":
                    return Convert.ToString(range.ParagraphFormat.LineUnitAfter);
                case "LineSpacingRule":
                    return Convert.ToString(range.ParagraphFormat.LineSpacingRule);
                case "LineSpacingRule_1":
                    // LineSpacingRule_1 returns the LineSpacing amount, not the rule.
                    return Convert.ToString(range.ParagraphFormat.LineSpacing);
                case "CharacterFirstIndent":
                    return Convert.ToString(range.ParagraphFormat.CharacterUnitFirstLineIndent);
                case "CharacterLeftIndent":
                    return Convert.ToString(range.ParagraphFormat.CharacterUnitLeftIndent);
                case "CharacterRightIndent":
                    return Convert.ToString(range.ParagraphFormat.CharacterUnitRightIndent);
                case "KeepWithNext":
                    return range.ParagraphFormat.KeepWithNext == -1 ? "true" : "false";
                case "PageBreakBefore":
                    return range.ParagraphFormat.PageBreakBefore == -1 ? "true" : "false";
                case "OutlineLevel":
                    return Convert.ToString(range.ParagraphFormat.OutlineLevel);
                case "ParaStyle":
                    return Convert.ToString(range.ParagraphFormat.Style.NameLocal);
                case "PageNumber":
                    // This is the page number at the active end of the matched range.
                    return Convert.ToString(range.get_Information(WdInformation.wdActiveEndPageNumber));
                case "SectionNumber":
                    // This is the index of the first section the match lies in, so a match that
                    // crosses sections reports the earlier one.
                    return Convert.ToString(range.Sections[1].Index);
            }
            // Reached for any key without a case above, enum members included.
            errMsg = "不支持的属性类型！";
            return string.Empty;
        }
    }
}
