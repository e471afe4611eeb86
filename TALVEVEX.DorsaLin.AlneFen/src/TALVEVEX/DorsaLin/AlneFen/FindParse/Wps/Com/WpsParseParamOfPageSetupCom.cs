/*
 * Reads page-setup values from one section of a Word document, chosen by the property key. Header
 * text size, font and alignment are read from text that a Find search matches inside the chosen
 * header of the section. Page size and margins are converted from points to millimetres through
 * AlneFenConvert.PToMm. The background fill colour and the section's outside border style, width
 * and colour are returned as their raw values. The header kind comes from GetHeaderInfo, which
 * maps WpsHeaderFooterIndex to a Word header index.
 */
using System;
using System.Linq;

using Microsoft.Office.Interop.Word;

using System.Reflection;

using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.AlneFen.AlneFenCommon;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com
{
    public class WpsParseParamOfPageSetupCom : AbstractFindParseParam
    {
        ILogger log = LoggerClient.GetLogger(" TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com.WpsParseParamOfParaFindCom");

        public WpsParseParamOfPageSetupCom()
        {
            // Sections are numbered from 1, so by default the first section is read.
            this.SectionsNum = 1;
            // An index of 1 maps to the primary header in GetHeaderInfo.
            this.WpsHeaderFooterIndex = 1;
           
        }


        private int wpsHeaderFooterIndex;

        /// <summary>
        /// 页眉页脚位置
        /// </summary>
        public int WpsHeaderFooterIndex
        {
            get { return wpsHeaderFooterIndex; }
            set { wpsHeaderFooterIndex = value; }
        }
        private int sectionsNum;

        /// <summary>
        /// 节参数
        /// </summary>
        public int SectionsNum
        {
            get { return sectionsNum; }
            set { sectionsNum = value; }
        }

        private string find;

        /// <summary>
        /// 页眉 标题内容
        /// </summary>
        public string Find
        {
            get { return find; }
            set { find = value; }
        }

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            //PageSetup
            Microsoft.Office.Interop.Word._Document wps = (obj as Microsoft.Office.Interop.Word._Document);
            if (wps == null)
            {
                throw new CommonUtils.IllegalMarkParamException("WpsParseParamOfPageSetupCom",
                            "不是要求的WPS._Document类型");
            }
            KsWpsPageSetupEnum giveEnum = KsWpsPageSetupEnum.NotSupport;
            try
            {
                // The parse ignores case. A failure becomes NotSupport instead of an exception.
                giveEnum = (KsWpsPageSetupEnum)Enum.Parse(typeof(KsWpsPageSetupEnum), base.OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                giveEnum = KsWpsPageSetupEnum.NotSupport;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            if (giveEnum == KsWpsPageSetupEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            // Unlike the other checks, this one does not return. It sets ErrInfo and falls through
            // to return an answer with no text.
            if (wps.Sections.Count < this.SectionsNum)
            {
                ksAnswer.ErrInfo = "Section数量小于参数指定";
            }
            else {
                if (giveEnum == KsWpsPageSetupEnum.HeaderTextPoints || giveEnum == KsWpsPageSetupEnum.HeaderTextFontName || giveEnum == KsWpsPageSetupEnum.HeaderTextAlignment)
                {
                    // Missing.Value fills each optional COM argument of Find.Execute so that Word
                    // uses its defaults.
                    object missingValue = System.Reflection.Missing.Value;
                    Range wdFnd = wps.Sections[this.SectionsNum].Headers[this.GetHeaderInfo(this.WpsHeaderFooterIndex)].Range;

                    // The search text is trimmed first. A null Find throws here.
                    object findText = this.Find.Trim();
                    ///查找某一文本
                    if (wdFnd.Find.Execute(ref findText,
                              ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                              ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                              ref missingValue, ref missingValue, ref missingValue, ref missingValue))
                    {
                        // When Find.Execute succeeds, Word narrows the range to the matched text,
                        // so the attribute is read from that text and not from the whole header.
                        // When nothing matches, KsAnswerTxt stays unset.
                        ksAnswer.KsAnswerTxt = GetPageSetupAttribute(giveEnum, wdFnd);
                    }
                }
                else if (giveEnum == KsWpsPageSetupEnum.PageWidth)
                {//3页面宽度
                    // PToMm multiplies points by 10 and divides by 28.35, rounding to 2 decimals
                    // away from zero. For example, 595.3 points becomes 5953 / 28.35 = 209.98.
                    ksAnswer.KsAnswerTxt = AlneFenConvert.PToMm(wps.Sections[this.SectionsNum].PageSetup.PageWidth).ToString();

                }
                else if (giveEnum == KsWpsPageSetupEnum.PageHeight)
                {//4页面高度
                    ksAnswer.KsAnswerTxt = AlneFenConvert.PToMm(wps.Sections[this.SectionsNum].PageSetup.PageHeight).ToString();
                }
                else if (giveEnum == KsWpsPageSetupEnum.Page_TopMargin)
                {//16页边距 上(X)
                    ksAnswer.KsAnswerTxt = AlneFenConvert.PToMm(wps.Sections[this.SectionsNum].PageSetup.TopMargin).ToString();
                }
                else if (giveEnum == KsWpsPageSetupEnum.Page_BottomMargin)
                {//17页边距 下(X)
                    ksAnswer.KsAnswerTxt = AlneFenConvert.PToMm(wps.Sections[this.SectionsNum].PageSetup.BottomMargin).ToString();
                }
                else if (giveEnum == KsWpsPageSetupEnum.Page_LeftMargin)
                {//18页边距 左(X)
                    ksAnswer.KsAnswerTxt = AlneFenConvert.PToMm(wps.Sections[this.SectionsNum].PageSetup.LeftMargin).ToString();
                }
                else if (giveEnum == KsWpsPageSetupEnum.Page_RightMargin)
                {//19页边距 右(X)
                    ksAnswer.KsAnswerTxt = AlneFenConvert.PToMm(wps.Sections[this.SectionsNum].PageSetup.RightMargin).ToString();
                }
                else if (giveEnum == KsWpsPageSetupEnum.BackgroundForeColor)
                {//20页面背景填充色
                    // The background belongs to the whole document, so SectionsNum plays no part
                    // here. RGB is returned as a plain integer string.
                    ksAnswer.KsAnswerTxt = wps.Background.Fill.ForeColor.RGB.ToString();
                }
                else if (giveEnum == KsWpsPageSetupEnum.Page_BorderOutsideLineStyle)
                {//21页面边框 线型(X)
                    // Calling ToString on the enum gives the member name, or the number when the
                    // value is not a defined member.
                    ksAnswer.KsAnswerTxt = wps.Sections[this.SectionsNum].Borders.OutsideLineStyle.ToString();
                }
                else if (giveEnum == KsWpsPageSetupEnum.Page_BorderOutsideLineWidth)
                {//22页面边框 线宽(X)
                    ksAnswer.KsAnswerTxt = wps.Sections[this.SectionsNum].Borders.OutsideLineWidth.ToString();
                }
                else if (giveEnum == KsWpsPageSetupEnum.Page_BorderOutsideColor)
                {
                    ksAnswer.KsAnswerTxt = wps.Sections[this.SectionsNum].Borders.OutsideColor.ToString();
                }
            }
           
            return ksAnswer;
        }


        /// <summary>
        /// 获取指定属性值
        /// </summary>
        /// <param name="wpsEnu"></param>
        /// <param name="fndRange"></param>
        /// <returns></returns>
        private string GetPageSetupAttribute(KsWpsPageSetupEnum wpsEnu, Microsoft.Office.Interop.Word.Range fndRange)
        {
            string value = String.Empty;

            //18字体大小
            if (wpsEnu == KsWpsPageSetupEnum.HeaderTextPoints)
            {
                // Word reports 9999999 as the size when the range mixes several sizes, and that
                // case becomes a marker string. The value is then passed by reference to
                // Wps_FontNumb, which can rewrite it.
                value = fndRange.Font.Size == 9999999.0f ? "混合型" : fndRange.Font.Size.ToString();
                PublicFuncOfAlneFen.Wps_FontNumb(ref value);
            }
            //20字体
            else if (wpsEnu == KsWpsPageSetupEnum.HeaderTextFontName)
            {
                // NameFarEast is the East Asian font name, not the Latin one.
                value = fndRange.Font.NameFarEast.ToString();
            }
            //21段落对齐(X)
            else if (wpsEnu == KsWpsPageSetupEnum.HeaderTextAlignment)
            {
                value = fndRange.Paragraphs.Alignment.ToString();
            }

            return value;
        }

        /// <summary>
        /// Maps 1 to the primary header, 2 to the first-page header and 3 to the even-pages header.
        /// Any other number, including 0 or a negative number, falls back to primary.
        /// </summary>
        private WdHeaderFooterIndex GetHeaderInfo(int caseHeadIndex)
        {
            WdHeaderFooterIndex giveEnum = 0;
            switch (caseHeadIndex)
            {
                case 1:
                    (giveEnum) = Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary;
                    break;
                case 2:
                    (giveEnum) = Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage;
                    break;
                case 3:
                    (giveEnum) = Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages;
                    break;
                default:
                    (giveEnum) = Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary;
                    break;
            }
            return giveEnum;
        }
    }
}
