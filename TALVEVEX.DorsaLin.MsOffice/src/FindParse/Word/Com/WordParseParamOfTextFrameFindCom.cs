/*
 * Reads one formatting or layout property from text boxes in a Word document through COM interop
 * and wraps it as a string answer for scoring. GetKsAnswer checks that the passed object is a Word
 * document and stores it in a field. It then turns the configured property key into a
 * WordTextFrameFindEnum, checks the requested text frame number against the shape count, and hands
 * off to WordParaFind, copying its text or error message into a KsAnswerOfString. ShapeFind works
 * on one shape range: it narrows to a paragraph span, counts literal matches of the search text,
 * and answers from that count, from the shape itself, or from the matched text. To reach the
 * required occurrence it walks backward through Word Find hits. The doc field must be set by
 * GetKsAnswer before ShapeFind's centring check reads PageSetup from it.
 */
using System;
using System.Text.RegularExpressions;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using Log = TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com
{
    /// <summary>
    /// 在Word文档的文本框中查找文字并获取属性（COM方式，参数为Microsoft.Office.Interop.Word._Document）
    /// </summary>
    public partial class WordParseParamOfTextFrameFindCom : AbstractWordParseParamOfTextFrameFind
    {
        Log.ILogger log = Log.LoggerClient.GetLogger("WordParseParamOfTextFrameFindCom");
        /// <summary>
        /// Set on each GetKsAnswer call and read later by ShapeFind's centring check for page width
        /// and margins, so that check depends on GetKsAnswer having run first on this instance.
        /// </summary>
        Microsoft.Office.Interop.Word._Document doc = null;
        
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The "as" cast yields null for anything that is not a _Document, including a null
            // argument, and that case is rejected with an exception rather than an error answer.
            doc = obj as _Document;
            if (doc == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfTextFrameFindCom", "不是要求的MSWord._Document类型");
            }
            //解析要获取题目属性key
            WordTextFrameFindEnum wpf = WordTextFrameFindEnum.NotSupport;
            try
            {
                // The configured key is parsed case-insensitively; an unknown name throws and
                // falls back to NotSupport, which produces an error answer below instead of an
                // exception.
                wpf = (WordTextFrameFindEnum)Enum.Parse(typeof(WordTextFrameFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                //无需处理，类型为NotSupport
                wpf = WordTextFrameFindEnum.NotSupport;
            }

            KsAnswerOfString ksanswer = new KsAnswerOfString();
            if (wpf == WordTextFrameFindEnum.NotSupport)
            {
                ksanswer.ErrInfo = "不支持的属性类型！";
                return ksanswer;
            }
            // Every shape in the document counts here, not only text boxes, so the bound check
            // below is made against all shapes.
            int textFrameCount = doc.Shapes.Count;
            if (textFrameCount == 0)
            {
                ksanswer.ErrInfo = "Shapes数为0！";
                return ksanswer;
            }
            // A frame number of zero or less skips this bound check; a positive number larger than
            // the shape count is reported as an error, e.g. frame 3 requested when the document
            // has 2 shapes.
            if (Find_TextFrameNum > 0 && Find_TextFrameNum > textFrameCount)
            {
                ksanswer.ErrInfo = "考生文档Frame数量小于指定TextFrameIndex！";
                return ksanswer;
            }
            string errMsg = string.Empty;
            // The error text takes priority: if WordParaFind reports any message, the found value
            // is dropped and only ErrInfo is set.
            string findRes = WordParaFind(doc, this.Find_TextFrameNum, this.Find, this.Para, wpf, out errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                ksanswer.ErrInfo = errMsg;
            }
            else
            {
                ksanswer.KsAnswerTxt = findRes;
            }
            return ksanswer;
        }

        /// <summary>
        /// 浮点数比较
        /// </summary>
        private bool IsEqualFloat(float f1, float f2)
        {
            // Absolute tolerance of one millionth, so values such as 0.0000005 and 0 count as
            // equal; it is used below to detect a zero line-unit spacing.
            float precise = 0.000001f;
            if (Math.Abs(f1 - f2) < precise)  // 判断f1与f2的近似度
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 在文本框的指定段落中查找文字并获取指定属性
        /// </summary>
        /// <param name="shape">MSWord Shape对象</param>
        /// <param name="find">查找字符串</param>
        /// <param name="para">段落数 从1开始</param>
        /// <param name="wpf">解析属性类型</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        private string ShapeFind(ShapeRange shape, string find, int para, WordTextFrameFindEnum wpf, out string errMsg)
        {
            // Paths that give up without a specific reason return an empty string and leave errMsg
            // empty, so an empty result with no message means "no value".
            errMsg = string.Empty;
            //获取字符串内容

            if (shape.TextFrame != null)
            {
                Range rgFind = null;
                try
                {
                    // Reading the text range can throw for some shapes; that is taken as no value,
                    // without an error message.
                    rgFind = shape.TextFrame.TextRange;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
                var pCount = rgFind.Paragraphs.Count;
                // para counts from 1; a value above the paragraph count is an error, while zero or
                // below selects every paragraph of the frame.
                if (para > pCount)
                {
                    errMsg = "考生作答文档段落小于指定的段落参数。";
                    log.Debug(errMsg);
                    return string.Empty;
                }
                int sPara, ePara;
                if (para > 0)
                {
                    sPara = rgFind.Paragraphs[para].Range.Start;
                    ePara = rgFind.Paragraphs[para].Range.End;
                }
                else
                {
                    //使用全部
                    sPara = rgFind.Paragraphs[1].Range.Start;
                    ePara = rgFind.Paragraphs[pCount].Range.End;
                }
                // Narrowing rgFind to the chosen paragraph span keeps both the match count and the
                // later Find calls inside it.
                rgFind.SetRange(sPara, ePara);//设置段落
                rgFind.Find.Text = find;
                rgFind.Find.ClearFormatting();
                // Searching backward means the first hit is the last occurrence in the range; the
                // loop below relies on this order to reach the required occurrence.
                rgFind.Find.Forward = false;

                object objMis = System.Reflection.Missing.Value;
                bool flagFind = false;
                // Escape makes the search text literal, so characters such as "." or "(" are
                // counted as themselves rather than as pattern syntax.
                Regex reg = new Regex(Regex.Escape(find));
                var count = reg.Matches(rgFind.Text).Count;

                //出现文字IsExists判定
                if (wpf == WordTextFrameFindEnum.IsExists)
                {
                    // this.Count is the required number of occurrences; e.g. with 3 matches and
                    // Count 2 the answer is "true", with 1 match it is empty.
                    if (count >= this.Count)
                    {
                        return "true";
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else if (wpf == WordTextFrameFindEnum.Content)
                {
                    // Content returns the whole text frame text, ignoring both the paragraph
                    // selection and the search text.
                    return shape.TextFrame.TextRange.Text.ToString();
                }
                else if (wpf == WordTextFrameFindEnum.Height)
                {
                    // Height in points is converted to centimetres at 0.03527 cm per point, with
                    // two decimals; e.g. 72 pt gives "2.54".
                    return (shape.Height * 0.03527).ToString("0.00");
                }
                else if (wpf == WordTextFrameFindEnum.MarginAll)
                {
                    double marginTopCm, marginBottomCm, marginLeftCm, MarginRightCm;
                    // Margins come out in the order top, bottom, left, right, each in centimetres
                    // with one decimal, joined by commas.
                    marginTopCm = MsOfficeConvert.PToCm(shape.TextFrame.MarginTop);
                    marginBottomCm = MsOfficeConvert.PToCm(shape.TextFrame.MarginBottom);
                    marginLeftCm = MsOfficeConvert.PToCm(shape.TextFrame.MarginLeft);
                    MarginRightCm = MsOfficeConvert.PToCm(shape.TextFrame.MarginRight);
                    return string.Format("{0},{1},{2},{3}", marginTopCm.ToString("0.0"), marginBottomCm.ToString("0.0"),
                        marginLeftCm.ToString("0.0"), MarginRightCm.ToString("0.0"));
                }
                else
                {
                    // When the text appears fewer times than required, no property is read and
                    // errMsg stays empty.
                    if (count < this.Count)    //Find命中个数小于要求个数，则返回空
                        return string.Empty;
                    var left = 0;
                    // right is the number of the backward hit that lands on the Count-th
                    // occurrence counted from the start. Example: 5 matches and Count 2 give right
                    // 4, and the fourth backward hit is occurrence 5 + 1 - 4 = 2.
                    var right = count + 1 - this.Count;
                    do
                    {
                        left++;
                        object objFind = find;
                        // With only the find text passed, Execute uses the backward direction and
                        // cleared formatting set above; on success Word moves rgFind onto the hit,
                        // so the property reads below apply to that matched text.
                        flagFind = rgFind.Find.Execute(ref objFind, ref objMis, ref objMis, ref objMis, ref objMis, ref objMis, ref objMis, 
                            ref objMis, ref objMis, ref objMis, ref objMis, ref objMis, ref objMis, ref objMis, ref objMis);

                        if (flagFind)
                        {
                            // Only the target hit is inspected; shape-level properties such as
                            // fill, shape type and wrap still require the text to be found at that
                            // occurrence.
                            if (left == right)
                            {
                                if (wpf == WordTextFrameFindEnum.Points)    //["Points"] = "字号大小"
                                {
                                    return rgFind.Font.Size.ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.Font)       //["Font"] = "字体"
                                {
                                    return rgFind.Font.Name;
                                }
                                else if (wpf == WordTextFrameFindEnum.ColorIndex) //["ColorIndex"] = "颜色编号"
                                {
                                    return rgFind.Font.ColorIndex.ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.Bold)       //["Bold"] = "是否加粗"
                                {
                                    // Word reports a true Bold or Italic as -1, so multiplying by
                                    // -1 turns it into 1, while false stays 0.
                                    return (rgFind.Font.Bold * -1).ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.Italic)     //["Italic"] = "是否斜体"
                                {
                                    return (rgFind.Font.Italic * -1).ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.Underline)  //["Underline"] = "下划线类型"
                                {
                                    return rgFind.Font.Underline.ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.TextOrientation)    //["TextOrientation"] = "文字方向"
                                {
                                    return rgFind.Orientation.ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.ShapeFillForeColor) //["ShapeFillForeColor"] = "填充颜色"
                                {
                                    return shape.Fill.ForeColor.RGB.ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.AutoShapeType)      //["AutoShapeType"] = "形状"
                                {
                                    return shape.AutoShapeType.ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.SectionNumber)      //["SectionNumber"] = "考生作答位置是否在某Section内"
                                {
                                    // Reports the section number at the end of the matched text.
                                    return rgFind.get_Information(WdInformation.wdActiveEndSectionNumber).ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.ParaNumberStyle)    //["ParaNumberStyle"] = "段落编号格式"
                                {
                                    if (rgFind.ListFormat.ListTemplate != null)
                                    {
                                        // Only the number style of the first list level is
                                        // reported.
                                        return rgFind.ListFormat.ListTemplate.ListLevels[1].NumberStyle.ToString();
                                    }
                                    else
                                    {
                                        // Setting errMsg without returning ends the loop, since
                                        // left already equals right, and the method returns an
                                        // empty string carrying this message.
                                        errMsg = "没有设置自动编号";
                                    }
                                }
                                else if (wpf == WordTextFrameFindEnum.FontColor)          //["FontColor"] = "字符颜色"
                                {
                                    // Only an explicit RGB colour yields a value; theme colours
                                    // and every other colour type are reported as errors.
                                    MsoColorType msoColorType = rgFind.Font.TextColor.Type;
                                    if (msoColorType == MsoColorType.msoColorTypeRGB)
                                    {
                                        //设置了标准色或其他颜色
                                        return rgFind.Font.TextColor.RGB.ToString();
                                    }
                                    else if (msoColorType == MsoColorType.msoColorTypeScheme)
                                    {
                                        errMsg = "字符颜色设置了主题颜色，而题目要求标准色或其他颜色";
                                    }
                                    else
                                    {
                                        errMsg = "字符颜色没有按照题目要求设置成标准色或其他颜色。";
                                    }
                                }
                                else if (wpf == WordTextFrameFindEnum.LineUnitBefore)     //["LineUnitBefore"] = "段前间距行数"
                                {
                                    float lur = rgFind.Paragraphs.LineUnitBefore;
                                    string strLur = lur.ToString();
                                    // A zero line-unit value is converted from the point spacing
                                    // at 12 points per line, rounded to one decimal; e.g.
                                    // SpaceBefore 18 gives "1.5".
                                    if (IsEqualFloat(lur, 0))// 判断是否为设置行数
                                    {
                                        strLur = (Math.Round(rgFind.Paragraphs.SpaceBefore / 12, 1)).ToString();
                                    }
                                    return strLur;
                                }
                                else if (wpf == WordTextFrameFindEnum.LineUnitAfter)      //["LineUnitAfter"] = "段后间距行数"
                                {
                                    float lua = rgFind.Paragraphs.LineUnitAfter;
                                    string strLua = lua.ToString();
                                    if (IsEqualFloat(lua, 0)) // 判断是否为设置行数
                                    {
                                        strLua = (Math.Round(rgFind.Paragraphs.SpaceAfter / 12, 1)).ToString();
                                    }
                                    return strLua;
                                }
                                else if (wpf == WordTextFrameFindEnum.ParaStyle)          //["ParaStyle"] = "段落样式名称"
                                {
                                    Style style = rgFind.Paragraphs.Style;
                                    if (style != null)
                                    {
                                        // NameLocal gives the style name as Word shows it in its
                                        // interface language.
                                        return ((Style)style).NameLocal;
                                    }
                                    else
                                    {
                                        errMsg = "在指定的段落中没有找到样式。";
                                    }
                                }
                                else if (wpf == WordTextFrameFindEnum.CharacterFirstIndent) //["CharacterFirstIndent"] = "首行缩进字符数"
                                {
                                    return rgFind.Paragraphs.CharacterUnitFirstLineIndent.ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.Alignment)          //["Alignment"] = "水平对齐方式"
                                {
                                    return rgFind.Paragraphs.Alignment.ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.HorizontalPositionRelativeToPage) //["HorizontalPositionRelativeToPage"] = "对齐对象"
                                {
                                    // Horizontal position of the hit relative to the page,
                                    // converted from points to centimetres.
                                    return (rgFind.Information[WdInformation.wdHorizontalPositionRelativeToPage] * 0.03527).ToString();
                                }
                                else if (wpf == WordTextFrameFindEnum.TextPositionRelativeToPage)    //["TextPositionRelativeToPage"] = "对齐方式"
                                {
                                    // When RelativeObj names the page or the margin, it must match
                                    // the shape's horizontal reference; a mismatch returns a
                                    // message as the answer text, not through errMsg, and any
                                    // other value skips the check.
                                    switch (this.RelativeObj)
                                    {
                                        case "页面":
                                            if (!shape.RelativeHorizontalPosition.Equals(WdRelativeHorizontalPosition.wdRelativeHorizontalPositionPage))
                                            {
                                                return "文本框的相对对齐对象未设置为页面";
                                            }
                                            break;
                                        case "页边距":
                                            if (!shape.RelativeHorizontalPosition.Equals(WdRelativeHorizontalPosition.wdRelativeHorizontalPositionMargin))
                                            {
                                                return "文本框的相对对齐对象未设置为页边距";
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    // A box centred through its alignment setting reports
                                    // wdShapeCenter as its Left, not a distance.
                                    if (shape.Left == (float)WdShapePosition.wdShapeCenter)
                                    {
                                        return "true";
                                    }
                                    // All page and shape measures are converted to centimetres so
                                    // that the 1 cm tolerance below applies to them.
                                    double pageWidth = doc.PageSetup.PageWidth * 0.03527;
                                    double pageLM = doc.PageSetup.LeftMargin * 0.03527;
                                    double pageRM = doc.PageSetup.RightMargin * 0.03527;
                                    double shapeWidth = shape.Width * 0.03527;
                                    double shapeLeft = shape.Left * 0.03527;
                                    // A margin-relative Left is shifted by the left margin to give
                                    // the shape's position on the page.
                                    double shapeLeftOnPage = shape.RelativeHorizontalPosition == WdRelativeHorizontalPosition.wdRelativeHorizontalPositionMargin
                                        ? shapeLeft + pageLM : shapeLeft;
                                    // The centred gap from the left margin is half the space left
                                    // after both margins and the shape width, and the result is
                                    // how far the shape sits from that gap. Example: page 21,
                                    // margins 3.18 each and width 10 give a gap of 2.32; a
                                    // margin-relative Left of 2.32 sits at 5.5 on the page, so the
                                    // offset is 0 and the answer is "true".
                                    double textPosition =
                                        (pageWidth - (pageLM + pageRM + shapeWidth)) / 2
                                        - (shapeLeftOnPage - pageLM);
                                    // 与居中位置的偏差小于1厘米即视为居中对齐
                                    if (Math.Abs(textPosition) < 1)
                                    {
                                        return "true";
                                    }
                                    return "false";
                                }

                                else if (wpf == WordTextFrameFindEnum.WrapFormat)         //["WrapFormat"] = "环绕方式"
                                {
                                    return shape.WrapFormat.Type.ToString();
                                }



                            }
                            else
                            {
                                // After a hit that is not the target, the range is cut to end
                                // where that hit starts, so the next backward search finds the
                                // previous occurrence.
                                rgFind.SetRange(sPara, rgFind.Start);//设置段落
                            }
                        }
                        else
                        {
                            // A failed search before the target is reached stops the loop with
                            // this message.
                            errMsg = string.Format("未找到要查找的文字'{0}'", find);
                            break;
                        }

                    } while (left < right);
                }
            }
            // Also reached when the frame is null, or when the target hit's branch only sets
            // errMsg or no branch matches the property type.
            return string.Empty;

        }
    }
}
