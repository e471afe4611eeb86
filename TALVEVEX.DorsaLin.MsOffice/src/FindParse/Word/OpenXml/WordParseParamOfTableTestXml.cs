/*
 * Reads one formatting property of a numbered table from a Word (.docx) main document part and
 * returns it as answer text, or a fixed Chinese message explaining why no single value could be
 * found. GetKsAnswer parses the property key from OpvbKey into WordTableTestEnum and picks one
 * branch: table style, outside-border theme color, style or width, or inside-border theme color,
 * style or width. Most branches select the table by the 1-based TableNo and read table-level
 * border elements, falling back to the first cell's properties. They build one text per border
 * side and compare those texts, so one shared value becomes the answer and any difference becomes
 * a "mixed" message. The theme color branches call word_TestContentChange_xml to turn raw theme
 * color values into display labels.
 */
using System;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Linq;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml
{
    /// <summary>
    ///     考生文件目录定位参数 -- word-OpenXml
    /// </summary>
    public class WordParseParamOfTableTestXml : AbstractWordParseParamOfTableTest
    {
        /// <summary>
        /// Logger registered under this class's name string.
        /// </summary>
        ILogger log = LoggerClient.GetLogger("WordParseParamOfTableTestXml");

        /// <remarks>
        ///     本方法与基类里对应方法相比而重写--增加word-OpenXml2007(.docx)的取题目答案处理
        /// </remarks>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The answer starts empty and is filled in one of three ways: ErrInfo for a failed
            // lookup, KsAnswerTxt for the value or an explanatory message, or KsAnswerDescription
            // when the table style is missing. Early exits return it with only ErrInfo set.
            KsAnswerOfString oKsAns = new KsAnswerOfString();

            MainDocumentPart wdDoc = obj as MainDocumentPart;
            // A plain `as` cast, so both a null obj and any other type end here with an exception
            // rather than an answer.
            if (wdDoc == null) throw new IllegalMarkParamException("WordParseParamOfTableTestXml", "不是要求的WordprocessingDocument(OpenXml)类型");

            WordTableTestEnum ke = WordTableTestEnum.NotSupport;
            try
            {
                // The key is matched case-insensitively against the enum names, so "tablestyle"
                // and "TableStyle" both select the TableStyle branch. A null or unknown key
                // throws, and the catch below turns that into NotSupport.
                ke = (WordTableTestEnum)Enum.Parse(typeof(WordTableTestEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                ke = WordTableTestEnum.NotSupport;
            }
            // This covers keys that failed to parse and a key that names NotSupport itself. A
            // numeric key that Enum.Parse accepts but no branch matches falls through and returns
            // an empty answer.
            if (ke == WordTableTestEnum.NotSupport)
            {
                oKsAns.ErrInfo = "不支持的属性类型！";
                return oKsAns;
            }

            // Every branch below reads from this Document's body; nothing in the document is
            // changed.
            Document doc = wdDoc.Document;
            // The table style branch counts tables with Descendants, so tables nested inside other
            // tables also count and share the 1-based numbering in document order.
            if (ke == WordTableTestEnum.TableStyle) //表格样式
            {
                // Example: with 3 tables in the body and TableNo = 5, the check below fails and
                // the lookup error is returned.
                int mtNo = doc.Body.Descendants<Table>().Count(); //统计文档里表格数量
                if (this.TableNo > mtNo)
                {
                    oKsAns.ErrInfo = "未找到指定的表格";
                    return oKsAns;
                }
                else if (this.TableNo <= 1)
                {
                    // TableNo of 0 or below is clamped to 1 and written back to the property, so
                    // the clamp remains on this object after the call. The other branches do no
                    // clamping and treat TableNo 0 as "not found".
                    this.TableNo = 1;
                }

                int i = 0;
                // Walks the tables in the same order as the count above and stops at the
                // TableNo-th one, counting from 1.
                foreach (Table mtTb in doc.Body.Descendants<Table>())
                {
                    i++;
                    if (i == this.TableNo) //找到指定的节表格
                    {
                        // The style id comes from the first TableProperties under the matched
                        // table. If that has no TableStyle, the loop keeps going without returning
                        // and ends at the description below.
                        if (mtTb.Descendants<TableProperties>() != null && mtTb.Descendants<TableProperties>().FirstOrDefault().TableStyle != null)
                        {
                            // Returns the style id text from w:tblStyle's val attribute, such as a
                            // built-in style id, with no conversion to a display name.
                            oKsAns.KsAnswerTxt = mtTb.Descendants<TableProperties>().FirstOrDefault().TableStyle.Val.Value;
                            return oKsAns;
                        }
                    }
                }
                // Reached only when the numbered table has no readable style. KsAnswerTxt stays
                // unset and only the description is filled.
                oKsAns.KsAnswerDescription = "得到表格样式为空";
            }
            else if (ke == WordTableTestEnum.OutsideLine_ThemeColor)
            {
                string topTc = "";
                string topTcFine = ""; string topTcDarker = ""; string topTcLighter = "";
                // One result text per outside side (top, right, bottom, left). The four texts are
                // compared at the end to decide between a single answer and the mixed-color
                // message.
                string ftv = "";
                string fRv = "";
                string fbv = "";
                string flv = "";

                //找表格
                Table mtBodyTb = wdDoc.Document.Body.Descendants<Table>().ElementAtOrDefault(this.TableNo - 1); //指定位置的节表格
                // ElementAtOrDefault returns null for an index beyond the table count and also for
                // TableNo 0, which gives index -1. Both cases return the "not found" error.
                if (mtBodyTb == null)
                {
                    oKsAns.ErrInfo = "未找到指定的表格";
                    return oKsAns;
                }
                // Table is an OpenXmlElement, so Count() counts its direct child elements. A table
                // with no children at all gets the "no outside border" answer.
                if (mtBodyTb.Count() > 0)
                {
                    // The side is read from the table-level borders first, and from the first
                    // cell's properties only when the table level has no top border element.
                    TopBorder topTb = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault()
                     ?? mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault();
                    if (topTb != null)
                    {
                        if (topTb.ThemeColor != null)
                        {
                            // InnerText gives the attribute's XML text, such as "accent1", which
                            // the ThemeColorName1 lookup keys on. The next line keeps the enum
                            // value's integer form as text, which the ThemeColorName2 lookup keys
                            // on.
                            topTc = topTb.ThemeColor.InnerText.ToString();
                            topTcFine = Convert.ToInt32(topTb.ThemeColor.Value).ToString();
                        }
                        if (topTb.ThemeShade != null)
                        {
                            // ThemeShade is a two-digit hex string converted to a darkness
                            // percentage. Example: "BF" is 191, and 191 / 255 * 100 = 74.9, which
                            // rounds to 75, so 100 - 75 gives "深色 25%".
                            int shaY = Convert.ToInt32(topTb.ThemeShade.Value, 16);
                            shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                            topTcDarker = "深色 " + shaY.ToString() + "%";
                        }
                        if (topTb.ThemeTint != null)
                        {
                            // ThemeTint uses the same formula. Example: "99" is 153, and 153 / 255
                            // * 100 = 60, so 100 - 60 gives "淡色 40%".
                            int shaY = Convert.ToInt32(topTb.ThemeTint.Value, 16);
                            shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                            topTcLighter = "淡色 " + shaY.ToString() + "%";
                        }
                        // Both strings are empty only when the border has no w:themeColor
                        // attribute. Any shade or tint computed above is then discarded, and the
                        // side gets the "standard or other color" message.
                        if (topTc == "" && topTcFine == "")
                        {
                            ftv = "外框线上边设置了标准色或其他颜色，而题目要求主题颜色。";
                        }
                        else
                        {
                            topTc = word_TestContentChange_xml("ThemeColorName1", wdDoc, topTc);
                            topTcFine = word_TestContentChange_xml("ThemeColorName2", wdDoc, topTcFine);
                            // The side text has the form "<ThemeColorName2 label> <ThemeColorName1
                            // label>,<tint><shade>". An unmapped value gives an empty label. When
                            // both tint and shade are set, they are joined with no separator.
                            ftv = topTcFine + " " + topTc + "," + topTcLighter.Trim() + topTcDarker.Trim();
                        }
                    }
                    else
                    {
                        ftv = "未设置外框线的上边。";
                    }

                    //表格右侧边线
                    topTc = "";
                    // The working strings are reset before each side, so a theme color, tint or
                    // shade from the previous side cannot leak into this one.
                    topTcFine = ""; topTcDarker = ""; topTcLighter = "";
                    // Same lookup order as the top side: table-level right border first, then the
                    // first cell's right border.
                    RightBorder rightTb = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault() ??
                        mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault();
                    if (rightTb != null)
                    {
                        if (rightTb.ThemeColor != null)
                        {
                            topTc = rightTb.ThemeColor.InnerText.ToString();
                            topTcFine = Convert.ToInt32(rightTb.ThemeColor.Value).ToString();
                        }
                        if (rightTb.ThemeShade != null)
                        {
                            int shaY = Convert.ToInt32(rightTb.ThemeShade.Value, 16);
                            shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                            topTcDarker = "深色 " + shaY.ToString() + "%";
                        }
                        if (rightTb.ThemeTint != null)
                        {
                            int shaY = Convert.ToInt32(rightTb.ThemeTint.Value, 16);
                            shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                            topTcLighter = "淡色 " + shaY.ToString() + "%";
                        }
                        if (topTc == "" && topTcFine == "")
                        {
                            fRv = "外框线右边设置了标准色或其他颜色，而题目要求主题颜色。";
                        }
                        else
                        {
                            topTc = word_TestContentChange_xml("ThemeColorName1", wdDoc, topTc);
                            topTcFine = word_TestContentChange_xml("ThemeColorName2", wdDoc, topTcFine);
                            fRv = topTcFine + " " + topTc + "," + topTcLighter.Trim() + topTcDarker.Trim();
                        }
                    }
                    else
                    {
                        fRv = "未设置外框线的右边。";
                    }

                    topTc = "";
                    topTcFine = ""; topTcDarker = ""; topTcLighter = "";
                    // The bottom side is resolved exactly like the top and right sides, and its
                    // text goes into fbv.
                    BottomBorder bottomTb = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault() ??
                    mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault();
                    if (bottomTb != null)
                    {
                        if (bottomTb.ThemeColor != null)
                        {
                            topTc = bottomTb.ThemeColor.InnerText.ToString();
                            topTcFine = Convert.ToInt32(bottomTb.ThemeColor.Value).ToString();
                        }
                        if (bottomTb.ThemeShade != null)
                        {
                            int shaY = Convert.ToInt32(bottomTb.ThemeShade.Value, 16);
                            shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                            topTcDarker = "深色 " + shaY.ToString() + "%";
                        }
                        if (bottomTb.ThemeTint != null)
                        {
                            int shaY = Convert.ToInt32(bottomTb.ThemeTint.Value, 16);
                            shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                            topTcLighter = "淡色 " + shaY.ToString() + "%";
                        }
                        if (topTc == "" && topTcFine == "")
                        {
                            fbv = "外框线底边设置了标准色或其他颜色，而题目要求主题颜色。";
                        }
                        else
                        {
                            topTc = word_TestContentChange_xml("ThemeColorName1", wdDoc, topTc);
                            topTcFine = word_TestContentChange_xml("ThemeColorName2", wdDoc, topTcFine);
                            fbv = topTcFine + " " + topTc + "," + topTcLighter.Trim() + topTcDarker.Trim();
                        }
                    }
                    else
                    {
                        fbv = "未设置外框线的底边。";
                    }

                    topTc = "";
                    topTcFine = ""; topTcDarker = ""; topTcLighter = "";
                    // The left side is the last of the four. Its text in flv joins the final
                    // comparison.
                    LeftBorder leftTb = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<LeftBorder>().FirstOrDefault() ??
                    mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<LeftBorder>().FirstOrDefault();
                    if (leftTb != null)
                    {
                        if (leftTb.ThemeColor != null)
                        {
                            topTc = leftTb.ThemeColor.InnerText.ToString();
                            topTcFine = Convert.ToInt32(leftTb.ThemeColor.Value).ToString();
                        }
                        if (leftTb.ThemeShade != null)
                        {
                            int shaY = Convert.ToInt32(leftTb.ThemeShade.Value, 16);
                            shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                            topTcDarker = "深色 " + shaY.ToString() + "%";
                        }
                        if (leftTb.ThemeTint != null)
                        {
                            int shaY = Convert.ToInt32(leftTb.ThemeTint.Value, 16);
                            shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                            topTcLighter = "淡色 " + shaY.ToString() + "%";
                        }
                        if (topTc == "" && topTcFine == "")
                        {
                            flv = "外框线左边设置了标准色或其他颜色，而题目要求主题颜色。";
                        }
                        else
                        {
                            topTc = word_TestContentChange_xml("ThemeColorName1", wdDoc, topTc);
                            topTcFine = word_TestContentChange_xml("ThemeColorName2", wdDoc, topTcFine);
                            flv = topTcFine + " " + topTc + "," + topTcLighter.Trim() + topTcDarker.Trim();
                        }
                    }
                    else
                    {
                        flv = "未设置外框线的左边。";
                    }

                    // && binds tighter than ||. The answer is the top text when all four side
                    // texts are equal, or when the table level has no top border element and the
                    // top text matches the left text.
                    if (ftv == fRv && fRv == fbv && fbv == flv || (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault() == null && ftv == flv))
                    {
                        oKsAns.KsAnswerTxt = ftv;
                    }
                    else
                    {
                        // Any other combination of side texts is reported as mixed colors, with no
                        // detail on which side differs.
                        oKsAns.KsAnswerTxt = "外框线主题颜色设置了混合色。";
                    }
                }
                else
                {
                    // Reached only when the table element has no child elements.
                    oKsAns.KsAnswerTxt = "未设置外框线。";
                }
            }
            else if (ke == WordTableTestEnum.OutsideLineStyle)
            {
                // The outside line style branch reads only table-level borders. It has no fallback
                // to cell properties, unlike the theme color branch.
                string ftv = "";
                string fRv = "";
                string fbv = "";
                string flv = "";

                Table mtBodyTb = wdDoc.Document.Body.Descendants<Table>().ElementAtOrDefault(this.TableNo-1); //指定位置的节表格
                if (mtBodyTb == null)
                {
                    oKsAns.ErrInfo = "未找到指定的表格";
                    return oKsAns;
                }
                // If all four table-level border elements are missing, all four texts stay "" and
                // compare equal, so the answer text is the empty string.
                if (mtBodyTb.Count() > 0)
                {
                    // Each side is read only when the table-level border element exists. A
                    // missing side leaves its text empty.
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault().Val != null)
                        {
                            // The w:val attribute's text form, such as "single" or "double", is
                            // what ends up compared and returned.
                            ftv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault().Val.ToString();
                        }
                        else
                        {
                            ftv = "未设置外框线的上边。";
                        }
                    }
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault().Val != null)
                        {
                            fRv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault().Val.ToString();
                        }
                        else
                        {
                            fRv = "未设置外框线的右边。";
                        }
                    }
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault().Val != null)
                        {
                            fbv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault().Val.ToString();
                        }
                        else
                        {
                            fbv = "未设置外框线的底边。";
                        }
                    }
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<LeftBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<LeftBorder>().FirstOrDefault().Val != null)
                        {
                            flv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<LeftBorder>().FirstOrDefault().Val.ToString();
                        }
                        else
                        {
                            flv = "未设置外框线的左边。";
                        }
                    }

                    // Example: four sides all "single" give the answer "single". If one side is
                    // "double", the mixed line style message is returned instead.
                    if (ftv == fRv && fRv == fbv && fbv == flv)
                    {
                        oKsAns.KsAnswerTxt = ftv;
                    }
                    else
                    {
                        oKsAns.KsAnswerTxt = "外框线线型设置了混合型。";
                    }
                }
                else
                {
                    oKsAns.KsAnswerTxt = "未设置外框线。";
                }
            }
            else if (ke == WordTableTestEnum.OutsideLineWidth)
            {
                // The outside line width branch mirrors the line style branch but reads each
                // border's Size (w:sz) instead of Val.
                string ftv = "";
                string fRv = "";
                string fbv = "";
                string flv = "";

                Table mtBodyTb = wdDoc.Document.Body.Descendants<Table>().ElementAtOrDefault(this.TableNo-1); //指定位置的节表格
                if (mtBodyTb == null)
                {
                    oKsAns.ErrInfo = "未找到指定的表格";
                    return oKsAns;
                }
                if (mtBodyTb.Count() > 0)
                {
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault().Size != null)
                        {
                            // The size text is the raw w:sz number, which the OOXML standard
                            // measures in eighths of a point, so "4" means half a point and "12"
                            // means one and a half points.
                            ftv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<TopBorder>().FirstOrDefault().Size.ToString();
                        } else
                        {
                            ftv = "未设置外框线的上边。";
                        }
                    }
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault().Size != null)
                        {
                            fRv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault().Size.ToString();
                        }
                        else
                        {
                            fRv = "未设置外框线的右边。";
                        }
                    }
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault().Size != null)
                        {
                            fbv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault().Size.ToString();
                        }
                        else
                        {
                            fbv = "未设置外框线的底边。";
                        }
                    }
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<LeftBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<LeftBorder>().FirstOrDefault().Size != null)
                        {
                            flv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<LeftBorder>().FirstOrDefault().Size.ToString();
                        }
                        else
                        {
                            flv = "未设置外框线的左边。";
                        }
                    }

                    // Widths compare as text. Example: all sides "4" give the answer "4", while
                    // "4","4","8","4" give the mixed width message.
                    if (ftv == fRv && fRv == fbv && fbv == flv)
                    {
                        oKsAns.KsAnswerTxt = ftv;
                    }
                    else
                    {
                        oKsAns.KsAnswerTxt = "外框线线型宽度设置了混合型。";
                    }
                }
                else
                {
                    oKsAns.KsAnswerTxt = "未设置外框线。";
                }
            }
            else if (ke == WordTableTestEnum.InsideLine_ThemeColor)
            {
                // Inside borders are judged on two lines only: fhv for horizontal and fzv for
                // vertical. The final answer requires their texts to match.
                string topTc = "";
                string topTcFine = ""; string topTcDarker = ""; string topTcLighter = "";
                string fhv = ""; //水平线所有颜色
                string fzv = ""; //垂直线所有颜色

                Table mtBodyTb = wdDoc.Document.Body.Descendants<Table>().ElementAtOrDefault(this.TableNo - 1); //指定位置的节表格
                if (mtBodyTb == null)
                {
                    oKsAns.ErrInfo = "未找到指定的表格";
                    return oKsAns;
                }
                if (mtBodyTb.Count() > 0)
                {
                    // Horizontal inside lines come from the table-level insideH border. Without
                    // one, the first cell's bottom border stands in for them. If neither exists,
                    // fhv gets the "not set" message.
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideHorizontalBorder>().FirstOrDefault() != null)
                    {
                        InsideHorizontalBorder inHTb = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideHorizontalBorder>().FirstOrDefault();
                        if (inHTb != null)
                        {
                            // Color.Value is read only when the inside-horizontal border has a
                            // w:color attribute. The result itself is not used further.
                            string inHTcv = inHTb.Color != null ? inHTb.Color.Value : null;

                            if (inHTb.ThemeColor != null)
                            {
                                topTc = inHTb.ThemeColor.InnerText.ToString();
                                topTcFine = Convert.ToInt32(inHTb.ThemeColor.Value).ToString();
                            }
                            if (inHTb.ThemeShade != null)
                            {
                                int shaY = Convert.ToInt32(inHTb.ThemeShade.Value, 16);
                                shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                                topTcDarker = "深色 " + shaY.ToString() + "%";
                            }
                            if (inHTb.ThemeTint != null)
                            {
                                int shaY = Convert.ToInt32(inHTb.ThemeTint.Value, 16);
                                shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                                topTcLighter = "淡色 " + shaY.ToString() + "%";
                            }
                            if (topTc == "" && topTcFine == "")
                            {
                                fhv = "内框线的水平线设置了标准色或其他颜色，而题目要求主题颜色。";
                            }
                            else
                            {
                                topTc = word_TestContentChange_xml("ThemeColorName1", wdDoc, topTc);
                                topTcFine = word_TestContentChange_xml("ThemeColorName2", wdDoc, topTcFine);
                                fhv = topTcFine + " " + topTc + "," + topTcLighter.Trim() + topTcDarker.Trim();
                            }
                        }
                    }
                    else if (mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault() != null)
                    {
                        // Fallback source for the horizontal line: the bottom border of the first
                        // TableCellProperties in the table.
                        BottomBorder leftTb = mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault();
                        if (leftTb != null)
                        {
                            if (leftTb.ThemeColor != null)
                            {
                                topTc = leftTb.ThemeColor.InnerText.ToString();
                                topTcFine = Convert.ToInt32(leftTb.ThemeColor.Value).ToString();
                            }
                            if (leftTb.ThemeShade != null)
                            {
                                int shaY = Convert.ToInt32(leftTb.ThemeShade.Value, 16);
                                shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                                topTcDarker = "深色 " + shaY.ToString() + "%";
                            }
                            if (leftTb.ThemeTint != null)
                            {
                                int shaY = Convert.ToInt32(leftTb.ThemeTint.Value, 16);
                                shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                                topTcLighter = "淡色 " + shaY.ToString() + "%";
                            }
                            if (topTc == "" && topTcFine == "")
                            {
                                fhv = "外框线上边设置了标准色或其他颜色，而题目要求主题颜色。";
                            }
                            else
                            {
                                topTc = word_TestContentChange_xml("ThemeColorName1", wdDoc, topTc);
                                topTcFine = word_TestContentChange_xml("ThemeColorName2", wdDoc, topTcFine);
                                fhv = topTcFine + " " + topTc + "," + topTcLighter.Trim() + topTcDarker.Trim();
                            }
                        }
                        else
                        {
                            fhv = "未设置内框线的水平线。";
                        }
                    }
                    else
                    {
                        // No table-level insideH border and no first-cell bottom border, so the
                        // horizontal line is reported as not set.
                        fhv = "未设置内框线的水平线";
                    }

                    //垂直线
                    topTc = "";
                    topTcFine = ""; topTcDarker = ""; topTcLighter = "";
                    // Vertical inside lines try the table-level insideV, then the first cell's
                    // insideV, and only after that the first cell's right border.
                    if ((mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault()
                        ?? mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault()) != null)
                    {
                        InsideVerticalBorder inHTb = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault() ??
                         mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault();
                        if (inHTb != null)
                        {
                            if (inHTb.ThemeColor != null)
                            {
                                topTc = inHTb.ThemeColor.InnerText.ToString();
                                topTcFine = Convert.ToInt32(inHTb.ThemeColor.Value).ToString();
                            }
                            if (inHTb.ThemeShade != null)
                            {
                                int shaY = Convert.ToInt32(inHTb.ThemeShade.Value, 16);
                                shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                                topTcDarker = "深色 " + shaY.ToString() + "%";
                            }
                            if (inHTb.ThemeTint != null)
                            {
                                int shaY = Convert.ToInt32(inHTb.ThemeTint.Value, 16);
                                shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                                topTcLighter = "淡色 " + shaY.ToString() + "%";
                            }
                            if (topTc == "" && topTcFine == "")
                            {
                                // Unlike the horizontal line, a vertical line with no theme color
                                // ends the whole lookup at once with its own message, skipping the
                                // final comparison.
                                oKsAns.KsAnswerTxt = "内框线的垂直线设置了标准色或其他颜色，而题目要求主题颜色。";
                                return oKsAns;
                            }
                            topTc = word_TestContentChange_xml("ThemeColorName1", wdDoc, topTc);
                            topTcFine = word_TestContentChange_xml("ThemeColorName2", wdDoc, topTcFine);
                            fzv = topTcFine + " " + topTc + "," + topTcLighter.Trim() + topTcDarker.Trim();
                        }
                    }
                    else if (mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault() != null)
                    {
                        // Last fallback for the vertical line: the first cell's right border. A
                        // missing theme color here also returns at once.
                        RightBorder leftTb = mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault();//右边线
                        if (leftTb != null)
                        {
                            if (leftTb.ThemeColor != null)
                            {
                                topTc = leftTb.ThemeColor.InnerText.ToString();
                                topTcFine = Convert.ToInt32(leftTb.ThemeColor.Value).ToString();
                            }
                            if (leftTb.ThemeShade != null)
                            {
                                int shaY = Convert.ToInt32(leftTb.ThemeShade.Value, 16);
                                shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                                topTcDarker = "深色 " + shaY.ToString() + "%";
                            }
                            if (leftTb.ThemeTint != null)
                            {
                                int shaY = Convert.ToInt32(leftTb.ThemeTint.Value, 16);
                                shaY = 100 - Convert.ToInt32(shaY / 255.0 * 100.0);
                                topTcLighter = "淡色 " + shaY.ToString() + "%";
                            }
                            if (topTc == "" && topTcFine == "")
                            {
                                oKsAns.KsAnswerTxt = "外框线上边设置了标准色或其他颜色，而题目要求主题颜色。";
                                return oKsAns;
                            }

                            topTc = word_TestContentChange_xml("ThemeColorName1", wdDoc, topTc);
                            topTcFine = word_TestContentChange_xml("ThemeColorName2", wdDoc, topTcFine);
                            fzv = topTcFine + " " + topTc + "," + topTcLighter.Trim() + topTcDarker.Trim();
                        }
                        else
                        {
                            fzv = "未设置内框线的垂直线。";
                        }
                    }
                    else
                    {
                        fzv = "未设置内框线的垂直线。";
                    }

                    // One shared text means the inside lines use the same theme color and it
                    // becomes the answer. Any difference, including one side "not set", gives the
                    // mixed message.
                    if(fhv == fzv)
                    {
                        oKsAns.KsAnswerTxt = fhv;
                    }
                    else
                    {
                        oKsAns.KsAnswerTxt = "内框线主题颜色设置了混合色。";
                    }
                }
                else
                {
                    oKsAns.KsAnswerTxt = "未设置内框线。";
                }
            }
            else if (ke == WordTableTestEnum.InsideLineStyle) //内部线条样式
            {
                // The inside line style branch takes horizontal from table insideH or else the
                // first cell's bottom border. Vertical comes from table insideV or else the first
                // cell's right border.
                string fhv = "";
                string fzv = "";

                Table mtBodyTb = wdDoc.Document.Body.Descendants<Table>().ElementAtOrDefault(this.TableNo-1); //指定位置的节表格
                if (mtBodyTb == null)
                {
                    oKsAns.ErrInfo = "未找到指定的表格";
                    return oKsAns;
                }
                if (mtBodyTb.Count() > 0)
                {
                    // If neither the table-level insideH nor a first-cell bottom border exists,
                    // fhv stays "". With the same outcome on the vertical line, the answer becomes
                    // the empty string.
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideHorizontalBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideHorizontalBorder>().FirstOrDefault().Val != null)
                        {
                            fhv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideHorizontalBorder>().FirstOrDefault().Val.ToString();
                        } else
                        {
                            fhv = "未设置内框线的水平线。";
                        }
                    }
                    else if (mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault() != null)
                    {
                        BottomBorder leftTb = mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault();
                        if (leftTb != null)
                        {
                            // The first cell's bottom border supplies the horizontal style text
                            // here. This path has no separate check for a missing val.
                            fhv = leftTb.Val.ToString();
                        }
                        else
                        {
                            fhv = "未设置内框线的水平线。";
                        }
                    }

                    //垂直线
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault() != null)
                    {
                        // The vertical style comes from the table-level insideV when present. A
                        // present element without val gets the "not set" message.
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault().Val != null)
                        {
                            fzv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault().Val.ToString();
                        }
                        else
                        {
                            fzv = "未设置内框线的垂直线。";
                        }
                    }
                    else if (mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault() != null)
                    {
                        // Fallback to the first cell's right border for the vertical line style.
                        RightBorder leftTb = mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault();//右边线
                        if (leftTb != null)
                        {
                            fzv = leftTb.Val.ToString();
                        }
                        else
                        {
                            fzv = "未设置内框线的水平线。";
                        }
                    }

                    // Example: insideH "single" and insideV "single" give "single". Different
                    // styles give the mixed line style message.
                    if (fhv == fzv)
                    {
                        oKsAns.KsAnswerTxt = fhv;
                    }
                    else
                    {
                        oKsAns.KsAnswerTxt = "内框线线型设置了混合型。";
                    }
                }
                else
                {
                    oKsAns.KsAnswerTxt = "未设置内框线。";
                }
            }
            else if (ke == WordTableTestEnum.InsideLineWidth)
            {
                // The inside line width branch uses the same source order as the inside line style
                // branch but compares Size values in eighths of a point.
                string fhv = "";
                string fzv = "";

                Table mtBodyTb = wdDoc.Document.Body.Descendants<Table>().ElementAtOrDefault(this.TableNo-1); //指定位置的节表格
                if (mtBodyTb == null)
                {
                    oKsAns.ErrInfo = "未找到指定的表格";
                    return oKsAns;
                }
                if (mtBodyTb.Count() > 0)
                {
                    // The table-level insideH size comes first. The first cell's bottom border
                    // size is used only when insideH is absent.
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideHorizontalBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideHorizontalBorder>().FirstOrDefault().Size != null)
                        {
                            fhv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideHorizontalBorder>().FirstOrDefault().Size.ToString();
                        }
                        else
                        {
                            fhv = "未设置内框线的水平线。";
                        }
                    }
                    else if (mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault() != null)
                    {
                        BottomBorder leftTb = mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<BottomBorder>().FirstOrDefault();
                        if (leftTb != null)
                        {
                            // Width of the first cell's bottom border, used as the horizontal
                            // inside width when the table has no insideH border.
                            fhv = leftTb.Size.ToString();
                        }
                        else
                        {
                            fhv = "未设置内框线的水平线。";
                        }
                    }

                    //垂直线
                    if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault() != null)
                    {
                        if (mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault().Size != null)
                        {
                            fzv = mtBodyTb.Descendants<TableProperties>().FirstOrDefault().Descendants<InsideVerticalBorder>().FirstOrDefault().Size.ToString();
                        }
                        else
                        {
                            fzv = "未设置内框线的垂直线。";
                        }
                    }
                    else if (mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault() != null)
                    {
                        RightBorder leftTb = mtBodyTb.Descendants<TableCellProperties>().FirstOrDefault().Descendants<RightBorder>().FirstOrDefault();//右边线
                        if (leftTb != null)
                        {
                            // Width of the first cell's right border, used as the vertical inside
                            // width when the table has no insideV border.
                            fzv = leftTb.Size.ToString();
                        }
                        else
                        {
                            fzv = "未设置内框线的水平线。";
                        }
                    }

                    // Example: widths "4" and "4" give "4". Widths "4" and "8" give the mixed
                    // width message.
                    if (fhv == fzv)
                    {
                        oKsAns.KsAnswerTxt = fhv;
                    }
                    else
                    {
                        oKsAns.KsAnswerTxt = "内框线线型宽度设置了混合型。";
                    }
                }
                else
                {
                    oKsAns.KsAnswerTxt = "未设置内框线。";
                }
            }
            // Reached by every branch that did not return earlier. For the table style branch that
            // means only KsAnswerDescription is set.
            return oKsAns;
        }


        /// <summary>
        /// Turns a raw theme color value into a display label. tTestSource picks the table:
        /// "ThemeColorName1" maps theme color names, and "ThemeColorName2" maps the numeric form
        /// according to the document's theme name. Any unmatched source or value yields "".
        /// </summary>
        public string word_TestContentChange_xml(string tTestSource, MainDocumentPart mdPart, string tTestContent)
        {
            // Stays "" unless one of the cases below matches, so callers receive an empty label
            // for unknown values.
            string contentText = "";
            switch (tTestSource)
            {
                case "ThemeColorName1":
                    switch (tTestContent)
                    {
                        // Keys are the XML theme color names that InnerText returns. The matching
                        // is case-sensitive.
                        case "none":
                            contentText = "无";
                            break;
                        case "accent1":
                            contentText = "强调文字颜色 1";
                            break;
                        case "accent2":
                            contentText = "强调文字颜色 2";
                            break;
                        case "accent3":
                            contentText = "强调文字颜色 3";
                            break;
                        case "accent4":
                            contentText = "强调文字颜色 4";
                            break;
                        case "accent5":
                            contentText = "强调文字颜色 5";
                            break;
                        case "accent6":
                            contentText = "强调文字颜色 6";
                            break;
                        // The long names and their short forms, such as "background1" and "bg1",
                        // map to the same label.
                        case "background1":
                        case "bg1":
                            contentText = "背景 1";
                            break;
                        case "background2":
                        case "bg2":
                            contentText = "背景 2";
                            break;
                        case "hyperlink":
                            contentText = "超链接颜色";
                            break;
                        case "followedHyperlink":
                            contentText = "已访问的超链接颜色";
                            break;
                        case "dark1":
                        case "dk1":
                            contentText = "深色主色 1";
                            break;
                        case "dark2":
                        case "dk2":
                            contentText = "深色主色 2";
                            break;
                        case "light1":
                        case "lt1":
                            contentText = "浅色主色 1";
                            break;
                        case "light2":
                        case "lt2":
                            contentText = "浅色主色 2";
                            break;
                        case "text1":
                        case "tx1":
                            contentText = "文本 1";
                            break;
                        case "text2":
                        case "tx2":
                            contentText = "文本 2";
                            break;
                    }
                    break;
                case "ThemeColorName2":
                    // The label set depends on the name of the document's theme part, read fresh
                    // from mdPart on each call.
                    switch (mdPart.ThemePart.Theme.Name.ToString())
                    {
                        // This case matches one fixed theme name exactly. Any other name,
                        // including custom themes, takes the default branch.
                        case "Office 主题\u200B\u200B":
                            switch (tTestContent)
                            {
                                case "13":
                                    contentText = "白色";
                                    break;
                                case "14":
                                    contentText = "黑色";
                                    break;
                                case "15":
                                    contentText = "茶色";
                                    break;
                                case "16":
                                    contentText = "深蓝";
                                    break;
                                case "4":
                                    contentText = "蓝色";
                                    break;
                                case "5":
                                    contentText = "红色";
                                    break;
                                case "6":
                                    contentText = "橄榄色";
                                    break;
                                case "7":
                                    contentText = "紫色";
                                    break;
                                case "8":
                                    contentText = "水绿色";
                                    break;
                                case "9":
                                    contentText = "橙色";
                                    break;
                            }
                            break;
                        // For other themes the numeric keys map to ordinal column labels instead
                        // of color names.
                        default: //自定义主题
                            switch (tTestContent)
                            {
                                case "13":   // (背景1)
                                    contentText = "第一列" ;
                                    break;
                                case "14": // (文本1)
                                    contentText = "第二列";
                                    break;
                                case "15":   //(背景2)
                                    contentText = "第三列";
                                    break;
                                case "16": //(文本2)
                                    contentText = "第四列";
                                    break;
                                case "4":   //(文字强调色1)
                                    contentText = "第五列";
                                    break;
                                case "5": //(文字强调色2)
                                    contentText = "第六列";
                                    break;
                                case "6":   //(文字强调色3)
                                    contentText = "第七列";
                                    break;
                                case "7": //(文字强调色4)
                                    contentText = "第八列";
                                    break;
                                case "8":   //(文字强调色5)
                                    contentText = "第九列";
                                    break;
                                case "9": //(文字强调色6)
                                    contentText = "第十列";
                                    break;
                            }
                            break;
                    }
                    break;
                default:
                    break;
            }
            // The label, or "" when nothing matched. The caller puts it straight into the side
            // text, so an unmatched value leaves a gap in that text.
            return contentText;
        }

    }
}
