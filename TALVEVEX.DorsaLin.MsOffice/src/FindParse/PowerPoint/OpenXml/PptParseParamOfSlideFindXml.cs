/*
 * Reads one property of a PowerPoint package with the Open XML SDK and returns it as a
 * KsAnswerOfString holding answer text, a description or error text. GetKsAnswer parses the
 * inherited OpvbKey.PropKey into a PptSlideFindEnum, opens the file named by its argument
 * read-only, and branches on that value, taking its other inputs from the members SlideNum,
 * TextFrame, Define1, Define2, Define3 and Find. The fill and outline branches locate a text body
 * with GetTextBody, fall back through ReadMasterSolidFillOfSlide and ReadMasterSolidFillOfLayout
 * to the slide layout and the master's text styles when the slide sets nothing, and turn the
 * chosen fill into text with GetSolidFillText, which labels theme colours through the tables in
 * TestPPTContentChange_xml. Other branches report bullet kinds, a SmartArt click action, character
 * spacing, column count, shape alignment and picture black-and-white modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using DocumentFormat.OpenXml.Packaging;

using TALVEVEX.DorsaLin.CommonUtils;
using System.Xml.Serialization;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Presentation;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml
{
    /// <summary>
    /// Declares no state beyond the logger; every search parameter it reads is declared outside
    /// this class, so those members must be set on the instance before GetKsAnswer runs, and each
    /// call answers the one property named by the key.
    /// </summary>
    public class PptParseParamOfSlideFindXml : AbstractPptParseParamOfSlideFind
    {
        /// <summary>
        /// Used only for debug messages about an empty file path and about a slide number beyond
        /// the slide count.
        /// </summary>
        private TALVEVEX.DorsaLin.Log.ILogger log = TALVEVEX.DorsaLin.Log.LoggerClient.GetLogger("PptParseParamOfSlideFindXml");
        /// <summary>
        /// obj must be the path of the answer file as a string; a non-string argument and an empty
        /// string both end in the exception below rather than an answer. Each supported kind fills
        /// and returns the same KsAnswerOfString with KsAnswerTxt, KsAnswerDescription or ErrInfo
        /// depending on the branch, and a file the SDK cannot open makes PresentationDocument.Open
        /// throw out of this method.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The as cast yields null for a non-string argument, so such an argument falls into
            // the empty-path check.
            var pptFile = obj as string;
            if (string.IsNullOrEmpty(pptFile))
            {
                log.Debug("考生目标文件为空");
                // Thrown rather than returned, so the caller sees a missing path as an exception
                // and not as a failed answer.
                throw new IllegalMarkParamException("PptParseParamOfSlideFindXml", "目标文件为空！");
            }
            // Starts at NotSupport so that a key which fails to parse leaves the method returning
            // the failure answer.
            PptSlideFindEnum enumType = PptSlideFindEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "spacing" and "Spacing" select the same branch.
                // Enum.Parse also accepts a numeric string as the member of that value, even when
                // no named member has it; such a value reaches no branch below and the empty
                // answer comes back. A null, empty or unknown name throws and is caught.
                enumType = (PptSlideFindEnum)Enum.Parse(typeof(PptSlideFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                enumType = PptSlideFindEnum.NotSupport;
            }
            // Built before the check but returned only for NotSupport; it carries the error text
            // and no answer text.
            IKsAnswer ansKsResult_Fail = new KsAnswerOfString()
            {
                ErrInfo = "不支持的属性类型！"
            };
            if (PptSlideFindEnum.NotSupport == enumType)
            {
                return ansKsResult_Fail;
            }
            // The single answer object that every later branch fills and returns; if the package
            // has no presentation part, no presentation or no slide id list, it comes back with
            // nothing set.
            KsAnswerOfString ansKsResult = new KsAnswerOfString();
            // The package is opened read-only, since this method only reads from it.
            using (PresentationDocument presDoc = PresentationDocument.Open(pptFile, false))
            {
                if (presDoc.PresentationPart != null && presDoc.PresentationPart.Presentation != null)
                {
                    SlidePart slidePart = null;
                    Presentation presentation = presDoc.PresentationPart.Presentation;
                    // Without a slide id list the method falls through to the final return with
                    // the empty answer.
                    if (presentation.SlideIdList != null)
                    {
                        // Child order is slide order, so slide n sits at index n - 1 here and in
                        // GetMaster and GetSlideMasterPart.
                        DocumentFormat.OpenXml.OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;

                        // Holds the relationship id through which each slide part is resolved from
                        // the presentation part.
                        string id = String.Empty;
                        // Both bullet kinds read a list of 1-based slide numbers from Define1
                        // instead of SlideNum, and build one "|"-separated segment per listed
                        // slide, in list order.
                        if (enumType == PptSlideFindEnum.SlidesFindTextCharactorWithBulletPic || enumType == PptSlideFindEnum.SlideMasterFindTextCharactorWithBulletPic)
                        {
                            // Empty entries are dropped, so "1||3" is read as "1|3". An empty
                            // Define1 yields no entries, and the last-entry index below then falls
                            // outside the array.
                            string[] paramList = Define1.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            // Only the last listed number is compared with the slide count: with
                            // four slides, Define1 "2|5" returns the error text below. A
                            // non-numeric entry makes Convert.ToInt32 throw.
                            int SlideKnum = Convert.ToInt32(paramList[paramList.Count() - 1]);
                            if (SlideKnum > slideIds.Count)
                            {
                                ansKsResult.ErrInfo = String.Format("SlideNum个数'{0}'大于考生作答幻灯片数量'{1}'。", SlideKnum, slideIds.Count.ToString());
                                log.Debug(ansKsResult.ErrInfo);
                                return ansKsResult;
                            }
                            // Reset to empty so the per-slide segments are appended to a known
                            // start.
                            ansKsResult.KsAnswerTxt = "";
                            if (enumType == PptSlideFindEnum.SlidesFindTextCharactorWithBulletPic)
                            {
                                // Each entry selects one slide, and that slide contributes exactly
                                // one segment: either the bullet names found on it or "无".
                                foreach (var sNum in paramList)
                                {
                                    id = (String)((slideIds[Convert.ToInt32(sNum) - 1] as SlideId).RelationshipId);
                                    // GetPartById resolves the relationship id to the slide's
                                    // part; the cast treats the target as a slide part.
                                    slidePart = (SlidePart)presDoc.PresentationPart.GetPartById(id);
                                    int tcount = slidePart.Slide.Descendants<P.TextBody>().Count();
                                    IEnumerable<P.TextBody> texts = slidePart.Slide.Descendants<P.TextBody>();

                                    // Distinct bullet element names found on this slide, kept in
                                    // the order they are first met.
                                    List<string> l = new List<string>();
                                    foreach (P.TextBody ptb in slidePart.Slide.Descendants<P.TextBody>())
                                    {
                                        // Each text body goes on to the paragraph scan; for a body
                                        // without paragraphs the inner loop simply does no work.
                                        if (ptb.Descendants<A.Paragraph>() != null)
                                        {
                                            // The type is read from the first placeholder under
                                            // the text body's parent; a text box or a placeholder
                                            // without a type gives an empty type.
                                            var d1 = (ptb.Parent.Descendants<P.PlaceholderShape>().FirstOrDefault()?.Type?.ToString() ?? "").ToUpper();
                                            // Compared with the placeholder type at the hasType
                                            // test by substring, so an empty Define2 accepts every
                                            // text body, including text boxes whose type is empty.
                                            var d2 = Define2.ToUpper();
                                            // Turns the 1-based level in Define3 into the 0-based
                                            // value stored in paragraph properties: "Level:2"
                                            // becomes "LEVEL:2", then "2", then 2 - 1 = 1, giving
                                            // "1". "Level:0" gives "-1", which the level test
                                            // treats as any level. Text after the prefix that is
                                            // not a number makes Convert.ToInt32 throw.
                                            var d3 = ((Convert.ToInt32(Define3.ToUpper().Replace("LEVEL:", "")) - 1)).ToString();
                                            foreach (A.Paragraph p in ptb.Descendants<A.Paragraph>())
                                            {
                                                string l3;
                                                if (p.ParagraphProperties == null)
                                                {
                                                    // A paragraph with no paragraph properties, or none
                                                    // with a level, is given level "-1", so it only
                                                    // matches when Define3 asks for "Level:0".
                                                    l3 = "-1";
                                                }
                                                else { l3 = p.ParagraphProperties.Level?.ToString() ?? "-1"; }
                                                // Both sides are uppercased, so the search ignores
                                                // letter case; an empty Find matches every
                                                // paragraph.
                                                var hasText = p.InnerText.ToUpper().Contains(Find.ToUpper());
                                                var hasType = (d1.Contains(d2));
                                                // A paragraph counts when it holds the text, lies in
                                                // a text body of the wanted type and is at the
                                                // wanted level. The level test is substring
                                                // containment: d3 "1" accepts l3 "1", and d3 "10"
                                                // would also accept "1" and "0". A negative d3
                                                // accepts all levels, "-1" included.
                                                if (hasText && hasType && (d3.Contains(l3) || Convert.ToInt32(d3) < 0))
                                                {
                                                    object latinFonts = p.Descendants<A.LatinFont>();
                                                    string fontBullet = "";
                                                    // Checks the three bullet kinds in a fixed order,
                                                    // picture bullet first, then character bullet, then
                                                    // explicit no-bullet, and records the element's
                                                    // local name, that is buBlip, buChar or buNone. A
                                                    // matching paragraph with none of them, which takes
                                                    // its bullet from a layout or master, adds nothing.
                                                    if (p.Descendants<A.PictureBullet>().FirstOrDefault() != null)
                                                    {
                                                        fontBullet = p.Descendants<A.PictureBullet>().FirstOrDefault().LocalName;
                                                    }
                                                    else if (p.Descendants<A.CharacterBullet>().FirstOrDefault() != null)
                                                    {
                                                        fontBullet = p.Descendants<A.CharacterBullet>().FirstOrDefault().LocalName;
                                                    }
                                                    else if (p.Descendants<A.NoBullet>().FirstOrDefault() != null)
                                                    {
                                                        fontBullet = p.Descendants<A.NoBullet>().FirstOrDefault().LocalName;
                                                    }
                                                    // Duplicates are removed ignoring case, so each
                                                    // bullet kind appears at most once per slide however
                                                    // many paragraphs use it.
                                                    if (fontBullet != "" && !l.Contains(fontBullet, StringComparer.OrdinalIgnoreCase))
                                                    {
                                                        l.Add(fontBullet);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Joins the names with ";" and closes the segment with "|": a
                                    // slide whose matching paragraphs use a character bullet and
                                    // then a picture bullet gives "buChar;buBlip|". Trim strips
                                    // ";" only at the ends, which here is the trailing one, since
                                    // earlier segments end in "|".
                                    if (l.Count > 0)
                                    {
                                        foreach (string ssType in l)
                                        {
                                            ansKsResult.KsAnswerTxt = ansKsResult.KsAnswerTxt + ssType + ";";
                                        }
                                        ansKsResult.KsAnswerTxt = ansKsResult.KsAnswerTxt.Trim(new char[] { ';' }) + "|";
                                    }
                                    else
                                    {
                                        // A slide without any recorded bullet still gets a
                                        // segment, so segment positions stay aligned with the
                                        // slide list.
                                        ansKsResult.KsAnswerTxt += "无|";
                                    }
                                }
                                // Removes the final "|": for Define1 "1|2" the result reads like
                                // "buChar|无".
                                ansKsResult.KsAnswerTxt = (ansKsResult.KsAnswerTxt).Trim(new char[] { '|' });
                                ansKsResult.KsAnswerDescription = String.Format("幻灯片:{0}|Type:{1}|{2}|{3}项目符号", Define1, Define2, Define3, Find);
                            }
                            else if (enumType == PptSlideFindEnum.SlideMasterFindTextCharactorWithBulletPic)
                            {
                                // Here each listed number selects a slide whose master is read, so
                                // two slides sharing one master report the same value twice.
                                foreach (var sNum in paramList)
                                {
                                    // Define2 picks the master text style by substring of its
                                    // uppercased element name: "Body" matches bodyStyle, "Title"
                                    // matches titleStyle, and an empty Define2 matches every child
                                    // of the text styles.
                                    string prefix = Define2.ToUpper();
                                    // Unlike the slide branch, the level is used as written:
                                    // "Level:2" becomes "2", which selects lvl2pPr, the second
                                    // level.
                                    string suffix = Define3.ToUpper().Replace("LEVEL:", "").Trim();
                                    List<string> lst = new List<string>();
                                    // Stays "无" when no style and level match or when the matched
                                    // level names no bullet element.
                                    string fontBullet = "无";
                                    // GetMaster reaches the master through the slide's layout; a
                                    // number beyond the slide count throws there.
                                    var slideMaster = GetMaster(presentation, presDoc.PresentationPart, Convert.ToInt32(sNum));
                                    // The master's txStyles element; a master without one gives
                                    // null, and the loop below reads from it.
                                    var textStyles = slideMaster.Descendants<TextStyles>().FirstOrDefault();
                                    // Walks every style child; when Define2 matches several, a
                                    // later match with a bullet element overwrites fontBullet, so
                                    // the last such style decides.
                                    for (int k = 0; k < textStyles.Count(); k++)
                                    {
                                        if (textStyles.ElementAt(k).LocalName.ToUpper().Contains(prefix))
                                        {
                                            for (int z = 0; z < textStyles.ElementAt(k).Count(); z++)
                                            {
                                                // Containment on "lvlN": suffix "1" matches lvl1pPr;
                                                // text that is not a level number matches nothing
                                                // and leaves "无".
                                                if (textStyles.ElementAt(k).ElementAt(z).LocalName.Contains(String.Format("lvl{0}", suffix)))
                                                {
                                                    if (textStyles.ElementAt(k).ElementAt(z).Descendants<A.PictureBullet>().FirstOrDefault() != null)
                                                    {
                                                        fontBullet = textStyles.ElementAt(k).ElementAt(z).Descendants<A.PictureBullet>().FirstOrDefault().LocalName;
                                                    }
                                                    else if (textStyles.ElementAt(k).ElementAt(z).Descendants<A.CharacterBullet>().FirstOrDefault() != null)
                                                    {
                                                        fontBullet = textStyles.ElementAt(k).ElementAt(z).Descendants<A.CharacterBullet>().FirstOrDefault().LocalName;
                                                    }
                                                    else if (textStyles.ElementAt(k).ElementAt(z).Descendants<A.NoBullet>().FirstOrDefault() != null)
                                                    {
                                                        fontBullet = textStyles.ElementAt(k).ElementAt(z).Descendants<A.NoBullet>().FirstOrDefault().LocalName;
                                                    }
                                                    // Stops at the first matching level entry of this
                                                    // style whether or not it had a bullet element; the
                                                    // outer loop still moves on to the remaining styles.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // lst only ever holds this slide's single value, so each slide
                                    // adds exactly one name and no segment contains ";": two
                                    // slides give for instance "buChar|无".
                                    if (!lst.Contains(fontBullet, StringComparer.OrdinalIgnoreCase))
                                    {
                                        lst.Add(fontBullet);
                                    }
                                    foreach (var ssType in lst)
                                    {
                                        ansKsResult.KsAnswerTxt = ansKsResult.KsAnswerTxt + ssType + ";";
                                    }
                                    ansKsResult.KsAnswerTxt = ansKsResult.KsAnswerTxt.Trim(new char[] { ';' }) + "|";
                                }
                                // Removes the trailing "|" as the slide branch does.
                                ansKsResult.KsAnswerTxt = (ansKsResult.KsAnswerTxt).Trim(new char[] { '|' });
                                ansKsResult.KsAnswerDescription = String.Format("{0}幻灯片母版中|Type:{1}|层级：({2})|的项目符号", Define1, Define2, Define3);
                            }
                        }
                        else
                        {
                            // Every other kind works on one slide given by the 1-based SlideNum; a
                            // number above the slide count returns this error text without answer
                            // text.
                            if (SlideNum > slideIds.Count)
                            {
                                ansKsResult.ErrInfo = String.Format("SlideNum个数'{0}'大于考生作答幻灯片数量'{1}'。", SlideNum, slideIds.Count.ToString());
                                log.Debug(ansKsResult.ErrInfo);
                                return ansKsResult;
                            }
                            id = (String)((slideIds[(SlideNum - 1)] as SlideId).RelationshipId);
                            slidePart = (SlidePart)presDoc.PresentationPart.GetPartById(id);
                            if (enumType == PptSlideFindEnum.SmartArtHyperlinkAddress)
                            {//方案四:验证SmartArt中空间的属性
                                // Only the first diagram data part of the slide is searched, so a
                                // slide with several SmartArt graphics is judged on the first one
                                // only; a slide without SmartArt has no points to search.
                                foreach (A.Diagrams.Point cContent2 in (slidePart.DiagramDataParts.FirstOrDefault()?.DataModelRoot.Descendants<A.Diagrams.Point>() ?? Enumerable.Empty<A.Diagrams.Point>()).ToList())
                                {
                                    // Joins every a:t text of the point, so text split across runs
                                    // is searched as one string.
                                    string t2 = String.Empty;
                                    foreach (A.Text t in cContent2.Descendants<A.Text>().ToList())
                                    {
                                        t2 += t.InnerText;
                                    }
                                    // Containment here is case-sensitive, unlike the bullet
                                    // branch, and a point whose text is empty or only whitespace
                                    // is skipped.
                                    if (!string.IsNullOrWhiteSpace(t2) && t2.Contains(Find))
                                    {
                                        // Only the first click hyperlink under the point is read,
                                        // and its action attribute, not its relationship target,
                                        // becomes the answer; a hyperlink without an action gives
                                        // "". A matching point without a hyperlink lets the loop
                                        // move on, and if no point qualifies the answer text is
                                        // not set by this branch and the final return is reached.
                                        A.HyperlinkOnClick ele_Point = cContent2.Descendants<A.HyperlinkOnClick>().FirstOrDefault();
                                        if (ele_Point != null)
                                        {
                                            ansKsResult.KsAnswerTxt = ele_Point.Action != null ? ele_Point.Action.Value : "";
                                            return ansKsResult;
                                        }
                                    }
                                }
                            }
                            else if (enumType == PptSlideFindEnum.Spacing)
                            {
                                // TextFrame is 1-based over the shape text bodies of the slide in
                                // document order, grouped shapes included; a TextFrame above the
                                // count leaves the answer text unset.
                                var at = slidePart.Slide.Descendants<TextBody>().Count();
                                if (TextFrame <= at)
                                {
                                    P.TextBody ele_RelationShip = slidePart.Slide.Descendants<TextBody>().ElementAt<TextBody>(TextFrame - 1);
                                    // spc is in hundredths of a point; unset is 0, as Font.Spacing reads it
                                    A.RunProperties runProperties = ele_RelationShip.Descendants<A.RunProperties>().FirstOrDefault();
                                    // Only the first run properties in the text body are read:
                                    // spc="300" gives 300 / 100f = 3, shown as "3", and spc="-150"
                                    // gives "-1.5". The float is formatted with the current
                                    // culture's decimal separator.
                                    ansKsResult.KsAnswerTxt = (runProperties != null && runProperties.Spacing != null ? runProperties.Spacing.Value / 100f : 0f).ToString();
                                }
                            }
                            else if (enumType == PptSlideFindEnum.ParagraphColumnCount)
                            {
                                // Descendants on the shape tree also reaches shapes inside groups.
                                ShapeTree slideContent = slidePart.Slide.CommonSlideData.ShapeTree;
                                foreach (P.Shape aShape in slideContent.Descendants<P.Shape>())
                                {
                                    foreach (TextBody body in aShape.Descendants<TextBody>())
                                    {
                                        // Case-sensitive match on the whole body text, which
                                        // InnerText joins without separators, so the Find text may
                                        // span paragraphs; the first shape in document order whose
                                        // body matches gives the answer.
                                        if (body.InnerText.Contains(Find))
                                        {
                                            // an unset numCol is one column
                                            ansKsResult.KsAnswerTxt = body.BodyProperties.ColumnCount == null ? "1" : body.BodyProperties.ColumnCount.ToString();
                                            return ansKsResult;
                                        }
                                    }
                                }
                            }
                            else if (enumType == PptSlideFindEnum.OutLineSolidThemeColor)
                            {
                                // Filled by GetTextBody: level is the matched paragraph's level
                                // and later picks the layout paragraph and the master level;
                                // errInfo explains a missing text body.
                                string level = "";
                                string errInfo = "";
                                P.TextBody textBox = null;
                                // GetTextBody picks the body by TextFrame, or searches for Find
                                // when TextFrame is -1, with Define1 as an optional "|"-separated
                                // placeholder type list.
                                textBox = GetTextBody(slidePart, TextFrame, Define1, Find, ref level, ref errInfo);
                                if (textBox != null)
                                {
                                    string OutLineSolidThemeColor = "false";
                                    // The outline search decides the result: an explicit outline
                                    // solid fill on the text wins, an explicit outline noFill
                                    // yields no colour, and only when the first outline carries
                                    // neither, or there is no outline, are the layout and master
                                    // consulted.
                                    if (textBox.Descendants<A.SolidFill>() != null)
                                    {
                                        //判断文本框填充方式
                                        A.Outline aOutline = textBox.Descendants<A.Outline>().FirstOrDefault();
                                        A.SolidFill aSolidFill = null;
                                        A.NoFill NoFillProperties = null;
                                        if (aOutline != null)
                                        {
                                            // The first a:ln anywhere in the text body is the one
                                            // read, so with several runs the earliest outline
                                            // decides.
                                            aSolidFill = aOutline.Descendants<A.SolidFill>().FirstOrDefault();
                                            NoFillProperties = aOutline.Descendants<A.NoFill>().FirstOrDefault(); ;
                                        }
                                        if (aSolidFill == null && NoFillProperties == null)
                                        {
                                            // fillType 1 asks the layout and master lookup for
                                            // fills that sit directly inside a:ln.
                                            aSolidFill = ReadMasterSolidFillOfSlide(presentation, presDoc.PresentationPart, slidePart, SlideNum, textBox, level, 1);
                                        }
                                        // A missing fill gives "false", an RGB fill its hex value,
                                        // a theme colour its labelled text.
                                        OutLineSolidThemeColor = GetSolidFillText(aSolidFill, presDoc.PresentationPart);
                                    }
                                    ansKsResult.KsAnswerTxt = OutLineSolidThemeColor;
                                    // "false" is the text GetSolidFillText returns for no usable
                                    // fill; the description then states that no outline was set.
                                    if (OutLineSolidThemeColor == "false")
                                    {
                                        ansKsResult.KsAnswerDescription = String.Format("未设置过第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本轮廓", SlideNum, TextFrame, Find);
                                    }
                                    else
                                    {
                                        ansKsResult.KsAnswerDescription = String.Format("第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本轮廓", SlideNum, TextFrame, Find);
                                    }
                                    return ansKsResult;
                                }
                                else
                                {
                                    // Carries GetTextBody's message; no answer text is set.
                                    ansKsResult.ErrInfo = errInfo;
                                    return ansKsResult;
                                }
                            }
                            else if (enumType == PptSlideFindEnum.IsOutLineSolidOfMasterAndSlide)
                            {
                                // Compares the text outline with the outline inherited from the
                                // layout and master, reporting both.
                                string level = "";
                                string errInfo = "";
                                P.TextBody textBox = null;
                                textBox = GetTextBody(slidePart, TextFrame, Define1, Find, ref level, ref errInfo);
                                if (textBox != null)
                                {
                                    string OutLineSolidThemeColor = "false";
                                    string OutLineSolidOfMasterThemeColor = "false";
                                    if (textBox.Descendants<A.SolidFill>() != null)
                                    {
                                        //判断文本框填充方式
                                        A.Outline aOutline = textBox.Descendants<A.Outline>().FirstOrDefault();
                                        A.SolidFill aSolidFill = null;
                                        A.SolidFill aSolidFillMASTER = null;
                                        A.NoFill NoFillProperties = null;
                                        if (aOutline != null)
                                        {
                                            aSolidFill = aOutline.Descendants<A.SolidFill>().FirstOrDefault();
                                            NoFillProperties = aOutline.Descendants<A.NoFill>().FirstOrDefault();
                                        }
                                        // The inherited value is read in every case, even when the
                                        // slide sets its own outline, since both appear in the
                                        // answer.
                                        aSolidFillMASTER = ReadMasterSolidFillOfSlide(presentation, presDoc.PresentationPart, slidePart, SlideNum, textBox, level, 1);       
                                        OutLineSolidThemeColor = GetSolidFillText(aSolidFill, presDoc.PresentationPart);
                                        OutLineSolidOfMasterThemeColor = GetSolidFillText(aSolidFillMASTER, presDoc.PresentationPart);
                                        // With neither an outline fill nor an outline noFill on
                                        // the slide, the slide value becomes the inherited one.
                                        if (aSolidFill == null && NoFillProperties == null)
                                        {
                                            OutLineSolidThemeColor = OutLineSolidOfMasterThemeColor;
                                        }
                                        // Each side gets its own "none" text, so two missing
                                        // colours compare unequal and give False.
                                        if (OutLineSolidThemeColor == "false")
                                        {
                                            OutLineSolidThemeColor = "文本轮廓：无";
                                        }
                                        if (OutLineSolidOfMasterThemeColor == "false")
                                        {
                                            OutLineSolidOfMasterThemeColor = "母版轮廓：无";
                                        }
                                        bool isFill = (OutLineSolidThemeColor == OutLineSolidOfMasterThemeColor);
                                        // Answer text is bool.ToString() followed by both values,
                                        // for example "True|幻灯片：FF0000|母版：FF0000"; the flag prints
                                        // as "True" or "False" with a capital letter.
                                        ansKsResult.KsAnswerTxt = string.Format("{0}|幻灯片：{1}|母版：{2}", isFill.ToString(), OutLineSolidThemeColor, OutLineSolidOfMasterThemeColor);
                                        ansKsResult.KsAnswerDescription = string.Format("文字轮廓与母版的文本轮廓是否一致 SlideNum={0}|查找文本Find='{1}'|Type:{2}", SlideNum, Find, Define1);
                                        return ansKsResult;
                                    }
                                }
                                else
                                {
                                    ansKsResult.ErrInfo = errInfo;
                                    return ansKsResult;
                                }
                            }
                            //014.字体的填充颜色 指定文本
                            else if (enumType == PptSlideFindEnum.FillSolidColor)
                            {
                                // Reads the text fill colour of the body chosen by GetTextBody,
                                // going to the layout and master only when the text sets neither a
                                // solid fill nor a noFill outside outlines.
                                string level = "";
                                string errInfo = "";
                                P.TextBody textBox = null;
                                textBox = GetTextBody(slidePart, TextFrame, Define1, Find, ref level, ref errInfo);
                                if (textBox != null)
                                {
                                    string FillThemeColor = "false";
                                    if (textBox.Descendants<A.SolidFill>() != null)
                                    {
                                        A.SolidFill textFill = null;
                                        // Takes the first solid fill in document order whose
                                        // parent is not a:ln, so outline colours are skipped.
                                        foreach (A.SolidFill solidFill in textBox.Descendants<A.SolidFill>())
                                        {
                                            if (solidFill != null)
                                            {
                                                if (solidFill.Parent.LocalName != "ln")
                                                {
                                                    textFill = solidFill;
                                                    break;
                                                }
                                            }
                                        }
                                        if (textFill == null)
                                        {
                                            A.NoFill noFill = null;
                                            // Any non-outline noFill blocks the fallback; the loop
                                            // keeps the last one found, but only whether one
                                            // exists matters.
                                            foreach (A.NoFill solidFill in textBox.Descendants<A.NoFill>())
                                            {
                                                if (solidFill != null)
                                                {
                                                    if (solidFill.Parent.LocalName != "ln")
                                                    {
                                                        noFill = solidFill;
                                                    }
                                                }
                                            }
                                            if (noFill == null)
                                            {
                                                // fillType 0 asks the layout and master lookup for
                                                // fills outside a:ln.
                                                textFill = ReadMasterSolidFillOfSlide(presentation, presDoc.PresentationPart, slidePart, SlideNum, textBox, level, 0);
                                            }
                                        }
                                        FillThemeColor = GetSolidFillText(textFill, presDoc.PresentationPart);

                                    }
                                    ansKsResult.KsAnswerTxt = FillThemeColor;
                                    if (FillThemeColor == "false")
                                    {
                                        ansKsResult.KsAnswerDescription = String.Format("未设置过第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本填充", SlideNum, TextFrame, Find);
                                    }
                                    else
                                    {
                                        ansKsResult.KsAnswerDescription = String.Format("第{0}张幻灯片(TextFrame={1}|Find='{2}')的文本填充", SlideNum, TextFrame, Find);
                                    }
                                    return ansKsResult;
                                }
                                else
                                {
                                    ansKsResult.ErrInfo = errInfo;
                                    return ansKsResult;
                                }
                            }
                            else if (enumType == PptSlideFindEnum.IsFillSolidOfMasterAndSlide)
                            {
                                // Like FillSolidColor, but also reads the inherited fill and
                                // reports whether the two display texts are equal.
                                string level = "";
                                string errInfo = "";
                                P.TextBody textBox = null;
                                textBox = GetTextBody(slidePart, TextFrame, Define1, Find, ref level, ref errInfo);
                                if (textBox != null)
                                {
                                    string FillSolidOfSlideColor = "false";
                                    string FillSolidOfMasterColor = "false";
                                    if (textBox.Descendants<A.SolidFill>() != null)
                                    {
                                        A.SolidFill textFill = null;
                                        A.SolidFill masterTextFill = null;
                                        foreach (A.SolidFill solidFill in textBox.Descendants<A.SolidFill>())
                                        {
                                            if (solidFill != null)
                                            {
                                                if (solidFill.Parent.LocalName != "ln")
                                                {
                                                    textFill = solidFill;
                                                    break;
                                                }
                                            }
                                        }
                                        // Read in every case, so the inherited value is reported
                                        // even when the slide sets its own fill.
                                        masterTextFill = ReadMasterSolidFillOfSlide(presentation, presDoc.PresentationPart, slidePart, SlideNum, textBox, level, 0);
                                        FillSolidOfSlideColor = GetSolidFillText(textFill, presDoc.PresentationPart);
                                        FillSolidOfMasterColor = GetSolidFillText(masterTextFill, presDoc.PresentationPart);
                                        // Only a slide with no text fill and no noFill takes the
                                        // inherited value; an explicit noFill keeps "false", which
                                        // becomes the slide's "none" text and so differs from any
                                        // master value.
                                        if (textFill == null)
                                        {
                                            A.NoFill noFill = null;
                                            foreach (A.NoFill solidFill in textBox.Descendants<A.NoFill>())
                                            {
                                                if (solidFill != null)
                                                {
                                                    if (solidFill.Parent.LocalName != "ln")
                                                    {
                                                        noFill = solidFill;
                                                    }
                                                }
                                            }
                                            if (noFill == null)
                                            {
                                                FillSolidOfSlideColor = FillSolidOfMasterColor;
                                            }
                                        }
                                        if (FillSolidOfSlideColor == "false")
                                        {
                                            FillSolidOfSlideColor = "文本填充：无";
                                        }
                                        if (FillSolidOfMasterColor == "false")
                                        {
                                            FillSolidOfMasterColor = "母版填充：无";
                                        }
                                        // Plain string equality of the display texts, so two theme
                                        // colours with the same label and shade compare equal.
                                        bool isFill = (FillSolidOfSlideColor == FillSolidOfMasterColor);
                                        ansKsResult.KsAnswerTxt = string.Format("{0}|幻灯片：{1}|母版：{2}", isFill.ToString(), FillSolidOfSlideColor, FillSolidOfMasterColor);
                                        ansKsResult.KsAnswerDescription = string.Format("文字与母版的文本填充是否一致 SlideNum={0}|查找文本Find='{1}'|Type:{2}", SlideNum, Find, this.Define1);
                                        return ansKsResult;
                                    }
                                }
                                else
                                {
                                    ansKsResult.ErrInfo = errInfo;
                                    return ansKsResult;
                                }
                            }
                            else if (enumType == PptSlideFindEnum.SlideAlignment)
                            {
                                // Checks whether chosen shapes share one y offset or have equal
                                // horizontal gaps. Define1 lists "####"-separated texts that
                                // identify shapes; with Define1 empty every shape with a position
                                // is measured and the answer becomes a count instead of "true" or
                                // "false".
                                var aShapeCount = slidePart.Slide.Descendants<P.TextBody>().Count();
                                // Starts as "true"; any failed check below sets it to "false".
                                ansKsResult.KsAnswerTxt = "true";
                                string[] paramList1 = Define1.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                                string[] paramList2 = Define2.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                                // Number of shapes expected: all shapes of the slide when Define1
                                // is empty, else the number of listed texts.
                                int TxCount = 0;
                                if (this.Define1 == "")
                                {
                                    TxCount = slidePart.Slide.Descendants<P.Shape>().Count();
                                }
                                else
                                {
                                    TxCount = paramList1.Count();
                                }

                                List<Int64> OffSetX = new List<Int64>();
                                List<Int64> OffSetY = new List<Int64>();
                                List<Int64> ExtCx = new List<Int64>();
                                List<Int64> ExtCy = new List<Int64>();
                                // Each shape is measured at most once, in document order, from the
                                // first a:off and a:ext inside it; a shape without an offset, such
                                // as a placeholder positioned only by its layout, is left out. The
                                // four lists stay index-aligned.
                                foreach (P.Shape aShape in slidePart.Slide.Descendants<P.Shape>())
                                {
                                    Int64 offx = -1, offy = -1, extsx = -1, exsty = -1;
                                    if (aShape.Descendants<A.Paragraph>() != null)
                                    {
                                        for (int k = 0; k < paramList2.Count(); k++)
                                        {
                                            if (aShape.Descendants<A.Paragraph>().FirstOrDefault().InnerText.ToUpper().Contains((paramList2[k]).ToUpper()))
                                            {
                                                break;
                                            }
                                        }
                                        // With Define1 empty every pass tests the same thing, so
                                        // the shape is added on the first pass or not at all.
                                        for (int j = 0; j < TxCount; j++)
                                        {
                                            if (this.Define1 == "")
                                            {
                                                if (aShape.Descendants<A.Offset>().FirstOrDefault() != null)
                                                {
                                                    offx = (Int64)aShape.Descendants<A.Offset>().FirstOrDefault().X;
                                                    offy = (Int64)aShape.Descendants<A.Offset>().FirstOrDefault().Y;
                                                    extsx = (Int64)aShape.Descendants<A.Extents>().FirstOrDefault().Cx;
                                                    exsty = (Int64)aShape.Descendants<A.Extents>().FirstOrDefault().Cy;
                                                    OffSetX.Add(offx);
                                                    OffSetY.Add(offy);
                                                    ExtCx.Add(extsx);
                                                    ExtCy.Add(exsty);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // A shape qualifies when its first paragraph
                                                // contains any listed text, ignoring case; the
                                                // measurements follow shape order, not the order of
                                                // Define1.
                                                if (aShape.Descendants<A.Paragraph>().FirstOrDefault().InnerText.ToUpper().Contains(paramList1[j].ToUpper()))
                                                {
                                                    if (aShape.Descendants<A.Offset>().FirstOrDefault() != null)
                                                    {
                                                        offx = (Int64)aShape.Descendants<A.Offset>().FirstOrDefault().X;
                                                        offy = (Int64)aShape.Descendants<A.Offset>().FirstOrDefault().Y;
                                                        extsx = (Int64)aShape.Descendants<A.Extents>().FirstOrDefault().Cx;
                                                        exsty = (Int64)aShape.Descendants<A.Extents>().FirstOrDefault().Cy;
                                                        OffSetX.Add(offx);
                                                        OffSetY.Add(offy);
                                                        ExtCx.Add(extsx);
                                                        ExtCy.Add(exsty);
                                                        break;
                                                    }
                                                }
                                            }
                                          }
                                    }
                                }
                                // Fewer measured shapes than listed texts fails the check, with
                                // the texts listed in the description. A text that matches several
                                // shapes adds several measurements, which this test lets through.
                                if ((this.Define1 != "") && (paramList1.Count() > OffSetX.Count()))
                                {
                                    ansKsResult.KsAnswerTxt = "false";
                                    ansKsResult.KsAnswerDescription = "形状文本：" + (Define1.Replace("####", ";形状文本：")); ;
                                    return ansKsResult;
                                }

                                // Used only when Define1 is empty; the answer then is Count + 1.
                                int Count = 0;
                                // Find names the check; any other value runs none, leaving "true",
                                // or "1" when Define1 is empty.
                                switch (Find)
                                {
                                    // Compares y offsets: with Define1 empty it reports a count,
                                    // otherwise every listed shape must share the first one's y.
                                    case "顶端对齐":
                                        if (Define1 == "")
                                        {
                                            // For each shape, MoatchCount is how many other shapes
                                            // share its y, and Count grows by one whenever that
                                            // exceeds it. For y 100, 100, 100, 200 the first three
                                            // each see 2 matches, so Count goes 1, 2, then stays,
                                            // and the answer is "3"; for 100, 100, 200, 200, 200
                                            // Count goes 1, 1, 2 and the answer is also "3".
                                            for (int i = 0; i < OffSetY.Count(); i++)
                                            {
                                                Int64 MoatchCount = 0;
                                                Int64 temp = OffSetY[i];
                                                for (int j = 0; j < OffSetY.Count(); j++)
                                                {
                                                    if (i != j && temp == OffSetY[j])
                                                    {
                                                        MoatchCount++;
                                                    }
                                                }
                                                if (MoatchCount > Count) Count++;
                                            }
                                        }
                                        else
                                        {
                                            // Only the first TxCount measurements are compared,
                                            // and the check above ensures that many exist;
                                            // equality is exact, in EMU.
                                            for (int i = 0; i < TxCount; i++)
                                            {
                                                if (OffSetY[0] != OffSetY[i])
                                                {
                                                    ansKsResult.KsAnswerTxt = "false";
                                                    break;
                                                }
                                            }
                                        }
                                        break;
                                    // Measures gaps along x. ListSort first orders the x offsets
                                    // ascending and moves the widths with them, so gap i is the
                                    // left edge of shape i minus the right edge of shape i - 1;
                                    // the y lists are not reordered.
                                    case "横向分布":
                                        ListSort(ref OffSetX, ref ExtCx);
                                        if (Define1 == "")
                                        {
                                            // Each gap is matched against the others and Count
                                            // grows as in the first case. Shapes at x 0, 300, 600,
                                            // each 200 wide, give gaps 100 and 100: the first gap
                                            // has one match so Count becomes 1, the second's
                                            // single match does not exceed 1, and the answer is
                                            // "2".
                                            for (int i = 1; i < OffSetX.Count(); i++)
                                            {
                                                Int64 MoatchCount = 0;
                                                Int64 StartPos = OffSetX[i] - (OffSetX[i - 1] + ExtCx[i - 1]);
                                                for (int j = 1; j < OffSetX.Count(); j++)
                                                {
                                                    Int64 templ = OffSetX[j] - (OffSetX[j - 1] + ExtCx[j - 1]);
                                                    // The values are whole EMU, so a difference of at
                                                    // most 0.5 means the gaps are exactly equal.
                                                    if (i != j && Math.Abs(StartPos - templ) <= 0.5)
                                                    {
                                                        MoatchCount++;
                                                    }
                                                }
                                                if (MoatchCount > Count) Count++;
                                            }
                                        }
                                        else
                                        {
                                            // With listed texts every gap is compared with the
                                            // first: x 0, 300, 700, each 200 wide, give gaps 100
                                            // and 200, so the answer becomes "false".
                                            Int64 StartPos = (OffSetX[1] - (OffSetX[0] + ExtCx[0]));
                                            for (int i = 2; i < TxCount; i++)
                                            {
                                                Int64 templ = OffSetX[i] - (OffSetX[i - 1] + ExtCx[i - 1]);
                                                if (Math.Abs(StartPos - templ) > 0.5) { ansKsResult.KsAnswerTxt = "false"; break; }
                                            }
                                        }
                                        break;
                                }
                                // Replaces "true" with the count when no texts were listed, for
                                // example "3".
                                if (Define1 == "") ansKsResult.KsAnswerTxt = (Count + 1).ToString();
                            }
                            else if (enumType == PptSlideFindEnum.SlidePictureShapeProperties_BlackWhiteMode)
                            {
                                // Collects the bwMode attribute of each picture's shape
                                // properties, grouped pictures included, each followed by ";";
                                // pictures without it add nothing, and a slide without any gives
                                // "".
                                IEnumerable<P.Picture> pictures = slidePart.Slide.Descendants<P.Picture>().Select(p => p);
                                StringBuilder modes = new StringBuilder();
                                foreach (P.Picture picture in pictures)
                                {
                                    if (picture.ShapeProperties != null && picture.ShapeProperties.BlackWhiteMode != null)
                                    {
                                        modes.Append(picture.ShapeProperties.BlackWhiteMode.ToString() + ";");
                                    }
                                }
                                ansKsResult.KsAnswerTxt = modes.ToString();
                            }
                        }
                    }
                }
            }
            // Reached after branches that set the answer without returning, after searches that
            // found nothing, and when the enum value matches no branch.
            return ansKsResult;
        }


        /// <summary>
        /// Maps a category name and a key to display text through fixed tables; an unknown category
        /// or key returns "". presPart is read only for SchemeColorName2.
        /// </summary>
        public string TestPPTContentChange_xml(string tTestSource, PresentationPart presPart, string tTestContent)
        {
            //Win7|WinXP
            string osVersion = Environment.OSVersion.ToString();
            string result = "";
            switch (tTestSource)
            {
                // Keys are the strings "-2" and "0" through "29".
                case "PresetTextEffect"://测试预设文本效果
                    switch (tTestContent)
                    {
                        case "-2":
                            result = "未使用 或 设置过了其它，其样式就测不准了";
                            break;
                        case "0":
                            // Three entries of this table compare the OS version text with the
                            // literal "Win7" to choose between two labels.
                            if (osVersion == "Win7")
                                result = "填充 - 淡紫，文本 2，轮廓 - 背景 2";
                            else
                                result = "填充 - 茶色，文本 2，轮廓 - 背景 2";
                            break;
                        case "1":
                            result = "填充 - 无，轮廓 - 强调文字颜色 2";
                            break;
                        case "2":
                            result = "填充 - 白色，投影";
                            break;
                        case "3":
                            result = "填充 - 白色，轮廓 - 强调文字颜色 1";
                            break;
                        case "4":
                            if (osVersion == "Win7")
                                result = "填充 - 橙色，强调文字颜色 3，轮廓 - 文本 2";
                            else
                                result = "填充 - 橄榄色，强调文字颜色 3，轮廓 - 文本 2";
                            break;
                        case "5":
                            result = "填充 - 蓝色，透明强调文字颜色 1，轮廓 - 强调文字颜色 1";
                            break;
                        case "6":
                            result = "填充 - 橙色，强调文字颜色 6，轮廓 - 强调文字颜色 6，发光 - 强调文字颜色 6";
                            break;
                        case "7":
                            result = "填充 - 蓝色，文本，内部阴影";
                            break;
                        case "8":
                            result = "填充 - 蓝色，强调文字颜色 1，内部阴影 - 强调文字颜色 1";
                            break;
                        case "9":
                            result = "填充 - 橄榄色，强调文字颜色 3，轮廓 - 强调文字颜色 3，内部阴影";
                            break;
                        case "10":
                            result = "填充 - 白色，渐变轮廓 - 强调文字颜色 1";
                            break;
                        case "11":
                            result = "填充 - 橙色，强调文字颜色 6，渐变轮廓 - 强调文字颜色 6";
                            break;
                        case "12":
                            result = "渐变填充 - 灰色，轮廓 - 灰色";
                            break;
                        case "13":
                            result = "渐变填充 - 蓝色，强调文字颜色 1";
                            break;
                        case "14":
                            result = "填充 - 红色，强调文字颜色 2，双轮廓 - 强调文字颜色 2";
                            break;
                        case "15":
                            result = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色，发光 - 强调文字颜色 2";
                            break;
                        case "16":
                            result = "渐变填充 - 橙色，强调文字颜色 6，内部阴影";
                            break;
                        case "17":
                            result = "渐变填充 - 黑色，轮廓 - 白色，外部阴影";
                            break;
                        case "18":
                            result = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色";
                            break;
                        case "19":
                            result = "渐变填充 - 紫色，强调文字颜色 4，映像";
                            break;
                        case "20":
                            result = "填充 - 白色，暖色粗糙棱台";
                            break;
                        case "21":
                            result = "填充 - 白色，背景 1，金属棱台";
                            break;
                        case "22":
                            result = "填充 - 红色，强调文字颜色 2，暖色粗糙棱台";
                            break;
                        case "23":
                            result = "填充 - 橄榄色，强调文字颜色 3，粉状棱台";
                            break;
                        case "24":
                            result = "填充 - 蓝色，强调文字颜色 1，塑料棱台，映像";
                            break;
                        case "25":
                            result = "填充 - 水绿色，透明强调文字颜色 5，浅色棱台";
                            break;
                        case "26":
                            result = "填充 - 橙色，强调文字颜色 6，暖色粗糙棱台";
                            break;
                        case "27":
                            if (osVersion == "Win7")
                                result = "填充 - 褐色，强调文字颜色 2，粗糙棱台";
                            else
                                result = "填充 - 红色，强调文字颜色 2，粗糙棱台";
                            break;
                        case "28":
                            result = "填充 - 紫色，强调文字颜色 4，外部阴影 - 强调文字颜色 4，软边缘棱台";
                            break;
                        case "29":
                            result = "填充 - 蓝色，强调文字颜色 1，金属棱台，映像";
                            break;
                    }
                    break;
                // Keys are scheme colour names; long and short spellings such as "background1" and
                // "bg1" give the same text. GetSolidFillText passes the name lowercased.
                case "ThemeColorName1"://主题颜色
                    switch (tTestContent)
                    {
                        case "none":
                            result = "无";
                            break;
                        case "accent1":
                            result = "强调文字颜色 1";
                            break;
                        case "accent2":
                            result = "强调文字颜色 2";
                            break;
                        case "accent3":
                            result = "强调文字颜色 3";
                            break;
                        case "accent4":
                            result = "强调文字颜色 4";
                            break;
                        case "accent5":
                            result = "强调文字颜色 5";
                            break;
                        case "accent6":
                            result = "强调文字颜色 6";
                            break;
                        case "background1":
                        case "bg1":
                            result = "背景 1";
                            break;
                        case "background2":
                        case "bg2":
                            result = "背景 2";
                            break;
                        case "hyperlink":
                            result = "超链接颜色";
                            break;
                        case "followedHyperlink":
                            result = "已访问的超链接颜色";
                            break;
                        case "dark1":
                        case "dk1":
                            result = "深色主色 1";
                            break;
                        case "dark2":
                        case "dk2":
                            result = "深色主色 2";
                            break;
                        case "light1":
                        case "lt1":
                            result = "浅色主色 1";
                            break;
                        case "light2":
                        case "lt2":
                            result = "浅色主色 2";
                            break;
                        case "text1":
                        case "tx1":
                            result = "文字 1";
                            break;
                        case "text2":
                        case "tx2":
                            result = "文字 2";
                            break;
                    }
                    break;
                case "SchemeColorName2":
                    //切换主题后，使用的主题数据就会改变，所以要动态获取当前使用幻灯片所对应主题数据
                    switch (presPart.SlideMasterParts.FirstOrDefault().ThemePart.Theme.Name.ToString()) 
                    {
                        case "Office 主题":
                            // Keys are the numeric value of the scheme colour enum member, as
                            // GetSolidFillText produces them; only "0" to "9" have entries.
                            switch (tTestContent)
                            {
                                case "0":
                                    result = "白色";
                                    break;
                                case "1":
                                    result = "黑色";
                                    break;
                                case "2":
                                    result = "灰色-25%";
                                    break;
                                case "3":
                                    result = "蓝-灰";
                                    break;
                                case "4":
                                    result = "蓝色";
                                    break;
                                case "5":
                                    result = "橙色";
                                    break;
                                case "6":
                                    result = "灰色-50%";
                                    break;
                                case "7":
                                    result = "金色";
                                    break;
                                case "8":
                                    result = "蓝色";
                                    break;
                                case "9":
                                    result = "绿色";
                                    break;
                            }
                            break;
                        case "历史主题":
                            switch (tTestContent)
                            {
                                case "0":
                                    result = "白色";
                                    break;
                                case "1":
                                    result = "黑色";
                                    break;
                                case "2":
                                    result = "灰色-50%";
                                    break;
                                case "3":
                                    result = "黑色";
                                    break;
                                case "4":
                                    result = "水绿色";
                                    break;
                                case "5":
                                    result = "靛蓝";
                                    break;
                                case "6":
                                    result = "白色";
                                    break;
                                case "7":
                                    result = "黑色";
                                    break;
                                case "8":
                                    result = "水绿色";
                                    break;
                                case "9":
                                    result = "靛蓝";
                                    break;
                            }
                            break;
                        // For any other theme the key is labelled by position: "0" gives the first
                        // column, up to "9" for the tenth.
                        default:
                            switch (tTestContent)
                            {
                                case "0":
                                    result = "第一列";
                                    break;
                                case "1":
                                    result = "第二列";
                                    break;
                                case "2":
                                    result = "第三列";
                                    break;
                                case "3":
                                    result = "第四列";
                                    break;
                                case "4":
                                    result = "第五列";
                                    break;
                                case "5":
                                    result = "第六列";
                                    break;
                                case "6":
                                    result = "第七列";
                                    break;
                                case "7":
                                    result = "第八列";
                                    break;
                                case "8":
                                    result = "第九列";
                                    break;
                                case "9":
                                    result = "第十列";
                                    break;
                            }
                            break;//主题也有Red...的，是在“其它颜色”里定义的。
                    }
                    break;
            }
            return result;
        }

 #region KsAnswer_Methods

        //获取SolidFill内的FILL属性
        private string GetSolidFillText(A.SolidFill solidFill, PresentationPart prePart)
        {
            // Returns "false" for a null fill or a fill that is neither an RGB hex nor a scheme
            // colour; an RGB fill gives its hex value such as "FF0000"; a scheme colour gives a
            // column label, the colour's name label and, when a luminance change is present, a
            // shade text.
            string FillThemeColor = "false";
            string pptTheme = "";
            string pptColorEffect = "";
            string pptLguangEffect = "";
            string pptEffect = "";
            if (solidFill != null)
            {
                if (solidFill.RgbColorModelHex != null)
                {
                    FillThemeColor = solidFill.RgbColorModelHex.Val.ToString();
                }
                else if (solidFill.SchemeColor != null)
                {
                    // Lowercased so the name lines up with the lowercase keys of the
                    // ThemeColorName1 table.
                    pptTheme = solidFill.SchemeColor.Val.Value.ToString().ToLower();
                    // The enum member's numeric value, as text, is the key into the
                    // SchemeColorName2 table.
                    pptColorEffect = Convert.ToInt32(solidFill.SchemeColor.Val.Value).ToString();
                    if (solidFill.SchemeColor.Descendants<A.LuminanceOffset>().FirstOrDefault() != null)
                    {
                        // lumOff is in thousandths of a percent: 40000 becomes 40 and the text
                        // reads "淡色 40%". When lumOff is present, a lumMod next to it is not read.
                        int lightEffect = solidFill.SchemeColor.Descendants<A.LuminanceOffset>().FirstOrDefault().Val.Value;
                        lightEffect = lightEffect / 1000;
                        pptLguangEffect = "淡色 " + lightEffect.ToString() + "%";
                    }
                    else if (solidFill.SchemeColor.Descendants<A.LuminanceModulation>().FirstOrDefault() != null)
                    {
                        int lightEffect = solidFill.SchemeColor.Descendants<A.LuminanceModulation>().FirstOrDefault().Val.Value;
                        // lumMod is also in thousandths of a percent and is turned into the
                        // darkening left over: 75000 becomes 75 and 100 - 75 = 25, giving "深色
                        // 25%". Integer division drops fractions, so 66500 gives 66 and "34%".
                        lightEffect = 100 - lightEffect / 1000;
                        pptEffect = "深色 " + lightEffect.ToString() + "%";
                    }
                    pptTheme = TestPPTContentChange_xml("ThemeColorName1", prePart, pptTheme);
                    pptColorEffect = TestPPTContentChange_xml("SchemeColorName2", prePart, pptColorEffect);
                    // Joins as "<column label> <colour name>" and adds "," and the shade only when
                    // one was found; at most one of the two shade texts is non-empty.
                    FillThemeColor = pptColorEffect + " " + pptTheme + (string.IsNullOrWhiteSpace(pptEffect + pptLguangEffect)==true?"":","+ pptEffect + pptLguangEffect);
                }
            }
            return FillThemeColor;
        }

        /// <summary>
        /// 读母板的样式
        /// </summary>
        /// <param name="slideMaster"></param>
        /// <param name="layout"></param>
        /// <param name="pptTextBody"></param>
        /// <param name="level"></param>
        /// <param name="fillType"></param>
        /// <returns></returns>
        private A.SolidFill ReadMasterSolidFillOfLayout(SlideMaster slideMaster, SlideLayoutPart layout, P.TextBody pptTextBody, string level, int fillType)
        {
            // Finds the inherited fill for a slide text body: in the layout shape whose
            // placeholder matches the slide's, each layout paragraph at a matching level leads to
            // the first fill of the requested kind in that layout text body, and, when the layout
            // has neither that fill nor a noFill of that kind, to the matching level of the
            // master's title, body or other style. fillType 0 selects fills outside a:ln, 1 fills
            // directly inside a:ln.
            A.SolidFill SolidFillProperties = null;
            string phType = "";
            // The slide text body's placeholder type selects the master text style; a text box or
            // a placeholder without a type gives an empty type.
            P.PlaceholderShape slidePh = pptTextBody.Parent.Descendants<P.PlaceholderShape>().FirstOrDefault();
            phType = (slidePh?.Type?.ToString() ?? "").ToUpper();

            //获取版式
            //版式文本
            foreach (P.Shape shape in layout.SlideLayout.Descendants<P.Shape>())
            {
                // Only the layout placeholder that the slide's placeholder inherits from is read:
                // the one of the same index, or of the same type where the slide's has no index.
                P.PlaceholderShape layoutPh = shape.Descendants<P.PlaceholderShape>().FirstOrDefault();
                // A slide text body without a placeholder matches no layout shape, so text boxes
                // get null. An index match is tried first; only when the slide placeholder has no
                // index are the types compared.
                if (slidePh == null || layoutPh == null || (slidePh.Index != null ? layoutPh.Index?.Value != slidePh.Index.Value : (layoutPh.Type?.ToString() ?? "").ToUpper() != phType))
                {
                    continue;
                }

                foreach (P.TextBody ptb in shape.Descendants<P.TextBody>())
                {
                    if (ptb.Descendants<A.Paragraph>() != null)
                    {
                        foreach (A.Paragraph p in ptb.Descendants<A.Paragraph>())
                        {
                            var innerText = p.InnerText.ToUpper();
                            string l3;
                            if (p.ParagraphProperties == null)
                            {
                                l3 = "-1";
                            }
                            else { l3 = p.ParagraphProperties.Level?.ToString() ?? "-1"; }
                            // level is the slide paragraph's level and l3 the layout paragraph's,
                            // both as text, compared by substring: slide "0" accepts only "0",
                            // while slide "-1" accepts both "-1" and "1".
                            if (level.Contains(l3))
                            {
                                // The search covers the whole layout text body, not just the
                                // matched paragraph, and returns the first fill of the requested
                                // kind.
                                foreach (A.SolidFill solidFill in ptb.Descendants<A.SolidFill>())
                                {
                                    if (solidFill != null)
                                    {
                                        if ((fillType == 0 && solidFill.Parent.LocalName != "ln") || (fillType == 1 && solidFill.Parent.LocalName == "ln"))
                                        {
                                            SolidFillProperties = solidFill;
                                            return SolidFillProperties;
                                        }

                                    }
                                }
                                // No fill was found in the layout; an explicit noFill of the
                                // requested kind stops the search there, and the master is read
                                // only without one.
                                if (SolidFillProperties == null)
                                {
                                    A.NoFill noFill = null;
                                    foreach (A.NoFill solidFill in ptb.Descendants<A.NoFill>())
                                    {
                                        if (solidFill != null)
                                        {
                                            if ((fillType == 0 && solidFill.Parent.LocalName != "ln") || (fillType == 1 && solidFill.Parent.LocalName == "ln"))
                                            {
                                                noFill = solidFill;
                                            }
                                        }
                                    }
                                    if (noFill == null)
                                    {
                                        // The master's txStyles, whose children are titleStyle,
                                        // bodyStyle and otherStyle.
                                        var textStyles = slideMaster.Descendants<TextStyles>().FirstOrDefault();
                                        for (int k = 0; k < textStyles.Count(); k++)
                                        {
                                            // The level counts from 0 and lvl1pPr holds the
                                            // first level, so level n is looked up at lvl(n+1)pPr;
                                            // the "-1" used for a paragraph without a level is the
                                            // first level, lvl1pPr.
                                            var suffix = (Math.Max(Convert.ToInt32(level), 0) + 1).ToString();
                                            // A placeholder type whose uppercased text contains
                                            // TITLE, a subtitle included, reads titleStyle; one
                                            // containing BODY reads bodyStyle; all others, an
                                            // empty type included, read otherStyle.
                                            var prefix = (phType.Contains("TITLE") == true ? "TitleStyle" : phType.Contains("BODY") == true ? "BodyStyle" : "OtherStyle").ToUpper();
                                            if (textStyles.ElementAt(k).LocalName.ToUpper().Contains(prefix))
                                            {
                                                for (int z = 0; z < textStyles.ElementAt(k).Count(); z++)
                                                {
                                                    // Containment on "lvlN": suffix "1" picks lvl1pPr.
                                                    if (textStyles.ElementAt(k).ElementAt(z).LocalName.Contains(String.Format("lvl{0}", suffix)))
                                                    {
                                                        foreach (A.SolidFill solidFill in textStyles.ElementAt(k).ElementAt(z).Descendants<A.SolidFill>())
                                                        {
                                                            if ((fillType == 0 && solidFill.Parent.LocalName != "ln") || (fillType == 1 && solidFill.Parent.LocalName == "ln"))
                                                            {
                                                                SolidFillProperties = solidFill;
                                                                return SolidFillProperties;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null when the layout has no matching placeholder, no paragraph at the level, or no
            // fill of the requested kind in the layout or the master style.
            return SolidFillProperties;
        }
        /// <summary>
        /// 读取幻灯片所用版式中的填充
        /// </summary>
        /// <param name="pres"></param>
        /// <param name="presPart"></param>
        /// <param name="SlideNum"></param>
        /// <returns></returns>
        private A.SolidFill ReadMasterSolidFillOfSlide(Presentation pres, PresentationPart presPart, SlidePart slidePart, int SlideNum, P.TextBody pptTextBody, string level, int fillType)
        {
            // Both lookups go through SlideNum, so callers must pass the number of the same slide
            // as slidePart.
            SlideMasterPart slideMasterPart = GetSlideMasterPart(pres, presPart, SlideNum);
            SlideMaster slideMaster = GetMaster(pres, presPart, SlideNum);
            A.SolidFill SolidFillProperties = null;

            #region 读版式
            // The slide's layout is found among its master's layouts by comparing GetLayoutName
            // results; the first layout with an equal name is used, so two layouts of the same
            // type, or two that both give an empty name, resolve to the earlier one. With no equal
            // name the result is null.
            foreach (SlideLayoutPart layoutPart in slideMasterPart.SlideLayoutParts)
            {
                string currLayout = GetLayoutName(slidePart.SlideLayoutPart);
                string layoutName = GetLayoutName(layoutPart);
                if (currLayout == layoutName)
                {
                    SolidFillProperties = ReadMasterSolidFillOfLayout(slideMaster, layoutPart, pptTextBody, level, fillType);
                    break;
                }
            }
            #endregion

            return SolidFillProperties;
        }

        /// <summary>
        /// 判断str1是否等于str2中以|分隔的某一项（不区分大小写）
        /// </summary>
        private bool GetIsEquals(string str1, string str2)
        {
            // Exact match after uppercasing both sides: "TITLE" against "body|Title" is true,
            // "CTRTITLE" against "title" is false. An empty str2, or one made only of "|", gives
            // false.
            bool defineResult = false;
            str1 = str1.ToUpper();
            str2 = str2.ToUpper();

            string[] arryStr = str2.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string arryS in arryStr)
            {
                if ((str1).Equals(arryS))
                {
                    defineResult = true;
                    break;
                }
            }
            return defineResult;
        }

        /// <summary>
        /// 获得SlideLayoutPart的名称
        /// </summary>
        private string GetLayoutName(SlideLayoutPart layout)
        {
            // The layout's type as text when set; otherwise the name in its common slide data, but
            // only for a layout marked user-drawn; any other layout gives "".
            string LayoutName = "";
            if (layout.SlideLayout.Type != null)
            {
                LayoutName = layout.SlideLayout.Type.ToString();
            }
            else
            {
                //判断是否为自定义版式
                if (layout.SlideLayout.UserDrawn)
                {
                    LayoutName = layout.SlideLayout.CommonSlideData.Name;
                }
            }
            return LayoutName;
        }

        /// <summary>
        /// Returns the text body to examine and, through level, the level of its first paragraph
        /// containing find. TextFrame -1 searches the text bodies in document order, filtered by
        /// placeholder type; any other value picks a body by 1-based position. errInfo is written
        /// only when no body is returned.
        /// </summary>
        private P.TextBody GetTextBody(SlidePart slidePart, int TextFrame, string findType, string find, ref string level, ref string errInfo)
        {
            int tcount = slidePart.Slide.Descendants<P.TextBody>().Count();
            P.TextBody textBox = null;
            string txtInfo = "";
            if (TextFrame == -1)
            {
                foreach (P.TextBody ptb in slidePart.Slide.Descendants<P.TextBody>())
                {
                    var d1 = (ptb.Parent.Descendants<P.PlaceholderShape>().FirstOrDefault()?.Type?.ToString() ?? "").ToUpper();
                    // An empty findType accepts every text body, text boxes included; otherwise
                    // the placeholder type must equal one of the "|"-separated names, ignoring
                    // case.
                    if (string.IsNullOrWhiteSpace(findType) || GetIsEquals(d1, findType))
                    {
                        foreach (A.Paragraph p in ptb.Descendants<A.Paragraph>())
                        {
                            // Ignores case; the first matching paragraph wins, and the search ends
                            // at the first text body that contains one.
                            if (p.InnerText.ToUpper().Contains(find.ToUpper()))
                            {
                                textBox = ptb;
                                // level reports the matched paragraph's level as a string, or "-1"
                                // when it has no paragraph properties or no level in them. Callers
                                // pass it on to the layout lookup.
                                if (p.ParagraphProperties == null)
                                {
                                    level = "-1";
                                }
                                else { level = p.ParagraphProperties.Level?.ToString() ?? "-1"; }
                                break;
                            }
                        }
                        if (textBox != null) break;
                    }
                }
            }
            else if (TextFrame <= tcount)
            {
                // The index comes from the TextFrame member, which the callers also pass as the
                // parameter. TextFrame must be -1 or at least 1; 0 passes the count test and
                // ElementAt(-1) throws.
                textBox = slidePart.Slide.Descendants<P.TextBody>().ElementAt<P.TextBody>(this.TextFrame - 1);
                // In this mode the body is returned even when no paragraph contains find; level
                // then keeps the caller's value, which is "" for every caller here.
                foreach (A.Paragraph p in textBox.Descendants<A.Paragraph>())
                {
                    if (p.InnerText.ToUpper().Contains(find.ToUpper()))
                    {
                        if (p.ParagraphProperties == null)
                        {
                            level = "-1";
                        }
                        else { level = p.ParagraphProperties.Level?.ToString() ?? "-1"; }
                        break;
                    }
                }
            }
            else
            {
                errInfo = "在第" + this.SlideNum + "张幻灯片中未定义第" + this.TextFrame + "个文本框";
            }
            txtInfo = "中第" + this.TextFrame + "个文本框";
            if (textBox == null)
            {
                // Replaces any earlier message; spaces are removed, and for TextFrame -1 the
                // "第-1个" phrase is replaced so the message reports that the text was not found.
                errInfo = String.Format("在第{0}张幻灯片中未定义第{1}个文本框,Find='{2}'", SlideNum, this.TextFrame, find);
                errInfo = errInfo.Replace(" ", "").Replace("未定义第-1个","未找到指定文本内容的");
            }
            return textBox;


        }

        /// <summary>
        /// SlideNum is 1-based; the master is reached through the slide's layout part, since a
        /// slide links to its layout and the layout to its master. A number outside the slide list
        /// throws.
        /// </summary>
        private SlideMaster GetMaster(Presentation pres, PresentationPart presPart, int SlideNum)
        {
            DocumentFormat.OpenXml.OpenXmlElementList slideIds = pres.SlideIdList.ChildElements;
            var id = (String)((slideIds[SlideNum - 1] as SlideId).RelationshipId);
            SlidePart aSlidePart = (SlidePart)presPart.GetPartById(id);

            SlideMasterPart slideMasterPart = aSlidePart.SlideLayoutPart.SlideMasterPart;
            return slideMasterPart.SlideMaster;
        }

        /// <summary>
        /// Same path as GetMaster but returns the part, which gives access to the master's layout
        /// parts.
        /// </summary>
        private SlideMasterPart GetSlideMasterPart(Presentation pres, PresentationPart presPart, int SlideNum)
        {
            DocumentFormat.OpenXml.OpenXmlElementList slideIds = pres.SlideIdList.ChildElements;
            var id = (String)((slideIds[SlideNum - 1] as SlideId).RelationshipId);
            SlidePart aSlidePart = (SlidePart)presPart.GetPartById(id);

            return aSlidePart.SlideLayoutPart.SlideMasterPart;
        }

        /// <summary>
        /// 根据选类型排序
        /// </summary>
        /// <param name="valLst1"></param>
        /// <param name="valLst2"></param>
        private void ListSort(ref List<Int64> valLst1, ref List<Int64> valLst2)
        {
            // Sorts valLst1 ascending in place by exchange: each position i is compared with every
            // later j and the values swapped when out of order, and valLst2 is swapped at the same
            // positions so pairs stay together; valLst2 needs at least as many entries. For [300,
            // 0] with [50, 20] the result is [0, 300] with [20, 50].
            for (int i = 0; i < valLst1.Count(); i++)
            {
                for (int j = i + 1; j < valLst1.Count(); j++)
                {
                    if (valLst1[i] > valLst1[j])
                    {
                        // Swaps without a temporary: with a = 300 and b = 0, a becomes 300, b
                        // becomes 300 - 0 = 300, then a becomes 300 - 300 = 0.
                        valLst1[i] = valLst1[i] + valLst1[j];
                        valLst1[j] = valLst1[i] - valLst1[j];
                        valLst1[i] = valLst1[i] - valLst1[j];
                        //ExtCx
                        valLst2[i] = valLst2[i] + valLst2[j];
                        valLst2[j] = valLst2[i] - valLst2[j];
                        valLst2[i] = valLst2[i] - valLst2[j];
                    }
                }
            }
        }
 #endregion
    }
}
