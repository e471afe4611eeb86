/*
 * Reads one page-setup or header/footer property from an open Word document through COM interop
 * and returns it as a text answer. GetKsAnswer checks the argument type, turns the shared property
 * key into a WordPageSetupEnum and checks that the document has enough sections. It then
 * dispatches on that enum: length values go to GetWordMargin, header and footer values go to
 * GetHeaderInfo, and the rest are read inline. The section, the header/footer kind and the
 * inline-shape position come from the base-class properties SectionsNum, HeaderFooterIndex and
 * Find_TextFrameNum, so these must be set before the call. Unknown keys and too few sections are
 * reported in ErrInfo on the returned answer, while a wrong argument type throws.
 */
using System;
using System.Linq;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using MSWord = Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
   /// <summary>
   /// Word COM implementation of the page-setup parser; nearly every read targets
   /// doc.Sections[SectionsNum], a 1-based Word collection index that the base constructor sets to
   /// 1.
   /// </summary>
   public class WordParseParamOfPageSetupCom : AbstractWordParseParamOfPageSetup
    {
        ILogger log = LoggerClient.GetLogger("WordParseParamOfPageSetupCom");
       /// <summary>
       /// obj 应该是MSWord._Document类型
       /// </summary>
        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            //---------参数校验---------------
            MSWord._Document doc = obj as MSWord._Document;
            // The as-cast yields null both for a null obj and for any object that is not a
            // _Document, so both cases throw here.
            if (doc == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfPageSetupCom", "不是要求的MSWord._Document类型");
            }

            //---------------页面设置枚举-------------
            WordPageSetupEnum wordPsEnu = WordPageSetupEnum.NotSupport;
            try
            {
                // Parsing ignores case, so a key such as "paperwidth" maps to PaperWidth; a key
                // that names no member, or a null key, throws and falls back to NotSupport in the
                // catch.
                wordPsEnu = (WordPageSetupEnum)Enum.Parse(typeof(WordPageSetupEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                wordPsEnu = WordPageSetupEnum.NotSupport;
            }

            //-------------返回对象  包括题目答案和备注两部分---------------
            KsAnswerOfString ksAns = new KsAnswerOfString();

            if (wordPsEnu == WordPageSetupEnum.NotSupport)
            {
                // Unknown keys stop here with only ErrInfo set, before the document is touched.
                ksAns.ErrInfo = "不支持的属性类型！";
                return ksAns;
            }

            //---------------检查SECTION数量--------------
            if (doc.Sections.Count < SectionsNum)
            {
                // Most branches below read doc.Sections[SectionsNum], so a document with 2
                // sections and SectionsNum 3 is rejected here with an error text rather than
                // failing inside Word.
                ksAns.ErrInfo = "Section数量小于参数指定";
                return ksAns;
            }

            //---------------页面设置--------------
            if (wordPsEnu == WordPageSetupEnum.PaperWidth || wordPsEnu == WordPageSetupEnum.PaperHeight ||
                wordPsEnu == WordPageSetupEnum.Page_FooterDistanceCm || wordPsEnu == WordPageSetupEnum.Page_GutterCm ||
                wordPsEnu == WordPageSetupEnum.Page_HeaderDistanceCm || wordPsEnu == WordPageSetupEnum.Page_LeftMargin ||
                wordPsEnu == WordPageSetupEnum.Page_RightMargin || wordPsEnu == WordPageSetupEnum.Page_TopMargin ||
                wordPsEnu == WordPageSetupEnum.Page_BottomMargin
                )
            {
                // All nine length keys are resolved by GetWordMargin, which passes the point value
                // through MsOfficeConvert.PToCm and writes both the text and the centimetre label
                // onto ksAns itself.
                GetWordMargin(doc, ksAns, wordPsEnu);
            }
            else if(wordPsEnu == WordPageSetupEnum.Page_Margin)
            {
                // Raw point values of the four margins are space-separated in the fixed order top,
                // bottom, left, right, for example "72 72 90 90".
                string ss = doc.Sections[SectionsNum].PageSetup.TopMargin + " " + doc.Sections[SectionsNum].PageSetup.BottomMargin + " " + doc.Sections[SectionsNum].PageSetup.LeftMargin + " " + doc.Sections[SectionsNum].PageSetup.RightMargin;
                ksAns.KsAnswerTxt = ss.ToString();
                ksAns.KsAnswerDescription = " (单位:磅) ";
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_MarginCm)
            {
                // Uses the same top, bottom, left, right order as Page_Margin, but each value goes
                // through PToCm and is formatted with "f1", keeping one decimal place: 2.54 prints
                // as "2.5", with the decimal separator following the current culture.
                string margins = MsOfficeConvert.PToCm(doc.Sections[SectionsNum].PageSetup.TopMargin).ToString("f1") + " "
                    + MsOfficeConvert.PToCm(doc.Sections[SectionsNum].PageSetup.BottomMargin).ToString("f1") + " "
                    + MsOfficeConvert.PToCm(doc.Sections[SectionsNum].PageSetup.LeftMargin).ToString("f1") + " "
                    + MsOfficeConvert.PToCm(doc.Sections[SectionsNum].PageSetup.RightMargin).ToString("f1");

                ksAns.KsAnswerTxt = margins.ToString();
                ksAns.KsAnswerDescription = " (单位:厘米) ";
            }
            else if (wordPsEnu == WordPageSetupEnum.PaperSize)
            {
                // PaperSize is a Word enum, so the answer is its member name when the value is a
                // defined member rather than a number.
                ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.PaperSize.ToString();
            }
            else if (wordPsEnu == WordPageSetupEnum.MirrorMargins)
            {
                // The flag is read as an integer and negated, so -1 from Word becomes "1" and 0
                // stays "0"; the odd/even and first-page header/footer flags below use the same
                // pattern.
                ksAns.KsAnswerTxt = (Convert.ToInt32(doc.Sections[SectionsNum].PageSetup.MirrorMargins)*-1).ToString();
            }

            else if (wordPsEnu == WordPageSetupEnum.TwoPagesOnOne)
            {
                ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.TwoPagesOnOne.ToString();
            }
            else if (wordPsEnu == WordPageSetupEnum.PaperOrientation)
            {
                ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.Orientation.ToString();
            }
            else if (wordPsEnu == WordPageSetupEnum.PageNums)
            {
                // The page count comes from Word's statistics for the whole document, with
                // footnotes and endnotes included by the second argument; SectionsNum plays no
                // part here.
                ksAns.KsAnswerTxt = doc.ComputeStatistics(MSWord.WdStatistic.wdStatisticPages, true).ToString();
            }
            else if (wordPsEnu == WordPageSetupEnum.OddAndEvenPagesHeaderFooter)
            {
                ksAns.KsAnswerTxt = (Convert.ToInt32(doc.Sections[SectionsNum].PageSetup.OddAndEvenPagesHeaderFooter)*-1).ToString();
            }

            else if (wordPsEnu == WordPageSetupEnum.DifferentFirstPageHeaderFooter)
            {
                ksAns.KsAnswerTxt = (Convert.ToInt32(doc.Sections[SectionsNum].PageSetup.DifferentFirstPageHeaderFooter)*-1).ToString();
            }
            else if (wordPsEnu == WordPageSetupEnum.LinesPage)
            {
                ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.LinesPage.ToString();
            }

            else if (wordPsEnu == WordPageSetupEnum.Page_BorderOutsideLineStyle)
            {
                // The outside-border style is read for the whole section; when its text equals
                // "9999999", the single value is replaced by the per-border detail built in the
                // loop below.
                string result = doc.Sections[SectionsNum].Borders.OutsideLineStyle.ToString();  //輸出邊框的樣式
                if (result == "9999999")
                {
                    string outLineStyle = "线型：";
                    string artWidth = "";
                    // k counts the borders in enumeration order and picks the Top, Left, Bottom or
                    // Right label for the first four; any further border only gets its style
                    // number appended.
                    int k = 0;
                    foreach (var item in doc.Sections[SectionsNum].Borders)
                    {
                        switch (k)
                        {
                            case 0:
                                outLineStyle += "Top:";
                                // Art style and art width are taken from the first enumerated
                                // border only.
                                artWidth += "艺术型:" + ((MSWord.Border)item).ArtStyle + "|";
                                artWidth += "宽度:" + ((MSWord.Border)item).ArtWidth + "|";
                                break;
                            case 1:
                                outLineStyle += "Left:";
                                break;
                            case 2:
                                outLineStyle += "Bottom:";
                                break;
                            case 3:
                                outLineStyle += "Right:";
                                break;
                        }
                        // Each border adds its line style as an integer plus a "|" separator,
                        // giving text like "线型：Top:1|Left:1|Bottom:1|Right:1|".
                        outLineStyle += Convert.ToInt32(((MSWord.Border)item).LineStyle).ToString() + "|"; //1.0代表Single線
                        k++;
                    }
                    // The art text is appended after all line styles, not next to the Top entry.
                    result = outLineStyle + artWidth;
                }
                ksAns.KsAnswerTxt = result;

            }
            else if (wordPsEnu == WordPageSetupEnum.Page_BorderOutsideLineWidth)
            {
                ksAns.KsAnswerTxt = doc.Sections[SectionsNum].Borders.OutsideLineWidth.ToString();
              
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_BorderOutsideColor)
            {
                ksAns.KsAnswerTxt = doc.Sections[SectionsNum].Borders.OutsideColor.ToString();
               
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_BorderShadow)
            {
                // Unlike MirrorMargins, no negation is applied to the shadow flag.
                ksAns.KsAnswerTxt = Convert.ToInt32(doc.Sections[SectionsNum].Borders.Shadow).ToString();
               
            }

            else if (wordPsEnu == WordPageSetupEnum.Page_GutterPos)
            {
                ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.GutterPos.ToString();
            }
            else if (wordPsEnu == WordPageSetupEnum.PageVerticalAlignment)
            {
                ksAns.KsAnswerTxt = doc.Sections[SectionsNum].PageSetup.VerticalAlignment.ToString();
            }

            //---------------页眉页脚设置--------------
            else if (wordPsEnu == WordPageSetupEnum.HeaderText ||
                wordPsEnu == WordPageSetupEnum.FooterText ||
                wordPsEnu == WordPageSetupEnum.FooterTextAlignment ||
                wordPsEnu == WordPageSetupEnum.FooterPageNumbersStyle ||
                wordPsEnu == WordPageSetupEnum.StartingNumber ||
                wordPsEnu == WordPageSetupEnum.FooterPageNumbersCount ||
                wordPsEnu == WordPageSetupEnum.FooterShowFirstPageNumber ||
                wordPsEnu == WordPageSetupEnum.RestartNumberingAtSection ||
                wordPsEnu == WordPageSetupEnum.HeaderShapeWidth ||
                wordPsEnu == WordPageSetupEnum.HeaderShapeHeight ||
                wordPsEnu == WordPageSetupEnum.HeaderBorderBottomWidth ||
                wordPsEnu == WordPageSetupEnum.HeaderBorderBottomColor ||
                wordPsEnu == WordPageSetupEnum.HeaderBorderBottomStyle ||
                wordPsEnu == WordPageSetupEnum.Page_BorderShadow ||
                wordPsEnu == WordPageSetupEnum.HeaderStartingNumber ||
                wordPsEnu == WordPageSetupEnum.FooterStartingNumber ||
                wordPsEnu == WordPageSetupEnum.HeaderPageNumberStyle ||
                wordPsEnu == WordPageSetupEnum.HeaderPoints ||
                wordPsEnu == WordPageSetupEnum.HeaderFont ||
                wordPsEnu == WordPageSetupEnum.HeaderTextAlignment ||
                wordPsEnu == WordPageSetupEnum.FooterPageShapeStyleNum ||
                wordPsEnu == WordPageSetupEnum.FooterPageShapeStyle
                )
            {
                // GetHeaderInfo starts from an empty string, so a key without its own branch there
                // yields an empty answer with no ErrInfo.
                ksAns.KsAnswerTxt = this.GetHeaderInfo(doc, wordPsEnu);
            }
            else if (wordPsEnu == WordPageSetupEnum.IsHeaderExist)
            {
                // Existence is inferred from the stripped header text: "True" when any
                // non-whitespace character remains, "False" for an empty or blank header.
                ksAns.KsAnswerTxt = (!string.IsNullOrWhiteSpace(this.GetHeaderInfo(doc, WordPageSetupEnum.HeaderText))).ToString();
            }
            else if (wordPsEnu == WordPageSetupEnum.IsFooterExist)
            {
                // Same test as IsHeaderExist, applied to the footer text of the same section and
                // index.
                ksAns.KsAnswerTxt = (!string.IsNullOrWhiteSpace(this.GetHeaderInfo(doc, WordPageSetupEnum.FooterText))).ToString();
            }
            
           
            else
            {
                // Keys that parse to a valid member but match no branch above end here with
                // ErrInfo set.
                ksAns.ErrInfo = "此属性解析未实现!";
                return ksAns;
            }

            return ksAns;
        }

       /// <summary>
        /// 获取页眉页脚信息
       /// </summary>
       /// <param name="doc"> 类型必须是MSWord._Document  不是的话运行时出错</param>
       /// <param name="HeaderEnu">页眉页脚类型  </param>
       /// <returns></returns>
       string GetHeaderInfo(MSWord._Document doc, WordPageSetupEnum HeaderEnu)
        {
            string tempSt = "";
            MSWord.WdHeaderFooterIndex wdHeaderFooterIndex = new MSWord.WdHeaderFooterIndex();
            // HeaderFooterIndex 1, 2 or 3 selects primary, first-page or even-page headers and
            // footers; any other value leaves the index at the enum's zero value, which Headers[]
            // and Footers[] then receive.
            switch (HeaderFooterIndex)
            {
                case 1:
                    wdHeaderFooterIndex = MSWord.WdHeaderFooterIndex.wdHeaderFooterPrimary;
                    break;
                case 2:
                    wdHeaderFooterIndex = MSWord.WdHeaderFooterIndex.wdHeaderFooterFirstPage;
                    break;
                case 3:
                    wdHeaderFooterIndex = MSWord.WdHeaderFooterIndex.wdHeaderFooterEvenPages;
                    break;
            }

            //-----------页眉页脚通用信息---------------
            if (HeaderEnu == WordPageSetupEnum.HeaderText || HeaderEnu == WordPageSetupEnum.FooterText)
            {
                if (HeaderEnu == WordPageSetupEnum.HeaderText)
                {
                    // Paragraph marks, line feeds and \a characters are stripped, so a header
                    // whose range text is "Title\r" yields "Title".
                    tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.Text.Replace("\r", "").Replace("\n", "").Replace("\a", "");
                }
                else if (HeaderEnu == WordPageSetupEnum.FooterText)
                {
                    tempSt = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].Range.Text.Replace("\r", "").Replace("\n", "").Replace("\a", "");

                }
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterTextAlignment)
            {
                MSWord.Paragraphs pps = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].Range.Paragraphs;
                // Each paragraph's alignment is appended as its enum name with a trailing "|", so
                // two centred paragraphs give "wdAlignParagraphCenter|wdAlignParagraphCenter|";
                // unlike the shape list, the trailing separator is kept.
                foreach (MSWord.Paragraph p in pps)
                {
                    tempSt += p.Alignment + "|";
                }
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterPageNumbersStyle)
            {
                tempSt = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].PageNumbers.NumberStyle.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.StartingNumber)
            {
                // StartingNumber and FooterStartingNumber read the same footer property, so both
                // keys give the same answer.
                tempSt = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].PageNumbers.StartingNumber.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.RestartNumberingAtSection)
            {
                tempSt = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].PageNumbers.RestartNumberingAtSection.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterPageNumbersCount)
            {
                tempSt = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].PageNumbers.Count.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterShowFirstPageNumber)
            {
                tempSt = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].PageNumbers.ShowFirstPageNumber.ToString();
      
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderStartingNumber)
            {
                // Header page-number values come from Headers instead of Footers, using the same
                // section and index.
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].PageNumbers.StartingNumber.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderPageNumberStyle)
            {
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].PageNumbers.NumberStyle.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.FooterStartingNumber)
            {
                tempSt = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].PageNumbers.StartingNumber.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderShapeWidth)
            {
                // Find_TextFrameNum picks the inline shape in the header range by its 1-based
                // position.
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.InlineShapes[Find_TextFrameNum].Width.ToString();
            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderShapeHeight)
            {
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.InlineShapes[Find_TextFrameNum].Height.ToString();
            }

            else if (HeaderEnu == WordPageSetupEnum.HeaderBorderBottomWidth)
            {
                // The header's bottom border is read from the header range's Borders, not from the
                // section page borders used in GetKsAnswer.
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.Borders[MSWord.WdBorderType.wdBorderBottom].LineWidth.ToString();

            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderBorderBottomColor)
            {
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.Borders[MSWord.WdBorderType.wdBorderBottom].Color.ToString();

            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderBorderBottomStyle)
            {
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.Borders[MSWord.WdBorderType.wdBorderBottom].LineStyle.ToString();

            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderPoints)
            {
                // Font size and name are read for the whole header range at once rather than per
                // paragraph.
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.Font.Size.ToString();

            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderFont)
            {
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.Font.Name.ToString();

            }
            else if (HeaderEnu == WordPageSetupEnum.HeaderTextAlignment)
            {
                // Alignment is read from the Paragraphs collection as a whole, unlike
                // FooterTextAlignment, which lists each paragraph separately.
                tempSt = doc.Sections[SectionsNum].Headers[wdHeaderFooterIndex].Range.Paragraphs.Alignment.ToString();

            }

            else if (HeaderEnu == WordPageSetupEnum.FooterPageShapeStyleNum)
            {
                // Counts the footer's Shapes collection, which is separate from the InlineShapes
                // used for the header width and height.
                tempSt = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].Shapes.Count.ToString();

            }
            else if (HeaderEnu == WordPageSetupEnum.FooterPageShapeStyle)
            {
                MSWord.Shapes shapes = doc.Sections[SectionsNum].Footers[wdHeaderFooterIndex].Shapes;
                foreach (MSWord.Shape shape in shapes)
                {
                    tempSt += shape.Name + "|";
                }
                // Only the separator needs trimming: "Box1|Box2|" becomes "Box1|Box2", and a
                // footer with no shapes leaves "".
                tempSt = tempSt.Trim(new char[] { '|' });
            }
            
            return tempSt;
        }
        
        /// <summary>
        /// 获取页面大小和边框大小
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ksAns"></param>
        /// <param name="wordPsEnu"></param>
        void GetWordMargin(MSWord._Document doc, KsAnswerOfString ksAns,  WordPageSetupEnum wordPsEnu)
        {
            // iPt stays 0 for a key not listed below; the caller only passes the nine keys handled
            // here, so each call matches one branch.
            float iPt = 0;
            if (wordPsEnu == WordPageSetupEnum.PaperWidth)
            {
                iPt = doc.Sections[SectionsNum].PageSetup.PageWidth;
            }
            else if (wordPsEnu == WordPageSetupEnum.PaperHeight)
            {
                iPt = doc.Sections[SectionsNum].PageSetup.PageHeight;
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_TopMargin)
            {
                iPt = doc.Sections[SectionsNum].PageSetup.TopMargin;
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_BottomMargin)
            {
                iPt = doc.Sections[SectionsNum].PageSetup.BottomMargin;
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_LeftMargin)
            {
                iPt = doc.Sections[SectionsNum].PageSetup.LeftMargin;
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_RightMargin)
            {
                iPt = doc.Sections[SectionsNum].PageSetup.RightMargin;
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_GutterCm)
            {
                // The Cm-suffixed keys read point values like the others; the conversion to
                // centimetres happens once, after the chain.
                iPt = doc.Sections[SectionsNum].PageSetup.Gutter;
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_HeaderDistanceCm)
            {
                iPt = doc.Sections[SectionsNum].PageSetup.HeaderDistance;
            }
            else if (wordPsEnu == WordPageSetupEnum.Page_FooterDistanceCm)
            {
                iPt = doc.Sections[SectionsNum].PageSetup.FooterDistance;
            }

            // Unlike Page_MarginCm, the result is written with default double formatting rather
            // than "f1", so it is not rounded to one decimal.
            double d = MsOfficeConvert.PToCm(iPt);
            //-----------答案---------------
            ksAns.KsAnswerTxt = d.ToString();
            ksAns.KsAnswerDescription = " (单位:厘米) ";
        }

    }
}
