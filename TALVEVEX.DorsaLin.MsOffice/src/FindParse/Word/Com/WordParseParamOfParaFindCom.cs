/*
 * Reads one formatting or content property from a Word document through COM interop and returns it
 * as a string answer. GetKsAnswer takes the document as an object and turns the key in OpvbKey
 * into a WordParaFindEnum value. It checks Para against the paragraph count and then dispatches on
 * the key. Paragraph-level keys go to WordParaFind; style, field, index and footnote keys are read
 * here by walking doc.Styles, doc.Fields, doc.Indexes or doc.Footnotes. The inherited values Para,
 * Find, Count, Define1 and Define2 steer the branches: Find names a style or a text to match, and
 * Count picks a border side, an index or a sequence number.
 */
using System;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using Microsoft.Office.Interop.Word;
using System.Text.RegularExpressions;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using _Document = Microsoft.Office.Interop.Word._Document;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    /// <summary>
    /// 获取文档段落属性参数
    /// </summary>
    /// <example>
    /// 2011/1/18 9:16:08 add 增加FootnotesText属性
    /// </example>
    public partial class WordParseParamOfParaFindCom : AbstractWordParseParamOfParaFind
    {
        ILogger log = LoggerClient.GetLogger("WordParseParamOfParaFindCom");
        /// <summary>
        /// Builds a KsAnswerOfString in which either KsAnswerTxt holds the value read or ErrInfo
        /// holds a reason, so callers must look at ErrInfo before trusting the text. The one thrown
        /// exception is for an argument that is not a document. An unknown key, a document with no
        /// paragraphs or a Para past the last paragraph each return early with ErrInfo set.
        /// </summary>
        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj,string scoringResourcePath)
        {
            // The as-cast gives null both for a null argument and for any object that is not a
            // Word _Document, so both cases end in the exception below.
            _Document doc = obj as _Document;
            if (doc == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfParaFindCom","不是要求的MSWord._Document类型");
            }
            WordParaFindEnum type = WordParaFindEnum.NotSupport;
            try
            {
                // Parsing ignores case, so a key such as "fontcolor" selects FontColor. A null key
                // or one that names no member makes Enum.Parse throw, and the catch turns that
                // into NotSupport so the method answers with an error instead of failing.
                type = (WordParaFindEnum)Enum.Parse(typeof(WordParaFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                type = WordParaFindEnum.NotSupport;
            }

            KsAnswerOfString ksa = new KsAnswerOfString();
            if (type == WordParaFindEnum.NotSupport)
            {
                ksa.ErrInfo = "不支持的属性类型！";
                return ksa;
            }
            // The paragraph count bounds Para. A Para of zero or below passes this check, and
            // GetDocRange below treats such a value as the whole document rather than one
            // paragraph.
            Paragraphs oFindPara = doc.Paragraphs;
            int paraCount = oFindPara.Count;
            if (paraCount == 0)
            {
                ksa.ErrInfo = "段落数为0！";
                return ksa;
            }
            else if (Para > 0 && Para > paraCount)
            {
                ksa.ErrInfo = "考生文档段落数量小于指定段落参数！";
                return ksa;
            }
            //处理是段落对象属性的单参数问题
            if (type == WordParaFindEnum.Font || type == WordParaFindEnum.FontColor || type == WordParaFindEnum.Points || type == WordParaFindEnum.ColorIndex || type == WordParaFindEnum.Bold || type == WordParaFindEnum.Italic || type == WordParaFindEnum.Underline || type == WordParaFindEnum.UnderlineColor || type == WordParaFindEnum.ColorIndex || type == WordParaFindEnum.IsExists || type == WordParaFindEnum.HorizontalPositionRelativeToPage
                || type == WordParaFindEnum.LineUnitBefore || type == WordParaFindEnum.LineUnitAfter || type == WordParaFindEnum.LineSpacingRule_1 || type == WordParaFindEnum.LineSpacingRule || type == WordParaFindEnum.Alignment || type == WordParaFindEnum.KeepWithNext || type == WordParaFindEnum.SpaceBefore || type == WordParaFindEnum.SpaceAfter || type == WordParaFindEnum.CharacterFirstIndent || type == WordParaFindEnum.LineSpacingRule_2 || type == WordParaFindEnum.FootnoteNumberStyle || type == WordParaFindEnum.SectionNumber
                || type == WordParaFindEnum.AdjustedPageNumber || type == WordParaFindEnum.IsTextExistOfPage || type == WordParaFindEnum.FontColorFromScheme || type == WordParaFindEnum.FontRBGColorFromScheme || type == WordParaFindEnum.IsBorderBottomVisible || type == WordParaFindEnum.CharacterLeftIndent || type == WordParaFindEnum.CharacterRealLeftIndent || type == WordParaFindEnum.CharacterRightIndent || type == WordParaFindEnum.ParaStyle || type == WordParaFindEnum.SpaceBeforeAuto || type == WordParaFindEnum.SpaceAfterAuto || type == WordParaFindEnum.ParaNumberStyle
                || type == WordParaFindEnum.ParaNumberText || type == WordParaFindEnum.FormulaSuperscript || type == WordParaFindEnum.FormulaSubscript || type == WordParaFindEnum.FindColumns || type == WordParaFindEnum.FindColumnsEvenlySpaced || type == WordParaFindEnum.OutlineLevel || type == WordParaFindEnum.PageBreakBefore || type == WordParaFindEnum.PageNumber || type == WordParaFindEnum.IsTextAndCanvasAtTheSamePage || type == WordParaFindEnum.BorderOutsideColor || type == WordParaFindEnum.BorderLineWidth || type == WordParaFindEnum.BorderLineStyle
                || type == WordParaFindEnum.BorderShadowFlag || type == WordParaFindEnum.FindColumnsSpacing || type == WordParaFindEnum.FindColumnWidth || type == WordParaFindEnum.FontSpacing || type == WordParaFindEnum.CharAccent || type == WordParaFindEnum.Shading_Color || type == WordParaFindEnum.Shading_ColorIndex || type == WordParaFindEnum.Shading_Texture || type == WordParaFindEnum.ShadingForegroundPattern_Color || type == WordParaFindEnum.ShadingForegroundPattern_ColorIndex || type == WordParaFindEnum.ColLine
                || type == WordParaFindEnum.TextShadowStyle || type == WordParaFindEnum.TextShadowType || type == WordParaFindEnum.TextShadowInfo || type == WordParaFindEnum.FillTextEffect || type == WordParaFindEnum.TextGlowStyle || type == WordParaFindEnum.PaperOrientation || type == WordParaFindEnum.TextShadowForeColor || type == WordParaFindEnum.FontPosition || type == WordParaFindEnum.ParaStyleDescription || type == WordParaFindEnum.FitTextWidth || type == WordParaFindEnum.VerticalPositionRelativeToPage
                || type == WordParaFindEnum.TabStop_AllDescription || type == WordParaFindEnum.FindHyperlinkAddress || type == WordParaFindEnum.TextShadowOffset || type == WordParaFindEnum.Orientation)
            {
                // Each key in the long list above is passed to WordParaFind together with the
                // paragraph number and the search text. A non-empty errMsg wins over the returned
                // value, so KsAnswerTxt is left unset whenever WordParaFind reports an error.
                string errMsg = string.Empty;
                string sret = WordParaFind(doc, Para, Find, type, out errMsg);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    ksa.ErrInfo = errMsg;
                }
                else
                {
                    ksa.KsAnswerTxt = sret;
                }
            }
            else if (type == WordParaFindEnum.IsTwoTextInOnePage)
            {
                string errMsg1 = string.Empty;
                string errMsg2 = string.Empty;
                // Both page lookups run before either error is checked, using Define1 and Define2
                // as the two search texts in paragraph Para. If both fail, only the first error is
                // reported.
                string sret1 = WordParaFind(doc, Para, Define1, WordParaFindEnum.PageNumber, out errMsg1);
                string sret2 = WordParaFind(doc, Para, Define2, WordParaFindEnum.PageNumber, out errMsg2);
                if (!string.IsNullOrWhiteSpace(errMsg1))
                {
                    ksa.ErrInfo = errMsg1;
                    return ksa;
                }
                else if (!string.IsNullOrWhiteSpace(errMsg2))
                {
                    ksa.ErrInfo = errMsg2;
                    return ksa;
                }
                // The two page numbers are compared as plain strings: "3" and "3" give "true",
                // while "3" and "4" give "false".
                ksa.KsAnswerTxt = sret1 == sret2 ? "true" : "false";
            }
            else
            {
                // Every Style* branch below follows one pattern. It starts with an empty answer,
                // walks doc.Styles and takes the first style whose local name equals Find once
                // ASCII spaces are removed from both. The comparison is ordinal and
                // case-sensitive, so Find "Heading 1" matches a style named "Heading1" but not
                // "heading 1". When no style matches, the answer stays empty and no error is set.
                if (type == WordParaFindEnum.StyleFont)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // NameFarEast is the East Asian font of the style, so a style whose
                            // Latin text uses another font still answers with its East Asian font
                            // name.
                            ksa.KsAnswerTxt = ostyle.Font.NameFarEast;
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleBold)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // Word reports True as -1, so only -1 gives "true"; 0 and any other
                            // value give "false".
                            ksa.KsAnswerTxt = ostyle.Font.Bold == -1 ? "true" : "false";
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StylePoints)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // Size is a float formatted in the current culture, so a half-point
                            // size answers with a decimal part, for example "10.5", and a whole
                            // size answers as "12".
                            ksa.KsAnswerTxt = ostyle.Font.Size.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleAlignment)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // Alignment is an enum, so ToString yields the member name such as
                            // wdAlignParagraphCenter rather than its number.
                            ksa.KsAnswerTxt = ostyle.ParagraphFormat.Alignment.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleCharacterFirstIndent)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // The first-line indent is read in character units, not in points.
                            ksa.KsAnswerTxt = ostyle.ParagraphFormat.CharacterUnitFirstLineIndent.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleFontColor)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // TextColor.RGB packs the color into one integer, so the answer is a
                            // decimal number, not a color name.
                            ksa.KsAnswerTxt = ostyle.Font.TextColor.RGB.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleLineUnitBefore)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // Spacing here is in line units; the point-based value with a
                            // line-unit fallback is the StyleSpaceBefore branch.
                            ksa.KsAnswerTxt = ostyle.ParagraphFormat.LineUnitBefore.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleLineUnitAfter)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            ksa.KsAnswerTxt = ostyle.ParagraphFormat.LineUnitAfter.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleSpaceBefore)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            float spaceBefore = ostyle.ParagraphFormat.SpaceBefore;
                            string ret = spaceBefore.ToString();                            
                            // The point value is used unless it equals zero within IsEqualFloat's
                            // tolerance. In that case the line-unit value divided by 12 and
                            // rounded to one decimal is used instead. SpaceBefore 6 answers "6".
                            // SpaceBefore 0 with LineUnitBefore 6 answers "0.5", and with
                            // LineUnitBefore 1 (0.083…) it answers "0.1".
                            if(IsEqualFloat(spaceBefore,0.0f))
                            {
                                ret = Math.Round( ostyle.ParagraphFormat.LineUnitBefore/12,1).ToString();
                            }
                            ksa.KsAnswerTxt = ret.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleSpaceAfter)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            float spaceAfter = ostyle.ParagraphFormat.SpaceAfter;
                            string ret = spaceAfter.ToString();
                            // Same rule as StyleSpaceBefore: SpaceAfter 0 with LineUnitAfter 12
                            // answers "1", and with LineUnitAfter 0 answers "0".
                            if (IsEqualFloat(spaceAfter, 0.0f))
                            {
                                ret = Math.Round(ostyle.ParagraphFormat.LineUnitAfter / 12, 1).ToString();
                            }
                            ksa.KsAnswerTxt = ret.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleKeepWithNext)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // Word reports True as -1, so negating turns a set flag into "1" and a
                            // cleared flag into "0".
                            ksa.KsAnswerTxt = (ostyle.ParagraphFormat.KeepWithNext * -1).ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleOutlineLevel)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // OutlineLevel is an enum, so the answer is a member name such as
                            // wdOutlineLevelBodyText.
                            ksa.KsAnswerTxt = ostyle.ParagraphFormat.OutlineLevel.ToString();
                            break;
                        }
                    }

                }
                else if (type == WordParaFindEnum.StyleBorderSideColor)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // Count picks the border side through GetBoderType: 1 top, 2 bottom, 3
                            // left, 4 right, and any unlisted value falls back to bottom. Color is
                            // a WdColor, so ToString gives a member name when one exists and the
                            // number otherwise.
                            WdBorderType bt = GetBoderType(Count);
                            ksa.KsAnswerTxt = ostyle.Borders[bt].Color.ToString();
                            break;
                        }
                    }

                }
                else if (type == WordParaFindEnum.StyleShadingBackColor)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            WdBorderType bt = GetBoderType(Count);
                            // BackgroundPatternColor is a WdColor, so the answer is a member name
                            // such as wdColorAutomatic when one exists, or the plain number for
                            // any other color.
                            ksa.KsAnswerTxt = ostyle.Shading.BackgroundPatternColor.ToString();
                            break;
                        }
                    }

                }
                else if (type == WordParaFindEnum.StyleSideLineWidth)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            WdBorderType bt = GetBoderType(Count);
                            // For the side picked by Count, the width answers as a WdLineWidth
                            // member name rather than a point value.
                            ksa.KsAnswerTxt = ostyle.Borders[bt].LineWidth.ToString();
                            break;
                        }
                    }

                }
                else if (type == WordParaFindEnum.StyleSideLineStyle)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            WdBorderType bt = GetBoderType(Count);
                            // The answer is a WdLineStyle member name, for example wdLineStyleNone
                            // when that side of the style has no border.
                            ksa.KsAnswerTxt = ostyle.Borders[bt].LineStyle.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleParaNumberStyle)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // Only level 1 of the style's list template is read. A style without
                            // a list template answers "", as when no style matches.
                            if (ostyle.ListTemplate != null)
                                ksa.KsAnswerTxt = ostyle.ListTemplate.ListLevels[1].NumberStyle.ToString();
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.StyleParaDescription)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Style ostyle in doc.Styles)
                    {
                        string styleName = (string)ostyle.NameLocal;
                        if (styleName.Replace(" ", "").Equals(Find.Replace(" ", "")))
                        {
                            // Carriage returns and line feeds are removed, so a description spread
                            // over lines compares as one string; spaces and other whitespace are
                            // kept.
                            ksa.KsAnswerTxt = ostyle.Description.Replace("\r", "").Replace("\n", "");
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.IsFieldRefExist)
                {
                    ksa.KsAnswerTxt = "false";
                    foreach (Field ofield in doc.Fields)
                    {
                        if (ofield.Type == WdFieldType.wdFieldRef)
                        {
                            // The filtered text is assigned back to the field result, so this
                            // check changes REF field text in the open document. The match is then
                            // tried as a plain substring and, failing that, with ASCII spaces
                            // removed from both sides, so "a b" in the field still matches Find
                            // "ab".
                            ofield.Result.Text = StringFilter(ofield.Result.Text);
                            if (ofield.Result.Text.Contains(Find) || ofield.Result.Text.Replace(" ", "").Contains(Find.Replace(" ", "")))
                            {
                                ksa.KsAnswerTxt = "true";
                                break;
                            }
                        }
                    }
                }
                else if (type == WordParaFindEnum.AllFieldRefText)
                {
                    foreach (Field ofield in doc.Fields)
                    {
                        if (ofield.Type == WdFieldType.wdFieldRef)
                        {
                            ofield.Result.Text = StringFilter(ofield.Result.Text);
                            // Nothing resets KsAnswerTxt first. Each REF result is filtered and
                            // written back as in IsFieldRefExist and appended with a trailing "|",
                            // so results A and B give "A|B|" when the answer starts empty.
                            ksa.KsAnswerTxt = ksa.KsAnswerTxt + ofield.Result.Text + "|";
                        }
                    }
                }
                else if (type == WordParaFindEnum.IsFieldSequenceExist)
                {
                    ksa.KsAnswerTxt = "false";
                    foreach (Field ofield in doc.Fields)
                    {
                        if (ofield.Type == WdFieldType.wdFieldSequence)
                        {
                            // A SEQ field counts only if its code contains Find and its displayed
                            // result equals Count as text. With Find "Figure" and Count 2, a field
                            // coded SEQ Figure that shows "2" gives "true".
                            if (ofield.Code.Text.Contains(Find) && ofield.Result.Text.Equals(Count.ToString()))
                            {
                                ksa.KsAnswerTxt = "true";
                                break;
                            }
                        }
                    }

                }
                else if (type == WordParaFindEnum.IsFieldEmbedOrLinkExist)
                {
                    // Collects the ProgID of each embedded or linked object whose ProgID contains
                    // Find, separated by ";". A non-empty Find stops at the first match. An empty
                    // Find is contained in every string, so all such objects are listed: ProgIDs
                    // A.1 and B.1 give "A.1;B.1".
                    ksa.KsAnswerTxt = "";
                    foreach (Field ofield in doc.Fields)
                    {
                        if (ofield.Type == WdFieldType.wdFieldEmbed || ofield.Type == WdFieldType.wdFieldLink)
                        {
                            if (ofield.OLEFormat.ProgID.Contains(Find))
                            {
                                ksa.KsAnswerTxt = ksa.KsAnswerTxt + ofield.OLEFormat.ProgID + ";";
                                if (Find != "")
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Trim drops the separator left after the last entry, and also any ';' at
                    // either end of the joined values.
                    ksa.KsAnswerTxt = ksa.KsAnswerTxt.Trim(';');
                }
                else if (type == WordParaFindEnum.IsDisplayAsIcon)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Field ofield in doc.Fields)
                    {
                        if (ofield.Type == WdFieldType.wdFieldEmbed || ofield.Type == WdFieldType.wdFieldLink)
                        {
                            // Matching uses the icon label, and the value appended is the
                            // DisplayAsIcon flag as bool.ToString(). Entries therefore read "True"
                            // or "False" with a capital letter, unlike the lowercase answers
                            // elsewhere in this method.
                            if (ofield.OLEFormat.IconLabel.Contains(Find))
                            {
                                ksa.KsAnswerTxt = ksa.KsAnswerTxt + ofield.OLEFormat.DisplayAsIcon + ";";
                                if (Find != "")
                                {
                                    break;
                                }
                            }
                        }
                    }
                    ksa.KsAnswerTxt = ksa.KsAnswerTxt.Trim(';');
                }
                else if (type == WordParaFindEnum.FieldEmbedOrLinkIconLable)
                {
                    ksa.KsAnswerTxt = "";
                    foreach (Field ofield in doc.Fields)
                    {
                        if (ofield.Type == WdFieldType.wdFieldEmbed || ofield.Type == WdFieldType.wdFieldLink)
                        {
                            // Matching is by ProgID as in IsFieldEmbedOrLinkExist, but each entry
                            // is the object's icon label; the same stop-at-first rule applies for
                            // a non-empty Find.
                            if (ofield.OLEFormat.ProgID.Contains(Find))
                            {
                                ksa.KsAnswerTxt = ksa.KsAnswerTxt + ofield.OLEFormat.IconLabel + ";";
                                if (Find != "")
                                {
                                    break;
                                }
                            }
                        }
                    }
                    ksa.KsAnswerTxt = ksa.KsAnswerTxt.Trim(';');
                }
                else if (type == WordParaFindEnum.FieldIndexEntryCount)
                {
                    ksa.KsAnswerTxt = "false";
                    // The initial "false" is always replaced by the count below. The pattern takes
                    // the text between the quote after XE and a later quote followed by a space,
                    // as in a code like XE "Apple" followed by a space. An entry counts only when
                    // that text equals Find exactly, including case.
                    Regex re = new Regex(@"XE ""(.+)"" ");
                    int count = 0;
                    foreach (Field ofield in doc.Fields)
                    {
                        if (ofield.Type == WdFieldType.wdFieldIndexEntry)
                        {
                            Match m = re.Match(ofield.Code.Text);
                            if (m.Success)
                            {
                                if (m.Groups[1].ToString().Equals(Find))
                                {
                                    count++;
                                }
                            }
                        }
                    }
                    ksa.KsAnswerTxt = count.ToString();
                }
                else if (type == WordParaFindEnum.IsTestExistInIndex)
                {
                    ksa.KsAnswerTxt = "false";
                    foreach (Index oIndex in doc.Indexes)
                    {
                        // Answers "true" when the text of any index in the document contains Find,
                        // a case-sensitive substring test; with no indexes the answer stays
                        // "false".
                        if (oIndex.Range.Text.Contains(Find))
                        {
                            ksa.KsAnswerTxt = "true";
                            break;
                        }
                    }
                }
                else if (type == WordParaFindEnum.IndexInfo)
                {
                    // Count is a 1-based position in doc.Indexes. When it exceeds the number of
                    // indexes, ErrInfo reports the shortfall; for example Count 2 with one index
                    // gives a message naming 1 and 2.
                    if (doc.Indexes.Count >= Count)
                    {
                        Index index = doc.Indexes[Count];
                        // The seven index settings are joined as Name:value pairs separated by
                        // "|". Enum-typed settings appear by member name, and
                        // RightAlignPageNumbers appears as True or False.
                        ksa.KsAnswerTxt = string.Format("HeadingSeparator:{0}|Type:{1}|RightAlignPageNumbers:{2}|NumberOfColumns:{3}|SortBy:{4}|IndexLanguage:{5}|TabLeader:{6}",
                            index.HeadingSeparator, index.Type, index.RightAlignPageNumbers, index.NumberOfColumns, index.SortBy, index.IndexLanguage, index.TabLeader);
                    }
                    else
                    {
                        ksa.ErrInfo = string.Format("文档中索引总数{0}小于{1}", doc.Indexes.Count, Count);
                    }
                }
                else if (type == WordParaFindEnum.FootnotesText)
                {
                    //获取脚注的文本段落
                    StringBuilder ret = new StringBuilder();
                    foreach (Footnote note in doc.Footnotes)
                    {
                        // AppendLine adds Environment.NewLine after each footnote's text. The
                        // answer therefore ends with a line break when there is at least one
                        // footnote and is empty when there are none.
                        ret.AppendLine(note.Range.Text);
                    }
                    ksa.KsAnswerTxt = ret.ToString();
                }
                else
                {
                    // Keys that parse to a WordParaFindEnum member but are handled by no branch
                    // above end here with an error.
                    ksa.ErrInfo = "不支持的属性";
                }
            }
            return ksa;
        }

        /// <summary>
        /// Returns a copy of str in which every character with code 30 becomes '-', keeping all
        /// other characters in order. The REF field branches use it before matching or
        /// concatenating result text.
        /// </summary>
        private string StringFilter(string str)
        {
            StringBuilder ret = new StringBuilder();
            foreach (char c in str)
            {
                if (c == 30)
                {
                    ret.Append('-');
                }
                else
                {
                    ret.Append(c);
                }
            }
            return ret.ToString();
        }
        /// <summary>
        /// Returns the part of the document from the end of the (Count-1)th match of Find to the
        /// end of the Count-th match. The search runs within paragraph para, or across the whole
        /// document when para is zero or below. Match offsets in the range text are added to the
        /// range's start to map them back onto document positions.
        /// </summary>
        private Range GetDocRange(_Document doc, int para)
        {
            int Start;
            int End;
            int TotalParagraphs = doc.Paragraphs.Count;
            if (para > 0)
            {
                Start = doc.Paragraphs[para].Range.Start;
                End = doc.Paragraphs[para].Range.End;
            }
            else
            {
                Start = doc.Paragraphs[1].Range.Start;
                End = doc.Paragraphs[TotalParagraphs].Range.End;
            }

            string sdr = doc.Range(Start, End).Text;

            int index = 0;
            //搜索次数
            int searchCount = 0;
            //初始位置
            int tmpStart = Start;
            int rangeStart = Start;
            while ((index = sdr.IndexOf(Find, index)) != -1)
            {
                // index moves past the whole match, so overlapping occurrences are not counted: in
                // "aaa", Find "aa" matches once.
                index = index + Find.Length;
                searchCount++;
                Start = tmpStart;
                // With range start 100, text "abXcdXef", Find "X" and Count 2, the first match
                // gives Start 100 and tmpStart 103. The second gives Start 103 and tmpStart 106,
                // so the result spans "cdX". The cap at End keeps the span inside the searched
                // range.
                tmpStart = (index + rangeStart) > End ? End : index + rangeStart;
                if (searchCount == Count)
                {
                    //已经找到该段落
                    break;
                }
            }
            // If fewer than Count matches exist, the span of the last match found is returned.
            // With no match at all, Start and tmpStart are equal and the range is empty.
            return doc.Range(Start, tmpStart);
        }
        /// <summary>
        /// 判断两个浮点数是否相等，误差值:0.000001
        /// </summary>
        /// <param name="f1"></param>
        /// <param name="f2"></param>
        /// <returns></returns>
        private bool IsEqualFloat(float f1, float f2)
        {
            float maxError = 0.000001f;
            // The tolerance is an absolute difference, so 0.0000005 counts as equal to 0 while
            // 0.00001 does not; the spacing branches compare only against 0.
            if (Math.Abs(f1 - f2) < maxError)
                return true;
            return false;
        }
        /// <summary>
        /// Turns Count into a Word border side. Values 1 to 8 map to top, bottom, left, right, the
        /// two diagonals, vertical and horizontal. Any other value, including 0 or a negative
        /// number, falls back to the bottom border, the same as 2.
        /// </summary>
        private WdBorderType GetBoderType(int type)
        {
            WdBorderType bt;
            switch (type)
            {
                case 1:
                    bt = WdBorderType.wdBorderTop;
                    break;
                case 2:
                    bt = WdBorderType.wdBorderBottom;
                    break;
                case 3:
                    bt = WdBorderType.wdBorderLeft;
                    break;
                case 4:
                    bt = WdBorderType.wdBorderRight;
                    break;
                case 5:
                    bt = WdBorderType.wdBorderDiagonalUp;
                    break;
                case 6:
                    bt = WdBorderType.wdBorderDiagonalDown;
                    break;
                case 7:
                    bt = WdBorderType.wdBorderVertical;
                    break;
                case 8:
                    bt = WdBorderType.wdBorderHorizontal;
                    break;
                default:
                    bt = WdBorderType.wdBorderBottom;
                    break;
            }
            return bt;
        }

    }
}
