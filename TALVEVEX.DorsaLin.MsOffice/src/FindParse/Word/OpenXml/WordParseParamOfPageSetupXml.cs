/*
 * Reads one page-setup property from an Open XML Word main document part and returns it as text
 * for answer scoring. GetKsAnswer parses the inherited property key into a WordPageSetupEnum, then
 * a single switch runs one independent check: the background fill title; the text, picture,
 * orientation or combined attributes of a header watermark shape; a text box's text, rotation,
 * field instructions or top offset; a header layout label; or a footer layout label with its text.
 * Found values go into KsAnswerTxt and problems into ErrInfo of one KsAnswerOfString. Text box
 * checks pick their element by the inherited 1-based Find_TextFrameNum, while header and footer
 * checks scan parts in the order HeaderParts and FooterParts enumerate them.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using DocumentFormat.OpenXml.Wordprocessing;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Office2010.Word.DrawingShape;
using DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml.Vml.Office;


namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml
{
    /// <summary>
    /// Open XML implementation of the page-setup parameter: the base type supplies OpvbKey, whose
    /// PropKey names the property to read, and Find_TextFrameNum, the 1-based index of the text box
    /// to inspect.
    /// </summary>
    public class WordParseParamOfPageSetupXml : AbstractWordParseParamOfPageSetup
    {
        /// <summary>
        /// Returns a KsAnswerOfString describing the requested property of obj, which must be a
        /// MainDocumentPart; a wrong type throws, while an unknown key or a missing element is
        /// reported through ErrInfo instead.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // One answer object serves every branch: found values go to KsAnswerTxt, problems go
            // to ErrInfo, and some paths leave both untouched.
            KsAnswerOfString ksAnswerFloat = new KsAnswerOfString();
            MainDocumentPart wordDocument = obj as MainDocumentPart;

            // The 'as' cast yields null for both a null argument and any other type, so both raise
            // the exception rather than producing an ErrInfo answer.
            if (wordDocument == null)
                throw new IllegalMarkParamException("WordParseParamOfPageSetupXml", "不是要求的WordprocessingDocument(OpenXml)类型");

            WordPageSetupEnum wordPropEnum = WordPageSetupEnum.NotSupport;
            try
            {
                // The parse ignores case, so "TextPath" and "textpath" select the same member; a
                // key that names no member throws and is mapped to NotSupport by the catch.
                wordPropEnum = (WordPageSetupEnum)Enum.Parse(typeof(WordPageSetupEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                wordPropEnum = WordPageSetupEnum.NotSupport;
            }
            // Returning here keeps unsupported keys from ever reaching the document reads in the
            // switch.
            if (wordPropEnum == WordPageSetupEnum.NotSupport) //错误，不支持的属性类型
            {
                ksAnswerFloat.ErrInfo = "不支持的属性类型！";
                return ksAnswerFloat;
            }
            // Background and text box checks read this document tree, whereas the watermark,
            // header and footer checks read the separate header and footer parts.
            DocumentFormat.OpenXml.Wordprocessing.Document document1 = wordDocument.Document;
            // Stays empty when the background is missing or is not a frame fill, and empty is then
            // what gets returned.
            String PageColor = "";
            switch (wordPropEnum)
            {
                #region 检查页面背景
                // Returns the title attribute of the VML background fill, but only when the fill
                // type is Frame; any other fill type or a missing element leaves the answer empty.
                case WordPageSetupEnum.BackgroundFrameTitle:
                    {
                        // Each nested test guards one level, because the background, its
                        // background element and its fill may each be absent in a document without
                        // a page background.
                        if (document1.DocumentBackground != null)
                            if (document1.DocumentBackground.Background != null)
                                if (document1.DocumentBackground.Background.Fill != null)
                                    if (document1.DocumentBackground.Background.Fill.Type != null && document1.DocumentBackground.Background.Fill.Type.Value == DocumentFormat.OpenXml.Vml.FillTypeValues.Frame) //背景为图形填充
                                    {
                                        // The else pairs with the HasValue test, so the "not set"
                                        // text is returned only when a Title attribute exists
                                        // without a value; a missing Title leaves the answer
                                        // empty.
                                        if (document1.DocumentBackground.Background.Fill.Title != null)
                                            if (document1.DocumentBackground.Background.Fill.Title.HasValue)
                                                PageColor = document1.DocumentBackground.Background.Fill.Title.Value.ToString();
                                            else
                                                PageColor = "没有设置背景";
                                    }

                        ksAnswerFloat.KsAnswerTxt = PageColor;
                        break;
                    }
                #endregion
                #region 检查页眉添加水印-文字
                // Finds the first header part holding any Shape and reports the text of the first
                // TextPath inside that part's first Shape.
                case WordPageSetupEnum.textpath:
                    {
                        int numb = wordDocument.HeaderParts.Count();
                        int i;
                        int haveShape = 0;
                        // The loop stops at the first header part with a Shape and leaves i at
                        // that part's index for the reads below; with three headers where only the
                        // second has a shape, i ends at 1.
                        for (i = 0; i < numb; i++)
                        {
                            haveShape = 0;
                            // A header counts as watermarked if any Shape appears anywhere in it,
                            // whatever that shape contains.
                            if (wordDocument.HeaderParts.ElementAt(i).Header.Descendants<Shape>().FirstOrDefault() != null)
                            {
                                haveShape = 1;
                                break;
                            }
                        }
                        // No Shape in any header part, including a document with no header parts
                        // at all, is reported as an error with an empty answer text.
                        if (haveShape == 0)
                        {
                            i = 0;
                            ksAnswerFloat.ErrInfo = "未设置水印";
                            return ksAnswerFloat;
                        }
                        String PageTextPath = String.Empty;
                        // Only the first Shape of the chosen header is examined; later shapes in
                        // the same header are ignored.
                        if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Vml.TextPath>().FirstOrDefault() != null)
                        {
                            // The TextPath string attribute holds the watermark text itself, which
                            // becomes the answer.
                            PageTextPath = wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Vml.TextPath>().FirstOrDefault().String;
                        }
                        else
                        {
                            // A shape with ImageData but no TextPath is a picture watermark; the
                            // answer then carries a message instead of a value, so scoring
                            // compares against that message.
                            if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<ImageData>().FirstOrDefault() != null)
                            {
                                PageTextPath = "设置了图片水印，而题目要求文字水印。";
                            }
                            else
                            {
                                PageTextPath = "没有按照题目的要求设置文字水印。";
                            }
                        }
                        // Once a shape exists, the answer is either the watermark text or one of
                        // the two message strings, and ErrInfo is not set.
                        ksAnswerFloat.KsAnswerTxt = PageTextPath;
                        break;
                    }
                #endregion
                #region 检查页眉添加水印-图片
                // Mirrors the text watermark check: the same header scan, but here a TextPath
                // yields a mismatch message and ImageData yields its title as the answer.
                case WordPageSetupEnum.textpathOfPic:
                    {
                        int numb = wordDocument.HeaderParts.Count();
                        int i;
                        int haveShape = 0;
                        for (i = 0; i < numb; i++)
                        {
                            haveShape = 0;
                            // Same scan as the text watermark check: the first header part with
                            // any Shape fixes i.
                            if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault() != null)
                            {
                                haveShape = 1;
                                break;
                            }
                        }
                        if (haveShape == 0)
                        {
                            i = 0;
                            ksAnswerFloat.ErrInfo = "未设置水印";
                            return ksAnswerFloat;
                        }
                        String PagePicPath = string.Empty;
                        // A TextPath in the first Shape means a text watermark, which is reported
                        // as a mismatch message rather than as an error.
                        if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Vml.TextPath>().FirstOrDefault() != null)
                        {
                            PagePicPath = "设置了文字水印，而题目要求图片水印。";
                        }
                        else
                        {
                            if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<ImageData>().FirstOrDefault() != null)
                            {
                                // The ImageData title attribute is returned; when that attribute
                                // is absent the implicit string conversion gives a null answer
                                // text.
                                PagePicPath = wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<ImageData>().FirstOrDefault().Title;
                            }
                            else
                            {
                                PagePicPath = "没有按照题目的要求设置图片水印。";
                            }
                        }

                        ksAnswerFloat.KsAnswerTxt = PagePicPath;
                        break;
                    }
                #endregion
                #region 检查水印位置，是否存在适当旋转
                // Classifies the watermark as slanted or horizontal from the style of the first
                // Shape in the first header that holds a Shape.
                case WordPageSetupEnum.textpathPos:
                    {
                        int numb = wordDocument.HeaderParts.Count();
                        int i;
                        int haveShape = 0;
                        for (i = 0; i < numb; i++)
                        {
                            haveShape = 0;
                            if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault() != null)
                            {
                                haveShape = 1;
                                break;
                            }
                        }
                        if (haveShape == 0)
                        {
                            i = 0;
                            ksAnswerFloat.ErrInfo = "未设置水印";
                            return ksAnswerFloat;
                        }

                        String PagePicPath = string.Empty;
                        if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Vml.TextPath>().FirstOrDefault() != null)
                        {
                            // The shape style is read only when the shape has a TextPath; a
                            // picture watermark leaves the style empty and is therefore reported
                            // as horizontal.
                            PagePicPath = wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Style.Value;
                        }
                        // Matches only a rotation declaration preceded by a semicolon, e.g.
                        // "position:absolute;rotation:315;z-index:-1" gives 斜式, while a style that
                        // begins with "rotation:" gives 水平.
                        if (PagePicPath.IndexOf(";rotation:") > -1)
                        {
                            PagePicPath = "斜式";
                        }
                        else
                        {
                            PagePicPath = "水平";
                        }
                        // Once a watermark shape exists, the answer is always one of the two
                        // orientation labels.
                        ksAnswerFloat.KsAnswerTxt = PagePicPath;
                        break;
                    }
                #endregion
                #region 检查水印综合属性
                // Builds one pipe-separated summary of a text watermark: its text, the TextPath
                // style, the fill colour, the orientation and optionally a transparency marker.
                case WordPageSetupEnum.textpathTotalInfo:
                    {
                        int numb = wordDocument.HeaderParts.Count();
                        int i;
                        int haveShape = 0;
                        for (i = 0; i < numb; i++)
                        {
                            haveShape = 0;
                            if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault() != null)
                            {
                                haveShape = 1;
                                break;
                            }
                        }
                        if (haveShape == 0)
                        {
                            i = 0;
                            ksAnswerFloat.ErrInfo = "未设置水印";
                            return ksAnswerFloat;
                        }

                        String PagePicPath = string.Empty;
                        // When the first shape has no TextPath, the answer is an empty string with
                        // no ErrInfo, so picture watermarks produce an empty summary.
                        if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Vml.TextPath>().FirstOrDefault() != null)
                        {
                            // shape1 is the same first Shape that the repeated lookups on the next
                            // lines reach; its own style serves only the rotation test, while
                            // tmpStr2 is the TextPath's style.
                            Shape shape1 = wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault();

                            String tmpStr1 = wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Vml.TextPath>().FirstOrDefault().String;
                            String tmpStr2 = wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Shape>().FirstOrDefault().Descendants<DocumentFormat.OpenXml.Vml.TextPath>().FirstOrDefault().Style.Value;
                            String tmpStr3 = shape1.Style.Value;

                            String tmpStr4 = shape1.FillColor.Value;

                            // For example, text "SAMPLE", TextPath style "font-size:1pt" and fill
                            // colour "silver" give "SAMPLE|font-size:1pt|silver" before the
                            // orientation and transparency parts are appended.
                            PagePicPath = String.Format("{0}|{1}|{2}", tmpStr1, tmpStr2, tmpStr4);

                            // Same rule as the position check: ";rotation:" in the shape style
                            // appends 斜式 and anything else appends 水平, so the summary always has
                            // at least four fields.
                            if (tmpStr3.IndexOf(";rotation:") > -1)
                            {
                                PagePicPath += "|斜式";
                            }
                            else
                            {
                                PagePicPath += "|水平";
                            }
                            // 半透明 is appended only when the shape's first Fill descendant has a
                            // non-blank opacity; any value counts, giving e.g.
                            // "SAMPLE|font-size:1pt|silver|斜式|半透明".
                            if (shape1.Descendants<Fill>().FirstOrDefault() != null)
                            {
                                if (shape1.Descendants<Fill>().FirstOrDefault().Opacity != null && !string.IsNullOrWhiteSpace(shape1.Descendants<Fill>().FirstOrDefault().Opacity.Value))
                                {
                                    PagePicPath += "|半透明";
                                }
                            }
                        }

                        ksAnswerFloat.KsAnswerTxt = PagePicPath;
                        break;
                    }
                #endregion
                #region 检查文本框内容
                // Concatenates the text of the Nth text box content element in the body, N being
                // Find_TextFrameNum counted from 1 in document order.
                case WordPageSetupEnum.TextBoxContent:
                    {
                        String Txt = string.Empty;
                        // Counts text box content elements in the body only, in document order;
                        // text boxes inside header and footer parts are not part of this list.
                        int frameNumb = document1.Body.Descendants<TextBoxInfo2>().Count();
                        // An index above the count is reported as an error with an empty text; for
                        // example index 3 with two text boxes gives this ErrInfo.
                        if (Find_TextFrameNum > frameNumb)
                        {
                            ksAnswerFloat.ErrInfo = "找的第" + Find_TextFrameNum + "没在指定的文档范围之内！";
                            ksAnswerFloat.KsAnswerTxt = Txt;
                            return ksAnswerFloat;
                        }


                        // ElementAt takes a 0-based position, hence the minus one: index 1 selects
                        // the first text box.
                        TextBoxInfo2 one = document1.Body.Descendants<TextBoxInfo2>().ElementAt(Find_TextFrameNum - 1);
                        int texNumb = one.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>().Count();
                        int i;
                        // Pieces are joined with no separator across runs and paragraphs, so runs
                        // "Hello", " " and "World" give "Hello World", while two paragraphs "A"
                        // and "B" give "AB".
                        for (i = 0; i < texNumb; i++)
                        {
                            Txt += one.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>().ElementAt(i).InnerText;
                        }
                        ksAnswerFloat.KsAnswerTxt = Txt;
                        break;
                    }
                #endregion
                #region 检查文本框是否有旋转角度设置
                // Returns the rotation value from the style of the Nth Rectangle, or of the Nth
                // Shape when the body holds fewer than N rectangles.
                case WordPageSetupEnum.TextBoxRotation:
                    {
                        string Txt = string.Empty;
                        int frameNumb = document1.Body.Descendants<Rectangle>().Count();
                        Boolean isShape = false;
                        // The switch to shapes happens only when the index exceeds the rectangle
                        // count, so with two rectangles and index 3 the third Shape in the body is
                        // read; the two element kinds are counted separately.
                        if (Find_TextFrameNum > frameNumb)
                        {
                            frameNumb = document1.Body.Descendants<Shape>().Count();
                            isShape = true;
                        }
                        // After a switch this test uses the shape count, so the index must fit one
                        // of the two lists or an error with an empty text is returned.
                        if (Find_TextFrameNum > frameNumb)
                        {
                            ksAnswerFloat.ErrInfo = "找的第" + Find_TextFrameNum + "没在指定的文档范围之内！";
                            ksAnswerFloat.KsAnswerTxt = Txt;
                            return ksAnswerFloat;
                        }
                        String styleValue = string.Empty;
                        // isShape records which list the index applies to, so the element comes
                        // from rectangles or from shapes, never from a mix of both.
                        if (!isShape)
                        {
                            Rectangle one = document1.Body.Descendants<Rectangle>().ElementAt(Find_TextFrameNum - 1);
                            styleValue = one.Style.Value;
                        }
                        else
                        {
                            Shape one = document1.Body.Descendants<Shape>().ElementAt(Find_TextFrameNum - 1);
                            styleValue = one.Style.Value;
                        }
                        // The lazy capture stops at the first semicolon after "rotation:", e.g.
                        // "position:absolute;rotation:30;z-index:2" gives "30"; a rotation
                        // declaration with no semicolon after it does not match and the answer
                        // stays empty.
                        Regex resplit = new Regex(@"rotation:(.+?);");

                        if (resplit.IsMatch(styleValue))
                        {

                            Txt = resplit.Match(styleValue).Groups[1].ToString();

                        }
                        ksAnswerFloat.KsAnswerTxt = Txt;
                        break;
                    }
                #endregion
                #region 检查文本框是否有域格式设置
                // Collects, comma-separated, each field instruction in the Nth text box's first
                // paragraph whose text contains MERGEFORMAT.
                case WordPageSetupEnum.TextBoxInSertMERGEFORMAT:
                    {
                        string Txt = string.Empty;
                        int frameNumb = document1.Body.Descendants<TextBoxInfo2>().Count();
                        if (Find_TextFrameNum > frameNumb)
                        {
                            ksAnswerFloat.ErrInfo = "找的第" + Find_TextFrameNum + "没在指定的文档范围之内！";
                            ksAnswerFloat.KsAnswerTxt = Txt;
                            return ksAnswerFloat;
                        }
                        TextBoxInfo2 one = document1.Body.Descendants<TextBoxInfo2>().ElementAt(Find_TextFrameNum - 1);
                        // Only the first paragraph of the text box is searched; field codes in
                        // later paragraphs are not reported.
                        if (one.Descendants<Paragraph>().FirstOrDefault() != null)
                        {
                            // Runs are counted through Descendants, so runs nested inside
                            // hyperlinks or inline content controls of that paragraph are
                            // included.
                            int numbRun = one.Descendants<Paragraph>().FirstOrDefault().Descendants<Run>().Count();
                            for (int i = 0; i < numbRun; i++)
                            {
                                // Counts the run's direct child elements, which the inner loop
                                // then walks by position through ChildElements.
                                int runCount = one.Descendants<Paragraph>().FirstOrDefault().Descendants<Run>().ElementAt(i).Count<OpenXmlElement>();
                                if (runCount > 0)
                                {
                                    int t;
                                    for (t = 0; t < runCount; t++)
                                    {
                                        string localName = one.Descendants<Paragraph>().FirstOrDefault().Descendants<Run>().ElementAt(i).ChildElements[t].LocalName;
                                        // Matching by local name, ignoring case, finds instrText
                                        // children whatever prefix or element class they were
                                        // loaded as.
                                        if (localName.Equals("instrText", StringComparison.OrdinalIgnoreCase))
                                        {
                                            string fieldInstruction = one.Descendants<Paragraph>().FirstOrDefault().Descendants<Run>().ElementAt(i).ChildElements[t].InnerText;
                                            // The MERGEFORMAT test is case-sensitive, and the
                                            // matching instruction is kept whole, leading and
                                            // trailing spaces included, e.g. " PAGE \* MERGEFORMAT
                                            // ".
                                            if (fieldInstruction.IndexOf("MERGEFORMAT") > -1)
                                            {
                                                // The first match is stored as is and each later one
                                                // is added after a comma, so two fields give " PAGE
                                                // \* MERGEFORMAT , NUMPAGES \* MERGEFORMAT ".
                                                if (string.IsNullOrEmpty(Txt))
                                                {
                                                    Txt = fieldInstruction;
                                                }
                                                else
                                                {
                                                    Txt = Txt + "," + fieldInstruction;
                                                }
                                            }


                                        }
                                    }
                                }

                            }
                        }
                        // An empty text means no MERGEFORMAT instruction was found in the first
                        // paragraph; no ErrInfo is set for that case.
                        ksAnswerFloat.KsAnswerTxt = Txt;
                        break;
                    }
                #endregion
                #region 检查文本框距离顶层的距离设置
                // Reports the Y coordinate of the simple position that belongs to the Nth text
                // box's drawing anchor.
                case WordPageSetupEnum.TextBoxTop:
                    {
                        string Txt = string.Empty;
                        int frameNumb = document1.Body.Descendants<TextBoxInfo2>().Count();
                        // Unlike the other text box checks, this error path leaves KsAnswerTxt
                        // unset.
                        if (Find_TextFrameNum > frameNumb)
                        {
                            ksAnswerFloat.ErrInfo = "找的第" + Find_TextFrameNum + "没在指定的文档范围之内！";
                            return ksAnswerFloat;
                        }
                        TextBoxInfo2 one = document1.Body.Descendants<TextBoxInfo2>().ElementAt(Find_TextFrameNum - 1);
                        // Walks four levels up from the text box content; the code expects the
                        // fourth ancestor to be the drawing anchor whose first child is its simple
                        // position, and any other first child makes the cast null and the answer
                        // empty.
                        SimplePosition a = one.Parent.Parent.Parent.Parent.ElementAt(0) as SimplePosition;
                        if (a != null)
                        {
                            // The raw attribute value is written as text, with no unit conversion.
                            Txt = a.Y.Value.ToString();
                        }
                        ksAnswerFloat.KsAnswerTxt = Txt;
                        break;
                    }
                #endregion
                #region 找页眉样式
                // Labels the header layout by matching structural features and fixed ids in one
                // chosen header part against known patterns, falling back to 其它型 in many branches.
                case WordPageSetupEnum.HeaderStyle:
                    {
                        String PageStyle = "";
                        int headerNumb;
                        headerNumb = wordDocument.HeaderParts.Count();
                        int i;
                        int tmpCount = 0;
                        // Picks the first header part containing any content control, alternate
                        // content, table or positional tab; i keeps that index after the break.
                        for (i = 0; i < headerNumb; i++)
                        {
                            // The direct-child and descendant tests are joined by OR, so such an
                            // element nested anywhere in the header part qualifies it.
                            if (wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Elements<SdtRun>().FirstOrDefault() != null ||
                                wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Elements<SdtBlock>().FirstOrDefault() != null ||
                                wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<SdtRun>().FirstOrDefault() != null ||
                                wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<SdtBlock>().FirstOrDefault() != null ||
                                wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<AlternateContent>().FirstOrDefault() != null ||
                                wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<Table>().FirstOrDefault() != null ||
                                wordDocument.HeaderParts.ElementAt<HeaderPart>(i).Header.Descendants<PositionalTab>().FirstOrDefault() != null)
                            {
                                tmpCount = 1;
                                break;
                            }

                        }
                        // When no header part matches, the first header part is examined; a
                        // document with no header part at all gets an empty header, so the style
                        // stays empty.
                        if (tmpCount == 0)
                        {
                            i = 0;
                        }
                        var header = wordDocument.HeaderParts.Any() ? wordDocument.HeaderParts.ElementAt(i).Header : new Header();
                        // Branches are tried in a fixed order on the header's direct children:
                        // block content control, then paragraph, then alternate content, then
                        // table; a header whose top level has both a block control and a table is
                        // classified by the control.
                        if (header.Elements<SdtBlock>().FirstOrDefault() != null)
                        {
                            // The number of top-level block content controls chooses the sub-rule:
                            // one is inspected further, two give 传统型, three compare the first
                            // control's id, and more give 其它型.
                            headerNumb = header.Elements<SdtBlock>().Count();
                            if (headerNumb == 1)
                            {
                                // A temporary content control inside the single block marks the
                                // blank layout and takes priority over any drawing in the header.
                                if (header.Elements<SdtBlock>().FirstOrDefault().Descendants<TemporarySdt>().FirstOrDefault() != null)
                                {
                                    PageStyle = "空白";
                                }
                                else if (header.Descendants<AlternateContent>().FirstOrDefault() != null)
                                {
                                    if (header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault() != null)
                                    {
                                        // The key is the first drawing's DocProperties Id followed
                                        // directly by its Name, with no separator, and is compared
                                        // with a fixed literal.
                                        String value = header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Id.Value.ToString() + header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Name.Value.ToString();
                                        if ("468组 468".Equals(value))
                                        {
                                            PageStyle = "细条纹";
                                        }
                                        else
                                        {
                                            PageStyle = "其它型";
                                        }
                                    }
                                }
                                else
                                {
                                    PageStyle = "其它型";
                                    // Without alternate content, the first block's SdtId is
                                    // compared with two fixed values; any other id, or no id,
                                    // keeps 其它型.
                                    if (header.Elements<SdtBlock>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                    {
                                        String value = header.Elements<SdtBlock>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                        if ("77738743".Equals(value))
                                        {
                                            PageStyle = "字母表型";
                                        }
                                        else if ("270665196".Equals(value))
                                        {
                                            PageStyle = "堆积型";
                                        }
                                    }
                                }
                            }
                            else if (headerNumb == 2)
                            {
                                // Two top-level block content controls are enough for this label;
                                // their contents are not inspected.
                                PageStyle = "传统型";
                            }
                            else if (headerNumb == 3)
                            {
                                PageStyle = "其它型";
                                if (header.Elements<SdtBlock>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                {
                                    String value = header.Elements<SdtBlock>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                    if ("77807649".Equals(value))
                                    {
                                        PageStyle = "小室型（偶数页）";
                                    }
                                    else if ("77887899".Equals(value))
                                    {
                                        PageStyle = "小室型（奇数页)";
                                    }
                                }
                                // Returns at once with the id-based label; the result equals what
                                // falling through to the assignment below would give.
                                ksAnswerFloat.KsAnswerTxt = PageStyle;
                                return ksAnswerFloat;
                            }
                            else
                            {
                                // Four or more top-level block controls always give 其它型.
                                PageStyle = "其它型";
                            }
                            ksAnswerFloat.KsAnswerTxt = PageStyle;
                        }
                        else if (header.Elements<Paragraph>().FirstOrDefault() != null)
                        {
                            // 其它型 is the default for paragraph headers and is replaced only when
                            // one of the rules below matches.
                            PageStyle = "其它型";
                            if (header.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault() != null)
                            {
                                // The count of inline content controls in the first top-level
                                // paragraph selects the rule: three need a temporary control, one
                                // checks drawings or the control id, two check only the control
                                // id.
                                headerNumb = header.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().Count();
                                if (headerNumb == 3)
                                {
                                    if (header.Elements<Paragraph>().FirstOrDefault().Descendants<TemporarySdt>().FirstOrDefault() != null)
                                    {
                                        PageStyle = "空白(三栏)";
                                    }
                                }
                                else if (headerNumb == 1)
                                {
                                    // The alternate content test spans the whole header, not just
                                    // the first paragraph, while the id test below reads the first
                                    // inline control of the first paragraph.
                                    if (header.Descendants<AlternateContent>().FirstOrDefault() != null)
                                    {
                                        if (header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault() != null)
                                        {
                                            // Same Id-then-Name key as in the block branch,
                                            // compared against another set of fixed literals; an
                                            // unrecognised key gives 其它型.
                                            String value = header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Id.Value.ToString() + header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Name.Value.ToString();
                                            if ("63组 63".Equals(value))
                                            {
                                                PageStyle = "现代型（偶数页）";
                                            }
                                            else if ("465组 465".Equals(value))
                                            {
                                                PageStyle = "现代型（奇数页）";
                                            }
                                            else if ("464文本框 464".Equals(value))
                                            {
                                                PageStyle = "堆积型";
                                            }
                                            else if ("41矩形 41".Equals(value))
                                            {
                                                PageStyle = "奥斯汀";
                                            }
                                            else
                                            {
                                                PageStyle = "其它型";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (header.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                        {
                                            // SdtId values are signed integers, so they are
                                            // compared as their decimal text, negative values
                                            // included.
                                            String value = header.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                            if ("168006723".Equals(value))
                                            {
                                                PageStyle = "原创（偶数页）";
                                            }
                                            else if ("-874611903".Equals(value))
                                            {
                                                PageStyle = "原创（奇数页）";
                                            }
                                            else if ("540890930".Equals(value))
                                            {
                                                PageStyle = "中间（偶数页）";
                                            }
                                            else if ("540932446".Equals(value))
                                            {
                                                PageStyle = "中间（奇数页）";
                                            }
                                            else if ("643548194".Equals(value))
                                            {
                                                PageStyle = "网络";
                                            }
                                            else
                                            {
                                                PageStyle = "其它型";
                                            }
                                        }
                                    }
                                }
                                else if (headerNumb == 2)
                                {
                                    // With two inline controls only the first control's id is
                                    // checked; an unrecognised id keeps the 其它型 default.
                                    if (header.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                    {
                                        String value = header.Elements<Paragraph>().FirstOrDefault().Descendants<SdtRun>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                        if ("23587694".Equals(value))
                                        {
                                            PageStyle = "平衡（偶数页）";
                                        }
                                        else if ("-1276170500".Equals(value))
                                        {
                                            PageStyle = "平衡（奇数页）";
                                        }
                                        else if ("78404852".Equals(value))
                                        {
                                            PageStyle = "危险性";
                                        }
                                    }
                                }

                            }
                            else if (header.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Count() == 2)
                            {
                                // Without inline content controls, exactly two positional tabs in
                                // the first paragraph, at least one centred and one right-aligned,
                                // give the three-column blank label; any other tab set keeps 其它型.
                                if (header.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Where(t => t.Alignment.Value == AbsolutePositionTabAlignmentValues.Center).Count() > 0 &&
                                    header.Elements<Paragraph>().FirstOrDefault().Descendants<PositionalTab>().Where(t => t.Alignment.Value == AbsolutePositionTabAlignmentValues.Right).Count() > 0)
                                {
                                    PageStyle = "空白(三栏)";
                                }

                            }
                        }
                        else if (header.Elements<AlternateContent>().FirstOrDefault() != null)
                        {
                            // This branch is entered only when alternate content is a direct child
                            // of the header, but the key is built from the first alternate content
                            // anywhere in it; with no DocProperties the style stays empty.
                            if (header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault() != null)
                            {
                                String value = header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Id.Value.ToString() + header.Descendants<AlternateContent>().FirstOrDefault().Descendants<DocProperties>().FirstOrDefault().Name.Value.ToString();
                                if ("225组 196".Equals(value))
                                {
                                    PageStyle = "瓷砖型";
                                }
                                else if ("248矩形 7".Equals(value))
                                {
                                    PageStyle = "透视";
                                }
                                else if ("59矩形 4".Equals(value))
                                {
                                    PageStyle = "新闻纸";
                                }
                                else if ("473文本框 473".Equals(value))
                                {
                                    PageStyle = "运动型（偶数页）";
                                }
                                else if ("475文本框 475".Equals(value))
                                {
                                    PageStyle = "运动型（奇数页）";
                                }
                                else
                                {
                                    PageStyle = "其它型";
                                }
                                ksAnswerFloat.KsAnswerTxt = PageStyle;
                            }
                        }
                        else if (header.Elements<Table>().FirstOrDefault() != null)
                        {
                            // Three table properties are read from the first top-level table:
                            // borders, default cell margins and indentation.
                            var tab1 = header.Elements<Table>().FirstOrDefault().Descendants<TableBorders>().FirstOrDefault();
                            var tab2 = header.Elements<Table>().FirstOrDefault().Descendants<TableCellMarginDefault>().FirstOrDefault();
                            var tab3 = header.Elements<Table>().FirstOrDefault().Descendants<TableIndentation>().FirstOrDefault();

                            // Order decides overlaps: borders with indentation, then indentation
                            // alone, then borders with margins, then margins alone, then neither
                            // margins nor indentation; a table with margins and indentation but no
                            // borders falls under the indentation-only rule.
                            if (tab1 != null && tab3 != null)
                            { PageStyle = "反差型（偶数页）"; }
                            else if (tab3 != null)
                            { PageStyle = "反差型（奇数页）"; }
                            else if (tab1 != null && tab2 != null)
                            { PageStyle = "年刊型"; }
                            else if (tab2 != null)
                            {
                                // With margins only, the first cell-level content control's id is
                                // compared; an unknown or missing id leaves the style empty
                                // because this sub-branch sets no fallback label.
                                if (header.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault() != null && header.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                {
                                    String value = header.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                    if ("77625188".Equals(value))
                                    {
                                        PageStyle = "朴素型（偶数页）";
                                    }
                                    else if ("77677290".Equals(value))
                                    {
                                        PageStyle = "朴素型（奇数页）";
                                    }
                                    else if ("77580493".Equals(value))
                                    {
                                        PageStyle = "边线型";
                                    }

                                }
                            }
                            else
                            {
                                // Tables with neither margins nor indentation use another id set;
                                // here an unknown id falls back to 其它型, while a missing cell
                                // control still leaves the style empty.
                                if (header.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault() != null && header.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault() != null)
                                {
                                    String value = header.Elements<Table>().FirstOrDefault().Descendants<SdtCell>().FirstOrDefault().Descendants<SdtId>().FirstOrDefault().Val.Value.ToString();
                                    if ("78223375".Equals(value))
                                    {
                                        PageStyle = "飞越型（偶数页）";
                                    }
                                    else if ("78273368".Equals(value))
                                    {
                                        PageStyle = "飞越型（奇数页）";
                                    }
                                    else if ("23280118".Equals(value))
                                    {
                                        PageStyle = "拼版型（偶数页）";
                                    }
                                    else if ("23771477".Equals(value))
                                    {
                                        PageStyle = "拼版型（奇数页）";
                                    }
                                    else
                                    {
                                        PageStyle = "其它型";
                                    }
                                }
                            }
                        }

                        // PageStyle stays empty when the document has no header part or when none
                        // of the branches above assigned a label.
                        ksAnswerFloat.KsAnswerTxt = PageStyle;
                        break;
                    }
                #endregion
                #region 找页脚样式和页脚内容
                // Returns a footer layout label joined by a pipe to the concatenated text of the
                // first footer showing either spacing or a top border.
                case WordPageSetupEnum.FooterStyleAndContent:
                    {
                        String PageStyle = "";
                        // The break statements below leave this loop, not the switch, so only the
                        // first footer with a Spacing or TopBorder is used; footers with neither
                        // are skipped.
                        for (int i = 0; i < wordDocument.FooterParts.Count(); i++)
                        {
                            // Spacing is tested before TopBorder, so a footer holding both is
                            // judged by its spacing.
                            if (wordDocument.FooterParts.ElementAt<FooterPart>(i).Footer.Descendants<Spacing>().FirstOrDefault() != null)
                            {
                                // Two or more Spacing elements give the tiled label; exactly one
                                // still ends the search below.
                                if (wordDocument.FooterParts.ElementAt<FooterPart>(i).Footer.Descendants<Spacing>().Count() > 1)
                                {
                                    PageStyle = "瓷砖型";
                                    String settxt = String.Empty;
                                    // Text elements are concatenated in document order with no
                                    // separator, so "Page " and "3" give "瓷砖型|Page 3".
                                    foreach (DocumentFormat.OpenXml.Wordprocessing.Text tmpText in wordDocument.FooterParts.ElementAt<FooterPart>(i).Footer.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>())
                                    {
                                        settxt += tmpText.Text;

                                    }
                                    PageStyle = String.Format("瓷砖型|{0}", settxt);
                                }
                                // A footer with exactly one Spacing writes the still-empty
                                // PageStyle here and also stops the search.
                                ksAnswerFloat.KsAnswerTxt = PageStyle;
                                break;
                            }
                            else if (wordDocument.FooterParts.ElementAt<FooterPart>(i).Footer.Descendants<TopBorder>().FirstOrDefault() != null)
                            {
                                PageStyle = "字母表型";
                                String settxt = String.Empty;
                                // Same text gathering as above, so a footer whose text is "Draft"
                                // gives "字母表型|Draft".
                                foreach (DocumentFormat.OpenXml.Wordprocessing.Text tmpText in wordDocument.FooterParts.ElementAt<FooterPart>(i).Footer.Descendants<DocumentFormat.OpenXml.Wordprocessing.Text>())
                                {
                                    settxt += tmpText.Text;

                                }
                                PageStyle = String.Format("字母表型|{0}", settxt);
                                ksAnswerFloat.KsAnswerTxt = PageStyle;
                                break;
                            }
                        }
                        // When no footer matches, including a document with no footers, this case
                        // never sets KsAnswerTxt.
                        break;
                    }
                    #endregion
            }
            // A parsed key that no case handles reaches here with neither field set by this
            // method.
            return ksAnswerFloat;
        }
    }
}
