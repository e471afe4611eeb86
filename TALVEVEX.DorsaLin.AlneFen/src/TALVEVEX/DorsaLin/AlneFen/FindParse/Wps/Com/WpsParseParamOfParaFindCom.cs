/*
 * Reads one font or paragraph property of a candidate's WPS document through the Word interop
 * types. GetKsAnswer maps OpvbKey.PropKey to a KsWpsPropKeyEnum value and picks paragraph Para or
 * the whole content as the range. When Find is given, a text search narrows that range to the
 * match. Existence keys are answered from the search result alone; every other key reads its
 * property from the narrowed range as text. Problems are reported through ErrInfo, except a wrong
 * target type, which throws.
 */
using System;
using System.Reflection;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com
{
    /// <summary>
    /// 段落查找：在第 Para 段（小于 1 时为全文）中查找 Find（为空时取整段），读取找到的文字的字体或段落属性。
    /// </summary>
    public class WpsParseParamOfParaFindCom : AbstractFindParseParam
    {
        public int Para { get; set; }
        public string Find { get; set; }
        public int Count { get; set; }

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Document doc = obj as _Document;
            if (doc == null)
            {
                throw new IllegalMarkParamException("WpsParseParamOfParaFindCom", "不是要求的WPS._Document类型");
            }
            KsWpsPropKeyEnum prop = KsWpsPropKeyEnum.NotSupport;
            try
            {
                prop = (KsWpsPropKeyEnum)Enum.Parse(typeof(KsWpsPropKeyEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = KsWpsPropKeyEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            if (prop == KsWpsPropKeyEnum.NotSupport)
            {
                answer.ErrInfo = "不支持的属性类型！";
                return answer;
            }
            // Only the upper bound is checked, so a Para of 0 or less passes and selects the whole
            // content below. For example, Para 5 in a four-paragraph document stops here.
            if (Para > doc.Paragraphs.Count)
            {
                answer.ErrInfo = "考生文档段落数量小于指定段落参数！";
                return answer;
            }
            Range range = Para > 0 ? doc.Paragraphs[Para].Range : doc.Content;
            bool found = true;
            if (!string.IsNullOrEmpty(Find))
            {
                object findText = Find;
                object missing = Missing.Value;
                // Runs the search with only the text given and every other option at its default.
                // When it succeeds, Word moves range onto the found text, so the property reads
                // below apply to the match rather than the whole paragraph. On failure, range is
                // left as it was.
                found = range.Find.Execute(ref findText, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing);
            }
            // This is checked before the not-found test so that missing text gives a "false"
            // answer rather than an error. With Find empty, found stays true.
            if (prop == KsWpsPropKeyEnum.IsExists || prop == KsWpsPropKeyEnum.IsExistsFindContent)
            {
                answer.KsAnswerTxt = found ? "true" : "false";
                return answer;
            }
            if (!found)
            {
                answer.ErrInfo = "未找到'" + Find + "'";
                return answer;
            }
            switch (prop)
            {
                case KsWpsPropKeyEnum.Points:
                    // Numeric properties become text through Convert.ToString in the current
                    // culture's number format.
                    answer.KsAnswerTxt = Convert.ToString(range.Font.Size);
                    break;
                case KsWpsPropKeyEnum.Font:
                    // NameFarEast is the East Asian font name, so this returns the Chinese font
                    // set on the text rather than the Latin one.
                    answer.KsAnswerTxt = Convert.ToString(range.Font.NameFarEast);
                    break;
                case KsWpsPropKeyEnum.Color:
                    answer.KsAnswerTxt = Convert.ToString(range.Font.Color);
                    break;
                case KsWpsPropKeyEnum.ColorIndex:
                    answer.KsAnswerTxt = Convert.ToString(range.Font.ColorIndex);
                    break;
                case KsWpsPropKeyEnum.Bold:
                    // Word reports true as -1, false as 0, and a mixed selection as a separate
                    // undefined value, so text that is only partly bold gives "false".
                    answer.KsAnswerTxt = range.Font.Bold == -1 ? "true" : "false";
                    break;
                case KsWpsPropKeyEnum.Italic:
                    answer.KsAnswerTxt = range.Font.Italic == -1 ? "true" : "false";
                    break;
                case KsWpsPropKeyEnum.Underline:
                    answer.KsAnswerTxt = Convert.ToString(range.Font.Underline);
                    break;
                case KsWpsPropKeyEnum.Alignment:
                    // Enum-valued properties convert to the member name; for example, centred text
                    // gives "wdAlignParagraphCenter".
                    answer.KsAnswerTxt = Convert.ToString(range.ParagraphFormat.Alignment);
                    break;
                case KsWpsPropKeyEnum.SpaceBefore:
                    answer.KsAnswerTxt = Convert.ToString(range.ParagraphFormat.SpaceBefore);
                    break;
                case KsWpsPropKeyEnum.SpaceAfter:
                    answer.KsAnswerTxt = Convert.ToString(range.ParagraphFormat.SpaceAfter);
                    break;
                case KsWpsPropKeyEnum.LineUnitBefore:
                    answer.KsAnswerTxt = Convert.ToString(range.ParagraphFormat.LineUnitBefore);
                    break;
                case KsWpsPropKeyEnum.LineUnitAfter:
                    answer.KsAnswerTxt = Convert.ToString(range.ParagraphFormat.LineUnitAfter);
                    break;
                case KsWpsPropKeyEnum.CharacterFirstIndent:
                    answer.KsAnswerTxt = Convert.ToString(range.ParagraphFormat.CharacterUnitFirstLineIndent);
                    break;
                case KsWpsPropKeyEnum.KeepWithNext:
                    answer.KsAnswerTxt = range.ParagraphFormat.KeepWithNext == -1 ? "true" : "false";
                    break;
                case KsWpsPropKeyEnum.PageBreakBefore:
                    answer.KsAnswerTxt = range.ParagraphFormat.PageBreakBefore == -1 ? "true" : "false";
                    break;
                case KsWpsPropKeyEnum.OutlineLevel:
                    answer.KsAnswerTxt = Convert.ToString(range.ParagraphFormat.OutlineLevel);
                    break;
                case KsWpsPropKeyEnum.ParaStyle:
                    answer.KsAnswerTxt = Convert.ToString(range.ParagraphFormat.Style.NameLocal);
                    break;
                case KsWpsPropKeyEnum.PageNumber:
                    // Gives the page number at the end of the range, so a match that spans a page
                    // break reports the later page.
                    answer.KsAnswerTxt = Convert.ToString(range.get_Information(WdInformation.wdActiveEndPageNumber));
                    break;
                default:
                    // Parsed keys that have no case here get the same message as an unknown key.
                    answer.ErrInfo = "不支持的属性类型！";
                    break;
            }
            return answer;
        }
    }
}
