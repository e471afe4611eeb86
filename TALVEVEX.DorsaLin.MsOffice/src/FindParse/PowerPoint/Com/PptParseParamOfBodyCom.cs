/*
 * Reads one presentation-level or slide-level property of a COM presentation, chosen by
 * OpvbKey.PropKey, and returns it as text in a KsAnswerOfString. The first switch answers keys
 * that need no slide (counts, sections, first slide number, file existence) and returns at once.
 * Every other key falls through: SlideNum is checked, and the second switch reads hyperlinks,
 * header and footer visibility or transition timing. Booleans come back as lowercase "true" or
 * "false". Failures set ErrInfo instead of throwing, except when the argument is not a
 * presentation.
 */
using System;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// 读取演示文稿整体的属性：幻灯片数、节、超链接、页脚中的编号与日期、起始编号、文件是否存在。
    /// </summary>
    public class PptParseParamOfBodyCom : AbstractPptParseParamOfBody
    {
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            _Presentation pres = obj as _Presentation;
            if (pres == null)
                throw new IllegalMarkParamException("PptParseParamOfBodyCom", "不是要求的MSPowerPoint._Presentation类型！");
            PptBodyEnum prop = PptBodyEnum.NotSupport;
            try
            {
                // Case-insensitive parse, and any failure becomes NotSupport so it is answered by
                // the first switch.
                prop = (PptBodyEnum)Enum.Parse(typeof(PptBodyEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                prop = PptBodyEnum.NotSupport;
            }
            KsAnswerOfString answer = new KsAnswerOfString();
            switch (prop)
            {
                case PptBodyEnum.SlideCountNums:
                    answer.KsAnswerTxt = pres.Slides.Count.ToString();
                    return answer;
                case PptBodyEnum.SectionCount:
                    answer.KsAnswerTxt = Convert.ToString(pres.SectionProperties.Count);
                    return answer;
                case PptBodyEnum.FindSectionName:
                    // Section indexes are 1-based. An out-of-range SectionNum gives an empty name,
                    // not an error; for example, SectionNum 3 with two sections returns "".
                    answer.KsAnswerTxt = SectionNum >= 1 && SectionNum <= pres.SectionProperties.Count ? Convert.ToString(pres.SectionProperties.Name(SectionNum)) : "";
                    return answer;
                case PptBodyEnum.SectionSlidesCount:
                    // An out-of-range section gives "0", so the answer is still a number.
                    answer.KsAnswerTxt = SectionNum >= 1 && SectionNum <= pres.SectionProperties.Count ? Convert.ToString(pres.SectionProperties.SlidesCount(SectionNum)) : "0";
                    return answer;
                case PptBodyEnum.FirstSlideNumber:
                    answer.KsAnswerTxt = Convert.ToString(pres.PageSetup.FirstSlideNumber);
                    return answer;
                case PptBodyEnum.IsExistFile:
                    // Find 为与考生文件同一文件夹中的文件名。
                    answer.KsAnswerTxt = File.Exists(Path.Combine(Convert.ToString(pres.Path), Find)).ToString().ToLower();
                    return answer;
                case PptBodyEnum.NotSupport:
                    answer.ErrInfo = "不支持的属性类型！";
                    return answer;
            }
            // Only slide-level keys get here. SlideNum is 1-based, so 0 or a value above the slide
            // count returns this error before Slides is indexed.
            if (SlideNum < 1 || pres.Slides.Count < SlideNum)
            {
                answer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return answer;
            }
            dynamic slide = pres.Slides[SlideNum];
            switch (prop)
            {
                case PptBodyEnum.HyperlinkContent:
                    answer.KsAnswerTxt = "";
                    // Each hyperlink whose display text contains Find overwrites the answer, so
                    // the last match wins. Address is used when set, otherwise SubAddress. An
                    // empty Find matches every link, and no match leaves "".
                    foreach (dynamic hyper in slide.Hyperlinks)
                    {
                        if (Convert.ToString(hyper.TextToDisplay).Contains(Find))
                            answer.KsAnswerTxt = string.IsNullOrEmpty(hyper.Address) ? hyper.SubAddress : hyper.Address;
                    }
                    break;
                case PptBodyEnum.SlideNumberVisible:
                    // Only msoTrue reads as "true"; false and mixed tri-states both give "false".
                    answer.KsAnswerTxt = slide.HeadersFooters.SlideNumber.Visible == MsoTriState.msoTrue ? "true" : "false";
                    break;
                case PptBodyEnum.DateAndTimeVisible:
                    answer.KsAnswerTxt = slide.HeadersFooters.DateAndTime.Visible == MsoTriState.msoTrue ? "true" : "false";
                    break;
                case PptBodyEnum.DisplayOnTitleSlide:
                    // This key reads the slide master's setting, not the chosen slide's, though
                    // SlideNum is still validated first.
                    answer.KsAnswerTxt = pres.SlideMaster.HeadersFooters.DisplayOnTitleSlide == MsoTriState.msoTrue ? "true" : "false";
                    break;
                case PptBodyEnum.AutoTransitionTime:
                    answer.KsAnswerTxt = Convert.ToString(slide.SlideShowTransition.AdvanceTime);
                    break;
                case PptBodyEnum.AutoTransitionDuration:
                    answer.KsAnswerTxt = Convert.ToString(slide.SlideShowTransition.Duration);
                    break;
                default:
                    // Reached by parsed keys that neither switch lists.
                    answer.ErrInfo = "不支持的属性类型！";
                    break;
            }
            return answer;
        }
    }
}
