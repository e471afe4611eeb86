/*
 * Answers property queries about text in a Word document opened through the Open XML SDK: from the
 * main document part, a property key, a paragraph number and a search string, it reports a text
 * fill, gradient, shadow, reflection, outline, size, spacing, colour or hyperlink colour as a
 * string. GetKsAnswer parses the key into WordParaFindEnum and runs one branch per key. Most
 * branches pick a paragraph by number among all body paragraphs, take the first direct child whose
 * text lies inside Find, and read that child's run properties. Colours go through three helpers.
 * word_Get_tTestColor turns hex RRGGBB into an RGB(r,g,b) string for word_TestColorChange, which
 * packs it into one integer and names it. word_TestContentChange_xml names theme colours by scheme
 * name or by palette column.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office2010.Word;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Body = DocumentFormat.OpenXml.Wordprocessing.Body;
using Color = DocumentFormat.OpenXml.Wordprocessing.Color;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml
{
    /// <summary>
    /// 精确查找段落,这里主要还用OpenXml特有的方法读取文本效果
    /// </summary>
    public class WordParseParamOfParaFindXml:AbstractWordParseParamOfParaFind
    {
        /// <summary>
        /// log
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("WordParseParamOfParaFindXml");

        /// <summary>
        /// Reads the key from OpvbKey.PropKey and uses the inherited Para, Find and Count values to
        /// build one KsAnswerOfString. KsAnswerTxt carries the property text, or a not-found
        /// message such as "全文中没有X信息" when no child of the paragraph matches. ErrInfo is set for an
        /// unsupported key or a failed numbering read. Branches that search return early when
        /// nothing matches; the others fall through to the single return at the end.
        /// </summary>
        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // Created before the type check, so every path that does not throw returns this same
            // object with whatever fields its branch filled.
            KsAnswerOfString oKsAnswer = new KsAnswerOfString();

            // The caller must pass the MainDocumentPart itself; a WordprocessingDocument or any
            // other object fails the cast, becomes null and ends in the exception below.
            MainDocumentPart mdPart = obj as MainDocumentPart;
            if (mdPart == null)
            {
                // The exception goes to the caller, and no answer object is returned on this path.
                throw new IllegalMarkParamException("WordParseParamOfParaFindXml", "不是要求的WordprocessingDocument(OpenXml)类型");
            }
            // NotSupport is the fallback both for a key that fails to parse and for a key that
            // parses to NotSupport itself, so either case ends at the ErrInfo return below.
            WordParaFindEnum iSPCWordParaFindEnum = WordParaFindEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "filltexteffect" selects FillTextEffect; a name not in
                // the enum makes Enum.Parse throw, and the catch turns that into NotSupport.
                iSPCWordParaFindEnum = (WordParaFindEnum)Enum.Parse(typeof(WordParaFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                iSPCWordParaFindEnum = WordParaFindEnum.NotSupport;
            }
            if (iSPCWordParaFindEnum == WordParaFindEnum.NotSupport)
            {
                // This outcome is reported through ErrInfo only, leaving KsAnswerTxt as the answer
                // object was created.
                oKsAnswer.ErrInfo = "不支持的属性类型！";
                return oKsAnswer;
            }
            // Every text-searching branch reads from this document's Body; the theme-colour
            // branches read mdPart.ThemePart instead.
            Document document = mdPart.Document;

            #region case

            //【文本效果对象FillTextEffect样例】
            if (iSPCWordParaFindEnum == WordParaFindEnum.FillTextEffect)
            {
                // ColorTmp collects the fill kind and colour name, ThemeColorName holds the scheme
                // colour name with any transparency, ThemeColorIndex holds the palette column key,
                // and tmpStr holds raw scheme text before it is named. The empty defaults matter:
                // an untouched ThemeColorName adds nothing to the final answer.
                string tmpStr;
                string ColorTmp = "";
                string ThemeColorName = "";
                string ThemeColorIndex = "";
                RunProperties vRP = null;
                Paragraph vParagraph;
                // Para is 1-based and counts every paragraph in the body, including those nested
                // in tables; when Para is past the end or below 1 an empty paragraph stands in,
                // so Find is reported as not found.
                vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(Para - 1) ?? new Paragraph();
                int m = 0;
                // Walks the paragraph's direct children (runs, hyperlinks, properties, bookmarks)
                // and skips those with blank text, such as paragraph properties. A child matches
                // when its whole text is a substring of Find, not the reverse: with Find "Hello
                // World", a run "World" matches but a run "Hello World!" does not.
                for (; m < vParagraph.ChildElements.Count(); m++)
                {
                    string content = vParagraph.ChildElements[m].InnerText;
                    if (!String.IsNullOrWhiteSpace(content) && Find.Contains(content))
                    {
                        // For a hyperlink or other container child, the first RunProperties found
                        // anywhere inside it is the one read.
                        vRP = vParagraph.ChildElements[m].Descendants<RunProperties>().First();
                        break;
                    }
                }
                if (m == vParagraph.ChildElements.Count())
                {
                    oKsAnswer.KsAnswerTxt = "全文中没有" + Find + "信息";
                    return oKsAnswer;
                }
                // Three sources are tried in order: an Office 2010 text fill (none, solid or
                // gradient), then the run's plain Color, then no fill at all.
                if (vRP.FillTextEffect != null)
                {
                    if (vRP.FillTextEffect.NoFillEmpty != null)
                    {
                        // An explicit no-fill element takes precedence over any solid or gradient
                        // child beside it.
                        ColorTmp = "填充 - 无";
                    }
                    else
                    {
                        if (vRP.FillTextEffect.SolidColorFillProperties != null)
                        {
                            if (vRP.FillTextEffect.SolidColorFillProperties.RgbColorModelHex != null)
                            {
                                // An RGB solid fill is named from its hex value, so "FF0000"
                                // becomes "纯色填充 - 红色"; ThemeColorName stays empty and no scheme
                                // name is appended.
                                ColorTmp = "纯色填充 - " + word_Get_tTestColor(vRP.FillTextEffect.SolidColorFillProperties.RgbColorModelHex.Val.Value);
                            }
                            else if (vRP.FillTextEffect.SolidColorFillProperties.SchemeColor != null)
                            {
                                // The column index comes from the run's own theme colour, not from
                                // the fill's scheme colour; when that theme colour is Background1
                                // the index stays empty and the ThemeColorName2 lookup yields an
                                // empty string. A run without a theme colour takes the index from
                                // the fill's scheme colour, as the gradient branch below does.
                                if (vRP.Color == null || vRP.Color.ThemeColor == null)
                                {
                                    ThemeColorIndex = Convert.ToInt32(vRP.FillTextEffect.SolidColorFillProperties.SchemeColor.Val.Value).ToString();
                                }
                                else if (vRP.Color.ThemeColor.Value != ThemeColorValues.Background1)
                                {
                                    ThemeColorIndex = Convert.ToInt32(vRP.Color.ThemeColor.Value).ToString();
                                }
                                // ThemeColorName2 turns the index into a palette column, for
                                // example "4" into "第五列" under any theme other than the one named
                                // in that helper. An index outside 4–9 and 13–16, or an empty one,
                                // yields "" and leaves "纯色填充 - " with nothing after it.
                                ColorTmp = "纯色填充 - " + word_TestContentChange_xml("ThemeColorName2", mdPart, ThemeColorIndex);
                                // The scheme colour's own text, such as "accent1", is named
                                // separately through ThemeColorName1 and becomes the part after
                                // the comma.
                                tmpStr = vRP.FillTextEffect.SolidColorFillProperties.SchemeColor.Val.ToString();
                                ThemeColorName = word_TestContentChange_xml("ThemeColorName1", mdPart, tmpStr);

                                // Alpha is read as thousandths of a percent, and integer division
                                // by 1000 truncates: 50000 shows as " 透明度50%" and 35500 as "
                                // 透明度35%".
                                if (vRP.FillTextEffect.SolidColorFillProperties.SchemeColor.Descendants<Alpha>().FirstOrDefault() != null)
                                {
                                    ThemeColorName = ThemeColorName + " 透明度" + vRP.FillTextEffect.SolidColorFillProperties.SchemeColor.Descendants<Alpha>().FirstOrDefault().Val / 1000 + "%";
                                }
                            }
                            else
                            {
                                // A solid fill with neither an RGB nor a scheme colour child still
                                // reports the solid kind, with "无" as its colour.
                                ColorTmp = "纯色填充 - 无";
                            }
                        }
                        else if (vRP.FillTextEffect.GradientFillProperties != null)
                        {
                            // Only the first gradient stop list is read, and within it only the
                            // first RGB or first scheme colour, so a gradient with several stops
                            // is described by one stop's colour. A gradient with no stop list
                            // leaves ColorTmp empty, and the answer becomes "".
                            if (vRP.FillTextEffect.Descendants<GradientStopList>().FirstOrDefault() != null)
                            {
                                if (vRP.FillTextEffect.Descendants<GradientStopList>().FirstOrDefault().Descendants<RgbColorModelHex>().FirstOrDefault() != null)
                                {
                                    ColorTmp = "渐变填充 - " + word_Get_tTestColor(vRP.FillTextEffect.Descendants<GradientStopList>().FirstOrDefault().Descendants<RgbColorModelHex>().FirstOrDefault().Val.Value);
                                }
                                else if (vRP.FillTextEffect.Descendants<GradientStopList>().FirstOrDefault().Descendants<SchemeColor>().FirstOrDefault() != null)
                                {
                                    // Here the column index comes from the stop's scheme colour
                                    // and stays empty only when the run's own theme colour is
                                    // Background1.
                                    if (vRP.Color == null || vRP.Color.ThemeColor == null || vRP.Color.ThemeColor.Value != ThemeColorValues.Background1)
                                    {
                                        ThemeColorIndex = Convert.ToInt32(vRP.FillTextEffect.Descendants<GradientStopList>().FirstOrDefault().Descendants<SchemeColor>().FirstOrDefault().Val.Value).ToString();
                                    }
                                    ColorTmp = "渐变填充 - " + word_TestContentChange_xml("ThemeColorName2", mdPart, ThemeColorIndex);
                                    // InnerText gives the stop's scheme name text, such as
                                    // "accent2", for the ThemeColorName1 lookup.
                                    tmpStr = vRP.FillTextEffect.Descendants<GradientStopList>().FirstOrDefault().Descendants<SchemeColor>().FirstOrDefault().Val.InnerText;
                                    ThemeColorName = word_TestContentChange_xml("ThemeColorName1", mdPart, tmpStr);

                                    if (vRP.FillTextEffect.Descendants<GradientStopList>().FirstOrDefault().Descendants<SchemeColor>().FirstOrDefault().Descendants<Alpha>().FirstOrDefault() != null)
                                    {
                                        ThemeColorName = ThemeColorName + " 透明度" + vRP.FillTextEffect.Descendants<GradientStopList>().FirstOrDefault().Descendants<SchemeColor>().FirstOrDefault().Descendants<Alpha>().FirstOrDefault().Val / 1000 + "%";
                                    }
                                }
                                else
                                {
                                    ColorTmp = "渐变填充 - 无";
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a text fill, the run's ordinary colour decides. A theme colour is
                    // named both by column and by scheme name, an explicit value is named from its
                    // hex, and a run with no colour element reads as no fill.
                    if (vRP.Color != null)
                    {
                        if (vRP.Color.ThemeColor != null)
                        {
                            tmpStr = vRP.Color.ThemeColor.InnerText;
                            // One theme value feeds two lookups: its text, such as "accent1", for
                            // the scheme name, and its number for the palette column.
                            ThemeColorIndex = Convert.ToInt32(vRP.Color.ThemeColor.Value).ToString();
                            tmpStr = word_TestContentChange_xml("ThemeColorName1", mdPart, tmpStr);
                            ThemeColorIndex = word_TestContentChange_xml("ThemeColorName2", mdPart, ThemeColorIndex);
                            ColorTmp = "纯色填充 - " + ThemeColorIndex;
                            ThemeColorName = tmpStr;
                        }
                        else
                        {
                            // Val is a hex string here (for example "FF0000"), which
                            // word_Get_tTestColor converts to a name; "auto" is not hex and is
                            // named as the automatic colour value -16777216.
                            ThemeColorIndex = vRP.Color.Val.Value;
                            ColorTmp = "纯色填充 - " + (ThemeColorIndex == "auto" ? word_TestColorChange("", "-16777216") : word_Get_tTestColor(ThemeColorIndex));
                        }
                    }
                    else
                    {
                        ColorTmp = "填充 - 无";
                    }
                }
                // The ", " separator appears only when ThemeColorName is non-empty, which happens
                // only in the scheme-colour and theme-colour cases. RGB, automatic and no-fill
                // answers are ColorTmp alone.
                oKsAnswer.KsAnswerTxt = ColorTmp + ((ColorTmp.Trim().IndexOf("-") == ColorTmp.Trim().Length || ThemeColorName == "") ? "" : ", ") + ThemeColorName;
            }
            //【文本效果样式样例】
            else if (iSPCWordParaFindEnum == WordParaFindEnum.FillTextEffectType)
            {
                // "无" stays the answer when the matched run has a text fill without a gradient, or
                // has no text fill at all.
                oKsAnswer.KsAnswerTxt = "无";
                RunProperties vRP = null;
                Paragraph vParagraph;
                vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(Para - 1) ?? new Paragraph();
                int m = 0;
                for (; m < vParagraph.ChildElements.Count(); m++)
                {
                    string content = vParagraph.ChildElements[m].InnerText;
                    if (!String.IsNullOrWhiteSpace(content) && Find.Contains(content))
                    {
                        // A run without run properties (plain text) reads as one with empty properties,
                        // so the answer is "无" as for any run without a gradient fill.
                        vRP = vParagraph.ChildElements[m].Descendants<RunProperties>().FirstOrDefault() ?? new RunProperties();
                        break;
                    }
                }
                if (m == vParagraph.ChildElements.Count())
                {
                    oKsAnswer.KsAnswerTxt = "全文中没有" + Find + "信息";
                    return oKsAnswer;
                }
                if (vRP.FillTextEffect != null)
                {
                    StringBuilder sb = new StringBuilder();
                    GradientFillProperties gfPr = null;
                    // Only the first gradient anywhere under the text fill is described, by its
                    // shade kind. A linear shade gives its raw angle, e.g. "线性|方向角度:5400000" for
                    // 90 degrees, since the angle counts 60000ths of a degree. A path shade gives
                    // "射线", "矩形" or "路径" for circle, rectangle or shape.
                    if (vRP.FillTextEffect.Descendants<GradientFillProperties>().Count() > 0)
                    {
                        gfPr = vRP.FillTextEffect.Descendants<GradientFillProperties>().FirstOrDefault();
                        LinearShadeProperties lsPr = gfPr.Descendants<LinearShadeProperties>().FirstOrDefault();
                        if (lsPr != null)
                        {
                            sb.Append(string.Format("线性|方向角度:{0}", lsPr.Angle.Value));
                        }
                        else
                        {
                            PathShadeProperties psPr = gfPr.Descendants<PathShadeProperties>().FirstOrDefault();
                            if (vParagraph != null)
                            {
                                // A path value outside the three cases appends nothing, so the
                                // answer becomes an empty string rather than "无".
                                switch (psPr.Path.Value)
                                {
                                    case PathShadeTypeValues.Circle: sb.Append(string.Format("射线", psPr.Path.Value)); break;
                                    case PathShadeTypeValues.Rect: sb.Append(string.Format("矩形", psPr.Path.Value)); break;
                                    case PathShadeTypeValues.Shape: sb.Append(string.Format("路径", psPr.Path.Value)); break;
                                    default:
                                        break;
                                }
                            }
                        }
                        oKsAnswer.KsAnswerTxt = sb.ToString();
                    }
                }
            }
            //段落属性字体大小
            else if (iSPCWordParaFindEnum == WordParaFindEnum.FontSpacing ||
                iSPCWordParaFindEnum == WordParaFindEnum.Points ||
                iSPCWordParaFindEnum == WordParaFindEnum.FontColor ||
                iSPCWordParaFindEnum == WordParaFindEnum.TextShadowStyle)
            {
                // Starting from an empty string lets the FontSpacing, Points and FontColor cases
                // return "" when the matched run lacks that property (for example a size that
                // comes from the style).
                oKsAnswer.KsAnswerTxt = "";
                RunProperties vRP = null;
                Paragraph vParagraph;
                vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(Para - 1);
                // Para == -1 widens the scan to every body paragraph in document order. Any other
                // value scans only paragraph Para - 1; Para 3, for example, gives i from 2 to 2.
                int iSPara = (Para == -1) ? 0 : (Para - 1);
                int iEPara = (Para == -1) ? document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Count() - 1 : (Para - 1);
                for (int i = iSPara; i <= iEPara; i++)
                {
                    vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(i) ?? new Paragraph();
                    for (int x = 0; x < vParagraph.ChildElements.Count(); x++)
                    {
                        string content = vParagraph.ChildElements[x].InnerText;
                        // Case-sensitive, as in the other branches: the child's whole text must
                        // occur inside Find.
                        if (!String.IsNullOrWhiteSpace(content) && Find.Contains(content))
                        {
                            vRP = vParagraph.ChildElements[x].Descendants<RunProperties>().First();
                            // The first matching child in the scanned range decides the answer
                            // whether or not it carries the requested property, because the return
                            // below ends the search there.
                            if (iSPCWordParaFindEnum == WordParaFindEnum.FontSpacing)
                            {
                                if (vRP.Spacing != null)
                                {
                                    // Spacing.Val is the stored character spacing in twentieths of
                                    // a point, so "20" means one point expanded; it is returned
                                    // unconverted.
                                    oKsAnswer.KsAnswerTxt = vRP.Spacing.Val.ToString();
                                }
                            }
                            else if (iSPCWordParaFindEnum == WordParaFindEnum.Points)
                            {
                                if (vRP.FontSize != null)
                                {
                                    // FontSize holds half-points, so "21" becomes 10.5 and "24"
                                    // becomes 12; dividing as a double keeps the half point.
                                    oKsAnswer.KsAnswerTxt = (Convert.ToDouble(vRP.FontSize.Val.Value) / 2).ToString();//将半点转换成点
                                }
                            }
                            else if (iSPCWordParaFindEnum == WordParaFindEnum.FontColor)
                            {
                                if (vRP.Color != null)
                                {
                                    // The raw colour value is returned, a hex string such as
                                    // "FF0000" or "auto", without the naming the fill branches
                                    // apply.
                                    oKsAnswer.KsAnswerTxt = (vRP.Color.Val).ToString();
                                }
                            }
                            //【指定文本匹配TextShadowStyle样式样例】
                            else if (iSPCWordParaFindEnum == WordParaFindEnum.TextShadowStyle)
                            {
                                if (vRP.Shadow14 != null)
                                {
                                    // A shadow counts as inner when all four scale and skew
                                    // attributes are zero and alignment is None; any other mix,
                                    // such as a non-zero scale, is reported as outer. A run
                                    // without an Office 2010 shadow leaves the answer "".
                                    if ((int)vRP.Shadow14.VerticalScalingFactor == 0 &&
                                        (int)vRP.Shadow14.VerticalSkewAngle == 0 &&
                                        (int)vRP.Shadow14.HorizontalScalingFactor == 0 &&
                                        (int)vRP.Shadow14.HorizontalSkewAngle == 0 &&
                                        (RectangleAlignmentValues)vRP.Shadow14.Alignment == RectangleAlignmentValues.None)
                                    {
                                        oKsAnswer.KsAnswerTxt = "msoShadowStyleInnerShadow";
                                    }
                                    else
                                    {
                                        oKsAnswer.KsAnswerTxt = "msoShadowStyleOuterShadow";
                                    }
                                }
                            }
                            return oKsAnswer;
                        }
                    }
                }
                // Reached only when no child in any scanned paragraph matched; the message says 全文
                // even when only one paragraph was searched.
                oKsAnswer.KsAnswerTxt = "全文中没有" + Find + "信息";
                return oKsAnswer;
            }
            //【指定文本匹配IsTextEffectReflectionExist样式样例】
            else if (iSPCWordParaFindEnum == WordParaFindEnum.IsTextEffectReflectionExist)
            {
                // The answer is the text "true" or "false"; a matched run without run properties
                // is treated as having empty ones, so it answers "false".
                oKsAnswer.KsAnswerTxt = "false";
                RunProperties vRP = null;
                Paragraph vParagraph;
                vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(Para - 1) ?? new Paragraph();
                int m = 0;
                for (; m < vParagraph.ChildElements.Count(); m++)
                {
                    string content = vParagraph.ChildElements[m].InnerText;
                    if (!String.IsNullOrWhiteSpace(content) && Find.Contains(content))
                    {
                        vRP = vParagraph.ChildElements[m].Descendants<RunProperties>().FirstOrDefault() ?? new RunProperties();
                        break;
                    }
                }
                if (m == vParagraph.ChildElements.Count())
                {
                    oKsAnswer.KsAnswerTxt = "全文中没有" + Find + "信息";
                    return oKsAnswer;
                }
                if (vRP.Reflection != null)
                {
                    oKsAnswer.KsAnswerTxt = "true";
                }
            }
            //【指定文本匹配TextEffectReflectionInfo样式样例】
            else if (iSPCWordParaFindEnum == WordParaFindEnum.TextEffectReflectionInfo)
            {
                RunProperties vRP = null;
                Paragraph vParagraph;
                vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(Para - 1) ?? new Paragraph();

                int m = 0;
                for (; m < vParagraph.ChildElements.Count(); m++)
                {
                    string content = vParagraph.ChildElements[m].InnerText;
                    if (!String.IsNullOrWhiteSpace(content) && Find.Contains(content))
                    {
                        vRP = vParagraph.ChildElements[m].Descendants<RunProperties>().First();
                        break;
                    }
                }
                if (m == vParagraph.ChildElements.Count())
                {
                    oKsAnswer.KsAnswerTxt = "全文中没有" + Find + "信息";
                    return oKsAnswer;
                }
                // Without a reflection on the matched run, KsAnswerTxt is left as the answer
                // object was created.
                if (vRP.Reflection != null)
                {
                    Reflection reflection = vRP.Reflection;
                    // All thirteen reflection attributes are written as Name:value pairs joined by
                    // "|" in a fixed order, with the stored numbers unscaled.
                    oKsAnswer.KsAnswerTxt = string.Format(
                        @"BlurRadius:{0}|StartingOpacity:{1}|StartPosition:{2}|EndingOpacity:{3}|EndPosition:{4}|DistanceFromText:{5}|DirectionAngle:{6}|FadeDirection:{7}|HorizontalScalingFactor:{8}|VerticalScalingFactor:{9}|HorizontalSkewAngle:{10}|VerticalSkewAngle:{11}|Alignment:{12}",
                        reflection.BlurRadius.Value,
                        reflection.StartingOpacity.Value,
                        reflection.StartPosition.Value,
                        reflection.EndingOpacity.Value,
                        reflection.EndPosition.Value,
                        reflection.DistanceFromText.Value,
                        reflection.DirectionAngle.Value,
                        reflection.FadeDirection.Value,
                        reflection.HorizontalScalingFactor.Value,
                        reflection.VerticalScalingFactor.Value,
                        reflection.HorizontalSkewAngle.Value,
                        reflection.VerticalSkewAngle.Value,
                        reflection.Alignment.Value);
                }
            }
            else if (iSPCWordParaFindEnum == WordParaFindEnum.ParaNumberStyle_PicFontSize)
            {
                // Para, Find and Count play no part here: the first FontSize anywhere in the
                // numbering definitions is read, whichever list level holds it.
                NumberingDefinitionsPart ndPart = mdPart.Document.MainDocumentPart.NumberingDefinitionsPart;
                // A document without numbering, or numbering without any font size, leaves
                // KsAnswerTxt as created and sets no ErrInfo.
                if (ndPart != null)
                {
                    if (ndPart.Numbering.Descendants<FontSize>().FirstOrDefault() != null)
                    {
                        try
                        {
                            int size = Convert.ToInt32(ndPart.Numbering.Descendants<FontSize>().FirstOrDefault().Val.Value);
                            // Half-points become points by integer division, which truncates: 21
                            // gives "10", while the Points branch would give 10.5 for the same
                            // value.
                            oKsAnswer.KsAnswerTxt = (size / 2).ToString();
                        }
                        catch (Exception ex)
                        {
                            // A size that cannot be converted to an integer ends here and is
                            // reported through ErrInfo with the exception message appended.
                            oKsAnswer.ErrInfo = "ParaNumberStyle_PicFontSize值读取或转化错误" + ex.Message;
                        }
                    }
                }
            }
            else if (iSPCWordParaFindEnum == WordParaFindEnum.TextOutlineEffectColor)
            {
                // "无" remains the answer for a run with no outline, or with an outline that has no
                // solid fill.
                oKsAnswer.KsAnswerTxt = "无";
                RunProperties vRP = null;
                Paragraph vParagraph;
                vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(Para - 1) ?? new Paragraph();
                int m = 0;
                for (; m < vParagraph.ChildElements.Count(); m++)
                {
                    string content = vParagraph.ChildElements[m].InnerText;
                    if (!String.IsNullOrWhiteSpace(content) && Find.Contains(content))
                    {
                        vRP = vParagraph.ChildElements[m].Descendants<RunProperties>().FirstOrDefault() ?? new RunProperties();
                        break;
                    }
                }
                if (m == vParagraph.ChildElements.Count())
                {
                    oKsAnswer.KsAnswerTxt = "全文中没有" + Find + "信息";
                    return oKsAnswer;
                }

                if (vRP.TextOutlineEffect != null)
                {
                    // The first solid fill anywhere in the outline is read. An RGB colour is named
                    // via word_Get_tTestColor; a scheme colour via ThemeColorName1, so "accent1"
                    // gives "强调文字颜色 1".
                    SolidColorFillProperties solidColorFillPr = vRP.TextOutlineEffect.Descendants<SolidColorFillProperties>().FirstOrDefault();
                    if (vRP.TextOutlineEffect != null && solidColorFillPr != null)
                    {
                        if (solidColorFillPr.RgbColorModelHex != null)
                        {
                            oKsAnswer.KsAnswerTxt = word_Get_tTestColor(solidColorFillPr.RgbColorModelHex.Val.Value);
                        }
                        else if (solidColorFillPr.SchemeColor != null)
                        {
                            string tmpStr = (solidColorFillPr.SchemeColor.Val).ToString();
                            tmpStr = word_TestContentChange_xml("ThemeColorName1", mdPart, tmpStr);
                            oKsAnswer.KsAnswerTxt = tmpStr;
                        }
                    }
                }
            }
            else if (iSPCWordParaFindEnum == WordParaFindEnum.TextOutlineEffectLineWidth)
            {
                oKsAnswer.KsAnswerTxt = "无";
                RunProperties vRP = null;
                Paragraph vParagraph;
                vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(Para - 1) ?? new Paragraph();
                int m = 0;
                for (; m < vParagraph.ChildElements.Count(); m++)
                {
                    string content = vParagraph.ChildElements[m].InnerText;
                    if (!String.IsNullOrWhiteSpace(content) && Find.Contains(content))
                    {
                        vRP = vParagraph.ChildElements[m].Descendants<RunProperties>().FirstOrDefault() ?? new RunProperties();
                        break;
                    }
                }
                if (m == vParagraph.ChildElements.Count())
                {
                    oKsAnswer.KsAnswerTxt = "全文中没有" + Find + "信息";
                    return oKsAnswer;
                }
                if (vRP.TextOutlineEffect != null)
                {
                    // The line width is returned as its stored text, unconverted; outline widths
                    // count EMUs, so "12700" means one point.
                    oKsAnswer.KsAnswerTxt = (string)vRP.TextOutlineEffect.LineWidth;
                }
            }
            else if (iSPCWordParaFindEnum == WordParaFindEnum.TextOutlineColor)
            {
                oKsAnswer.KsAnswerTxt = "无";
                RunProperties vRP = null;
                Paragraph vParagraph = new Paragraph();
                // With Para == -1 the paragraph is chosen as the Count-th one whose text contains
                // Find, ignoring case; if fewer than Count paragraphs match, vParagraph stays
                // empty and Find is reported as not found.
                if (Para == -1)
                {
                    // nIndex counts matching paragraphs. The loop runs to the end, but vParagraph
                    // is set only at the exact Count-th match, so later matches never replace it.
                    int nIndex = 0;
                    foreach (var para in document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>())
                    {
                        if (para.InnerText.ToUpper().Contains(Find.ToUpper()))
                        {
                            nIndex++;
                            if (Count == nIndex)
                            {
                                vParagraph = para;
                            }
                        }
                    }
                }
                else
                {
                    vParagraph = document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().ElementAtOrDefault(Para - 1) ?? new Paragraph();
                }
                int m = 0;
                for (; m < vParagraph.ChildElements.Count(); m++)
                {
                    string content = vParagraph.ChildElements[m].InnerText;
                    // Unlike the other branches, this child match ignores case by upper-casing
                    // both sides.
                    if (!String.IsNullOrWhiteSpace(content) && Find.ToUpper().Contains(content.ToUpper()))
                    {
                        vRP = vParagraph.ChildElements[m].Descendants<RunProperties>().FirstOrDefault() ?? new RunProperties();
                        break;
                    }
                }
                if (m == vParagraph.ChildElements.Count())
                {
                    // The message names the scope: "全文中没有X信息" for the whole-text search, or
                    // "段落3中没有X信息" when Para is 3.
                    oKsAnswer.KsAnswerTxt = string.Format("{0}中没有{1}信息", Para == -1 ? "全文" : "段落" + Para,Find);
                    return oKsAnswer;
                }
                // Only a gradient outline is described; a solid outline leaves the answer "无".
                if (vRP.TextOutlineEffect != null && vRP.TextOutlineEffect.Descendants<GradientFillProperties>().Count() > 0)
                {
                    StringBuilder sb=new StringBuilder();
                    // Only the first gradient under the outline is described; its stops are read
                    // in document order.
                    GradientFillProperties gfPr = vRP.TextOutlineEffect.Descendants<GradientFillProperties>().FirstOrDefault();
                    // Each gradient stop is read for an RGB hex colour, or else its scheme colour
                    // name; stops are concatenated with no separator between them, e.g.
                    // "0_FF000050000_00FF00" or "0_accent1100000_accent2".
                    foreach (var gs in gfPr.GradientStopList.Descendants<GradientStop>())
                    {
                        sb.Append(gs.StopPosition + "_" + (gs.RgbColorModelHex != null ? gs.RgbColorModelHex.Val.ToString() : gs.SchemeColor.Val.ToString()));
                    }
                    // The "|" separates the stop list from the shade description, giving for
                    // example "0_FF000050000_00FF00|线性|方向角度:5400000".
                    sb.Append("|");

                    LinearShadeProperties lsPr = gfPr.Descendants<LinearShadeProperties>().FirstOrDefault();
                    if (lsPr != null)
                    {
                        sb.Append(string.Format("线性|方向角度:{0}", lsPr.Angle.Value));
                    }
                    else
                    {
                        PathShadeProperties psPr = gfPr.Descendants<PathShadeProperties>().FirstOrDefault();
                        if (vParagraph != null)
                        {
                            // Circle, rectangle and shape paths become "射线", "矩形" and "路径"; any
                            // other value leaves only the stop list and the trailing "|".
                            switch (psPr.Path.Value)
                            {
                                case PathShadeTypeValues.Circle: sb.Append(string.Format("射线", psPr.Path.Value)); break;
                                case PathShadeTypeValues.Rect: sb.Append(string.Format("矩形", psPr.Path.Value)); break;
                                case PathShadeTypeValues.Shape: sb.Append(string.Format("路径", psPr.Path.Value)); break;
                                default:
                                    break;
                            }
                        }
                    }
                    oKsAnswer.KsAnswerTxt = sb.ToString();
                }
            }
            //【指定文本匹配FollowedHyperlinkThemeColor样式样例】
            else if (iSPCWordParaFindEnum == WordParaFindEnum.FollowedHyperlinkThemeColor)
            {
                // This and the next branch ignore Para and Find and report a colour stored in the
                // document theme, as six hex digits of RGB text.
                DocumentFormat.OpenXml.Drawing.Theme theme1 = mdPart.ThemePart.Theme;
                DocumentFormat.OpenXml.Drawing.FollowedHyperlinkColor followedHyperlinkColor = theme1.Descendants<DocumentFormat.OpenXml.Drawing.FollowedHyperlinkColor>().FirstOrDefault();
                oKsAnswer.KsAnswerTxt = followedHyperlinkColor.RgbColorModelHex.Val.ToString();
            }
            //【指定文本匹配HyperlinkThemeColor样式样例】
            else if (iSPCWordParaFindEnum == WordParaFindEnum.HyperlinkThemeColor)
            {
                // Reads the theme's hyperlink colour from its first hlink element, in the same way
                // the followed-link colour is read above.
                DocumentFormat.OpenXml.Drawing.Theme theme1 = mdPart.ThemePart.Theme;
                DocumentFormat.OpenXml.Drawing.Hyperlink hyperlink = theme1.Descendants<DocumentFormat.OpenXml.Drawing.Hyperlink>().FirstOrDefault();
                oKsAnswer.KsAnswerTxt = hyperlink.RgbColorModelHex.Val.ToString();
            }
            else if (iSPCWordParaFindEnum == WordParaFindEnum.HyperlinkColor)
            {
                // A hyperlink element whose text contains Find (case-sensitive) is answered with
                // the theme's hyperlink colour, not with any colour set on the link's runs; only
                // the first such element counts.
                foreach (DocumentFormat.OpenXml.Wordprocessing.Hyperlink hyperlink in document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Hyperlink>())
                {
                    if (hyperlink.InnerText.Contains(Find))
                    {
                        DocumentFormat.OpenXml.Drawing.Hyperlink theme1Hyperlink = mdPart.ThemePart.Theme.Descendants<DocumentFormat.OpenXml.Drawing.Hyperlink>().FirstOrDefault();
                        oKsAnswer.KsAnswerTxt = theme1Hyperlink.RgbColorModelHex.Val.ToString();
                        break;
                    }
                }
                // The field-code fallback runs only while KsAnswerTxt is still null. It takes the
                // Count-th paragraph whose text contains Find and searches it for a HYPERLINK
                // field.
                if (oKsAnswer.KsAnswerTxt == null)
                {
                    int nIndex = 0;
                    Paragraph paragraph;
                    foreach (var para in document.Body.Descendants<Paragraph>())
                    {
                        paragraph = para;
                        if (paragraph.InnerText.Contains(Find))
                        {
                            nIndex++;
                            if (Count == nIndex)
                            {
                                // Count starts at 1, so Count 2 picks the second paragraph
                                // containing Find. The break below leaves only the field-code
                                // loop, and later paragraphs can no longer equal Count.
                                foreach (FieldCode fieldCode in paragraph.Descendants<FieldCode>())
                                {
                                    // Any field code whose text contains "HYPERLINK" counts, and
                                    // the first one in the paragraph decides the answer.
                                    if (fieldCode.InnerText.Contains("HYPERLINK"))
                                    {
                                        // The colour is that of the first Color element under the
                                        // field code's parent run; a run coloured only by its style
                                        // has none, and the answer stays unset as when no link is
                                        // found.
                                        oKsAnswer.KsAnswerTxt = fieldCode.Parent.Descendants<Color>().Select(c => c.Val.ToString()).FirstOrDefault();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // The description is set whichever path produced the colour, and also when neither
                // did.
                oKsAnswer.KsAnswerDescription = string.Format("‘{0}’超链接颜色", Find);
            }
            #endregion case
            return oKsAnswer;
        }

        /// <summary>
        /// 将十六进制颜色值(RRGGBB)转换为颜色名称
        /// </summary>
        /// <param name="tTestColor">十六进制颜色值</param>
        /// <returns></returns>
        public string word_Get_tTestColor(string tTestColor)
        {
            // The first six characters are read as RRGGBB hex pairs and rewritten as "RGB(r,g,b)",
            // so "FF8000" becomes "RGB(255,128,0)". Fewer than six characters, or non-hex digits,
            // make Substring or Convert throw.
            string strRgb = "RGB(" + Convert.ToInt32(tTestColor.Substring(0, 2), 16).ToString() + ","
                + Convert.ToInt32(tTestColor.Substring(2, 2), 16).ToString() + ","
                + Convert.ToInt32(tTestColor.Substring(4, 2), 16).ToString() + ")";
            // An empty source sends the string down the RGB path of word_TestColorChange. There
            // RGB(255,128,0) packs to 33023, which has no named entry, so the result is
            // "红：255、绿：128、蓝：0".
            return word_TestColorChange("", strRgb);
        }

        /// <summary>
        /// 将颜色索引、主题颜色或颜色值转换为颜色名称
        /// </summary>
        /// <param name="tTestSource">来源，以Index或ThemeColor结尾时按索引或主题颜色处理</param>
        /// <param name="tTestColor">颜色</param>
        /// <returns></returns>
        public string word_TestColorChange(string tTestSource, string tTestColor)
        {
            // The source's suffix selects one of three tables: "Index" maps colour index numbers,
            // "ThemeColor" maps theme colour numbers, and anything else, including "", treats the
            // colour as an RGB string or a packed integer. In the first two tables, a value with
            // no entry is returned unchanged.
            string strResult = tTestColor;
            // The source must be longer than the suffix itself, so a source of just "Index" or
            // just "ThemeColor" falls through to the RGB path.
            if (tTestSource.Length > 5 && tTestSource.Substring(tTestSource.Length - 5, 5) == "Index")
            {
                switch (tTestColor)
                {
                    case "-1": strResult = "由文档作者定义的颜色"; break;
                    case "0": strResult = "自动"; break;
                    case "1": strResult = "黑色"; break;
                    case "2": strResult = "蓝色"; break;
                    case "3": strResult = "青绿色"; break;
                    case "4": strResult = "鲜绿色"; break;
                    case "5": strResult = "粉红色"; break;
                    case "6": strResult = "红色"; break;
                    case "7": strResult = "黄色"; break;
                    case "8": strResult = "白色"; break;
                    case "9": strResult = "深蓝色"; break;
                    case "10": strResult = "青色"; break;
                    case "11": strResult = "绿色"; break;
                    case "12": strResult = "紫色"; break;
                    case "13": strResult = "深红色"; break;
                    case "14": strResult = "深黄"; break;
                    case "15": strResult = "50% 灰色底纹"; break;
                    case "16": strResult = "25% 灰色底纹"; break;
                }
            }
            else if (tTestSource.Length > 10 && tTestSource.Substring(tTestSource.Length - 10, 10) == "ThemeColor")
            {
                switch (tTestColor)
                {
                    case "-1": strResult = "无颜色"; break;
                    case "4": strResult = "强调文字颜色 1 "; break;
                    case "5": strResult = "强调文字颜色 2"; break;
                    case "6": strResult = "强调文字颜色 3"; break;
                    case "7": strResult = "强调文字颜色 4"; break;
                    case "8": strResult = "强调文字颜色 5"; break;
                    case "9": strResult = "强调文字颜色 6"; break;
                    case "12": strResult = "背景色 1"; break;
                    case "14": strResult = "背景色 2"; break;
                    case "10": strResult = "超链接颜色"; break;
                    case "11": strResult = "已访问的超链接颜色"; break;
                    case "0": strResult = "深色主色 1"; break;
                    case "2": strResult = "深色主色 2"; break;
                    case "1": strResult = "浅色主色 1"; break;
                    case "3": strResult = "浅色主色 2"; break;
                    case "13": strResult = "文本颜色 1"; break;
                    case "15": strResult = "文本颜色 2"; break;
                }
            }
            else
            {
                //RGB(r,g,b)形式转换为颜色数值
                if (tTestColor.Substring(0, 4).ToUpper() == "RGB(" && tTestColor.Substring(tTestColor.Length - 1, 1) == ")")
                {
                    // Components are packed with red in the low byte: value = red + green*256 +
                    // blue*65536. So RGB(255,0,0) is 255 ("红色") and RGB(0,0,255) is 16711680
                    // ("蓝色").
                    string rgbStr = tTestColor.Substring(4);
                    rgbStr = rgbStr.Substring(0, rgbStr.Length - 1);
                    int commaPos = rgbStr.IndexOf(",");
                    int red = Convert.ToInt32(rgbStr.Substring(0, commaPos));
                    rgbStr = rgbStr.Substring(commaPos + 1);
                    commaPos = rgbStr.IndexOf(",");
                    int green = Convert.ToInt32(rgbStr.Substring(0, commaPos));
                    int blue = Convert.ToInt32(rgbStr.Substring(commaPos + 1));
                    tTestColor = (red + green * 256 + blue * 256 * 256).ToString();
                }
                if (tTestColor.Substring(0, 1).ToUpper() == "#" && tTestColor.Substring(2).Length == 6)
                {
                    string redHex = tTestColor.Substring(2, 2);
                    string greenHex = tTestColor.Substring(4, 2);
                    string blueHex = tTestColor.Substring(6, 2);
                    tTestColor = (Convert.ToInt32("&H" + redHex) + Convert.ToInt32("&H" + greenHex) * 256 + Convert.ToInt32("&H" + blueHex) * 256 * 256).ToString();
                }
                // The packed integer, or a number passed in directly such as "-16777216", is
                // matched against named values stored in the same red-low order; "65535" (red 255,
                // green 255) is 黄色.
                switch (tTestColor)
                {
                    case "13421619": strResult = "水绿色"; break;
                    case "-16777216": strResult = "自动配色默认值；通常为黑色"; break;
                    case "0": strResult = "黑色"; break;
                    case "16711680": strResult = "蓝色"; break;
                    case "10053222": strResult = "蓝灰色"; break;
                    case "65280": strResult = "鲜绿色"; break;
                    case "13209": strResult = "褐色"; break;
                    case "8388608": strResult = "深蓝色"; break;
                    case "13056": strResult = "深绿色"; break;
                    case "128": strResult = "深红色"; break;
                    case "6697728": strResult = "深青色"; break;
                    case "32896": strResult = "深黄色"; break;
                    case "52479": strResult = "金色"; break;
                    case "15987699": strResult = "5% 灰色底纹"; break;
                    case "15132390": strResult = "10% 灰色底纹"; break;
                    case "14737632": strResult = "12.5% 灰色底纹"; break;
                    case "14277081": strResult = "15% 灰色底纹"; break;
                    case "13421772": strResult = "20% 灰色底纹"; break;
                    case "12632256": strResult = "25% 灰色底纹"; break;
                    case "11776947": strResult = "30% 灰色底纹"; break;
                    case "10921638": strResult = "35% 灰色底纹"; break;
                    case "10526880": strResult = "37.5% 灰色底纹"; break;
                    case "10066329": strResult = "40% 灰色底纹"; break;
                    case "9211020": strResult = "45% 灰色底纹"; break;
                    case "8421504": strResult = "50% 灰色底纹"; break;
                    case "7566195": strResult = "55% 灰色底纹"; break;
                    case "6710886": strResult = "60% 灰色底纹"; break;
                    case "6316128": strResult = "62.5% 灰色底纹"; break;
                    case "5855577": strResult = "65% 灰色底纹"; break;
                    case "5000268": strResult = "70% 灰色底纹"; break;
                    case "4210752": strResult = "75% 灰色底纹"; break;
                    case "3355443": strResult = "80% 灰色底纹"; break;
                    case "2500134": strResult = "85% 灰色底纹"; break;
                    case "2105376": strResult = "87.5% 灰色底纹"; break;
                    case "1644825": strResult = "90% 灰色底纹"; break;
                    case "789516": strResult = "95% 灰色底纹"; break;
                    case "32768": strResult = "绿色"; break;
                    case "10040115": strResult = "靛蓝色"; break;
                    case "16751052": strResult = "淡紫色"; break;
                    case "16737843": strResult = "浅蓝色"; break;
                    case "13434828": strResult = "浅绿色"; break;
                    case "39423": strResult = "浅橙色"; break;
                    case "16777164": strResult = "浅青绿色"; break;
                    case "10092543": strResult = "浅黄色"; break;
                    case "52377": strResult = "酸橙色"; break;
                    case "13107": strResult = "橄榄色"; break;
                    case "26367": strResult = "橙色"; break;
                    case "16764057": strResult = "淡蓝色"; break;
                    case "16711935": strResult = "粉红色"; break;
                    case "6697881": strResult = "梅红色"; break;
                    case "255": strResult = "红色"; break;
                    case "13408767": strResult = "玫瑰色"; break;
                    case "6723891": strResult = "海绿色"; break;
                    case "16763904": strResult = "天蓝色"; break;
                    case "10079487": strResult = "棕黄色"; break;
                    case "8421376": strResult = "青色"; break;
                    case "16776960": strResult = "青绿色"; break;
                    case "8388736": strResult = "紫色"; break;
                    case "16777215": strResult = "白色"; break;
                    case "65535": strResult = "黄色"; break;
                    case "192": strResult = "标准色 深红"; break;
                    case "49407": strResult = "标准色 橙色"; break;
                    case "5296274": strResult = "标准色 浅绿"; break;
                    case "5287936": strResult = "标准色 绿色"; break;
                    case "15773696": strResult = "标准色 浅蓝"; break;
                    case "12611584": strResult = "标准色 蓝色"; break;
                    case "6299648": strResult = "标准色 深蓝"; break;
                    case "10498160": strResult = "标准色 紫色"; break;
                    default:
                        //未知颜色按数值拆分成红、绿、蓝分量
                        Regex numberRegex = new Regex(@"^(-?\d+)(\.\d+)?$", RegexOptions.None);
                        // Only a numeric string is split into components; a string that is not a
                        // number, such as an unparsed colour name, is returned unchanged.
                        if (numberRegex.IsMatch(tTestColor.Trim()))
                        {
                            long colorValue = Convert.ToInt64(tTestColor);
                            // Components are recovered in the packing's byte order: 5649426 gives
                            // 5649426 % 256 = 18 red, 22068 % 256 = 52 green and 86 blue, i.e.
                            // "红：18、绿：52、蓝：86".
                            strResult = "红：" + (colorValue % 256L)
                                + "、绿：" + (Convert.ToInt32(colorValue / 256L) % 256)
                                + "、蓝：" + (Convert.ToInt32(colorValue / 65536L) % 256);
                        }
                        break;
                }
            }
            return strResult;
        }

        /// <summary>
        /// 将主题颜色名称或主题颜色序号转换为中文说明
        /// </summary>
        /// <param name="tTestSource">ThemeColorName1:主题颜色名称;ThemeColorName2:主题颜色序号</param>
        /// <param name="mdPart"></param>
        /// <param name="tTestContent">待转换内容</param>
        /// <returns></returns>
        public string word_TestContentChange_xml(string tTestSource, MainDocumentPart mdPart, string tTestContent)
        {
            // Returns "" when the source or the content has no entry, so callers append an empty
            // name rather than a raw key.
            string strResult = "";
            switch (tTestSource)
            {
                // Scheme colour names are accepted in long and short forms, so "background1" and
                // "bg1" both give "背景 1".
                case "ThemeColorName1":
                    switch (tTestContent)
                    {
                        case "none": strResult = "无"; break;
                        case "accent1": strResult = "强调文字颜色 1"; break;
                        case "accent2": strResult = "强调文字颜色 2"; break;
                        case "accent3": strResult = "强调文字颜色 3"; break;
                        case "accent4": strResult = "强调文字颜色 4"; break;
                        case "accent5": strResult = "强调文字颜色 5"; break;
                        case "accent6": strResult = "强调文字颜色 6"; break;
                        case "background1":
                        case "bg1": strResult = "背景 1"; break;
                        case "background2":
                        case "bg2": strResult = "背景 2"; break;
                        case "hyperlink": strResult = "超链接颜色"; break;
                        case "followedHyperlink": strResult = "已访问的超链接颜色"; break;
                        case "dark1":
                        case "dk1": strResult = "深色主色 1"; break;
                        case "dark2":
                        case "dk2": strResult = "深色主色 2"; break;
                        case "light1":
                        case "lt1": strResult = "浅色主色 1"; break;
                        case "light2":
                        case "lt2": strResult = "浅色主色 2"; break;
                        case "text1":
                        case "tx1": strResult = "文本 1"; break;
                        case "text2":
                        case "tx2": strResult = "文本 2"; break;
                    }
                    break;
                case "ThemeColorName2":
                    // Only this branch uses mdPart, reading the document theme's name to choose
                    // between colour names and column positions.
                    string themeName = mdPart.ThemePart.Theme.Name.ToString();
                    // Only a theme whose name equals this literal exactly, trailing invisible
                    // characters included, gets colour names; every other theme gets column
                    // positions.
                    if (themeName == "Office 主题\u200B\u200B")
                    {
                        switch (tTestContent)
                        {
                            case "13": strResult = "白色"; break;
                            case "14": strResult = "黑色"; break;
                            case "15": strResult = "茶色"; break;
                            case "16": strResult = "深蓝"; break;
                            case "4": strResult = "蓝色"; break;
                            case "5": strResult = "红色"; break;
                            case "6": strResult = "橄榄色"; break;
                            case "7": strResult = "紫色"; break;
                            case "8": strResult = "水绿色"; break;
                            case "9": strResult = "橙色"; break;
                        }
                    }
                    else
                    {
                        // Keys run 13–16 and then 4–9 for columns one to ten, so "13" is the first
                        // column and "9" the tenth; any other key, including "", yields "".
                        switch (tTestContent)
                        {
                            case "13": strResult = "第一列"; break;
                            case "14": strResult = "第二列"; break;
                            case "15": strResult = "第三列"; break;
                            case "16": strResult = "第四列"; break;
                            case "4": strResult = "第五列"; break;
                            case "5": strResult = "第六列"; break;
                            case "6": strResult = "第七列"; break;
                            case "7": strResult = "第八列"; break;
                            case "8": strResult = "第九列"; break;
                            case "9": strResult = "第十列"; break;
                        }
                    }
                    break;
            }
            return strResult;
        }
    }
}
