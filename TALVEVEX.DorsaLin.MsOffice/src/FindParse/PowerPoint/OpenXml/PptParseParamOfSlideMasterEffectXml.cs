/*
 * Reads a PowerPoint file with the Open XML SDK and reports, as an answer string, a text outline
 * colour, a text fill colour, a shape's text or a shape's rotation, all taken from the slide
 * master behind the first slide. GetKsAnswer parses the property key into an enum value, opens the
 * file read-only and branches on that value. The two colour branches walk the placeholder
 * paragraphs in the master's layouts, filtered by Define1, Define2 and Define3, and append one
 * colour per matching paragraph, each followed by "|". Each colour comes from the paragraph's own
 * text body or, when that defines no fill, from the master's text styles through
 * ReadMasterDefaultSolidFill; GetSolidFill then turns it into a hex value or into labels built by
 * TestPPTContentChange_xml. The text and rotation branches instead pick one user-drawn shape of
 * the master by ShapeNum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.DorsaLin.CommonUtils;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml
{
    /// <summary>
    /// PowerPoint中查找项获取录入内容基类的实现
    /// </summary>
    public class PptParseParamOfSlideMasterEffectXml :
        AbstractPptParseParamOfSlideMasterEffect
    {
        /// <summary>
        /// Logger named after the class; in the code shown it is only written to when the target
        /// path is missing.
        /// </summary>
        private Log.ILogger log = Log.LoggerClient.GetLogger("PptParseParamOfSlideMasterEffectXml");

        /// <summary>
        /// Builds the answer for the property named by OpvbKey.PropKey. obj must be the path of the
        /// file being checked, passed as a string; null, an empty string or a non-string value
        /// throws IllegalMarkParamException. Problems found while reading the file come back as
        /// ErrInfo on one answer object, while results come back in KsAnswerTxt of a second one.
        /// </summary>
        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            string tSourcePath = obj as string;
            if (string.IsNullOrEmpty(tSourcePath))
            {
                log.Debug("考生目标文件为空");
                throw new IllegalMarkParamException("PptParseParamOfSlideMasterEffectXml", "目标文件为空！");
            }

            PptSlideMasterEffectEnum ee = PptSlideMasterEffectEnum.NotSupport;
            try
            {
                // Matching ignores case, so "outlinesolidcolor" selects OutLineSolidColor. A key
                // that Enum.Parse rejects, including null or empty, throws and is turned into
                // NotSupport by the catch below.
                ee = (PptSlideMasterEffectEnum)Enum.Parse(typeof(PptSlideMasterEffectEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception e1)
            {
                ee = PptSlideMasterEffectEnum.NotSupport;
            }

            // ksAnser carries only the error messages of the early returns; the real result is
            // gathered in ksAnswerStr, created below, so an error answer and a result are never
            // returned together.
            DorsaLinRule.KsAnswer.KsAnswerOfString ksAnser = new DorsaLinRule.KsAnswer.KsAnswerOfString();
            // An unknown property is answered before the file is opened at all.
            if (ee == PptSlideMasterEffectEnum.NotSupport)
            {
                ksAnser.ErrInfo = "不支持的属性类型！";
                return ksAnser;
            }

            DorsaLinRule.KsAnswer.KsAnswerOfString ksAnswerStr = new DorsaLinRule.KsAnswer.KsAnswerOfString();
            // Opened read-only; the using block closes the package on every return inside it,
            // including the early returns.
            using (PresentationDocument presDoc = PresentationDocument.Open(tSourcePath, false))
            {
                DocumentFormat.OpenXml.Packaging.PresentationPart presPart = presDoc.PresentationPart;

                if (presPart == null)
                {
                    ksAnser.ErrInfo = "";
                    return ksAnser;
                }

                //迭代PowerPoint内容
                DocumentFormat.OpenXml.Presentation.Presentation pre = presPart.Presentation;
                // A deck without slides has no slide whose layout leads to a master, so it gets an
                // error message instead of a result.
                if (pre.SlideIdList == null || pre.SlideIdList.ChildElements.Count == 0)
                {
                    ksAnser.ErrInfo = "考生作答中没有幻灯片，未找到母版！";
                    return ksAnser;
                }
                DocumentFormat.OpenXml.OpenXmlElementList sids = pre.SlideIdList.ChildElements;
                // Only the first slide is used to find a master, so a deck with several masters is
                // judged by the master behind slide 1's layout.
                string id = (sids[0] as DocumentFormat.OpenXml.Presentation.SlideId).RelationshipId;
                // The first slide's relationship id resolves to its slide part, and from there the
                // layout and then the master are followed. An exception anywhere in this chain is
                // not caught in this method and reaches the caller.
                DocumentFormat.OpenXml.Packaging.SlidePart slidePart = (DocumentFormat.OpenXml.Packaging.SlidePart)presPart.GetPartById(id);
                DocumentFormat.OpenXml.Packaging.SlideMasterPart sMasterPart = slidePart.SlideLayoutPart.SlideMasterPart;
                DocumentFormat.OpenXml.Presentation.SlideMaster sMaster = sMasterPart.SlideMaster;
                // All shapes anywhere under the master element, in document order; only the text
                // and rotation branch reads them.
                IEnumerable<DocumentFormat.OpenXml.Presentation.Shape> childElements = sMaster.Descendants<DocumentFormat.OpenXml.Presentation.Shape>();

                int numpa2 = childElements.Count();
                bool userDrawn = false;
                // userDrawnCount counts only shapes whose userDrawn flag is true; it is compared with ShapeNum
                // below.
                int userDrawnCount = 0;//计算有userDrawn属性的shape个数

                // Outline colour branch: it examines placeholders in every layout that belongs to
                // the master, not the master's own shapes, and appends one colour per matching
                // paragraph to KsAnswerTxt.
                if (ee == PptSlideMasterEffectEnum.OutLineSolidColor)
                {
                    // Define1 is a "|"-separated list of placeholder types matched exactly through
                    // GetIsEquals, and blank means every placeholder. Define2 filters by paragraph
                    // level and Define3 by text the paragraph must contain; both are upper-cased
                    // so the tests ignore case.
                    string sDefine1 = base.Define1.ToUpper();
                    string sDefine2 = base.Define2.ToUpper();
                    foreach (DocumentFormat.OpenXml.Packaging.SlideLayoutPart sLayoutPart in sMasterPart.SlideLayoutParts)
                    {
                        foreach (DocumentFormat.OpenXml.Presentation.Shape shape in sLayoutPart.SlideLayout.Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
                        {
                            string shtype = "";
                            try
                            {
                                // A shape with no placeholder element makes FirstOrDefault return
                                // null, and reading Type then throws. The catch below skips that
                                // shape, so only placeholders are examined in this branch; a
                                // placeholder without a type (a content placeholder) has type "".
                                shtype = shape.Descendants<DocumentFormat.OpenXml.Presentation.PlaceholderShape>().FirstOrDefault().Type?.ToString() ?? "";
                                shtype = shtype.ToString().ToUpper();
                                if (string.IsNullOrWhiteSpace(sDefine1) || GetIsEquals(shtype, sDefine1))
                                {
                                    foreach (DocumentFormat.OpenXml.Presentation.TextBody text in shape.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>())
                                    {
                                        if (text.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>() != null)
                                        {
                                            foreach (DocumentFormat.OpenXml.Drawing.Paragraph paragraph in text.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>())
                                            {
                                                // Upper-cased so the Define3 containment test below
                                                // ignores case.
                                                string txtpax = paragraph.InnerText.ToUpper();
                                                // A paragraph without paragraph properties, or
                                                // without a level in them, counts as level "-1".
                                                // The match on the next line is a substring test,
                                                // so Define2 "1" matches both "1" and "-1", and an
                                                // empty Define2 matches every level.
                                                string paxLevel = paragraph.ParagraphProperties == null ? "-1" : paragraph.ParagraphProperties.Level?.ToString() ?? "-1";
                                                if (paxLevel.Contains(sDefine2) && txtpax.Contains(base.Define3.ToUpper()))
                                                {
                                                    string fillColor = "false";
                                                    // The outline is searched across the whole text
                                                    // body, not only this paragraph, so every matching
                                                    // paragraph of one body reports the first outline
                                                    // found in that body.
                                                    DocumentFormat.OpenXml.Drawing.Outline outline = text.Descendants<DocumentFormat.OpenXml.Drawing.Outline>().FirstOrDefault();
                                                    DocumentFormat.OpenXml.Drawing.SolidFill solidFill = null;
                                                    DocumentFormat.OpenXml.Drawing.NoFill noFill = null;
                                                    if (outline != null)
                                                    {
                                                        solidFill = outline.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>().FirstOrDefault();
                                                        noFill = outline.Descendants<DocumentFormat.OpenXml.Drawing.NoFill>().FirstOrDefault();
                                                    }
                                                    // The master's default is used only when the body's
                                                    // outline defines neither a solid nor an empty fill,
                                                    // with fillType 1 to select fills inside an ln
                                                    // element. If only an empty fill was found,
                                                    // solidFill stays null and GetSolidFill yields
                                                    // "false".
                                                    if (solidFill == null && noFill == null)
                                                    {
                                                        solidFill = this.ReadMasterDefaultSolidFill(sMaster, paxLevel, shtype, 1);
                                                    }
                                                    fillColor = GetSolidFill(solidFill, presPart);
                                                    // Each colour is followed by "|", so two matching
                                                    // paragraphs, one with an RGB outline FF0000 and one
                                                    // with an empty outline fill, give "FF0000|false|".
                                                    ksAnswerStr.KsAnswerTxt = ksAnswerStr.KsAnswerTxt + fillColor + "|";
                                                }
                                                // With both Define2 and Define3 blank, only the
                                                // first paragraph of each text body is examined; the
                                                // break leaves the paragraph loop only, and the next
                                                // text body is still visited.
                                                if (string.IsNullOrWhiteSpace(sDefine2) && string.IsNullOrWhiteSpace(base.Define3))
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Any exception inside one shape, such as reading the type of a
                                // shape that is not a placeholder, drops the rest of that shape
                                // and moves to the next; entries already appended for it stay in
                                // the answer.
                                continue;
                            }
                        }
                    }
                }
                else if (ee == PptSlideMasterEffectEnum.OutLineFillSolidColor)
                {
                    // Text fill branch: same walk and filters as the outline branch, but it looks
                    // for fills of the text itself, leaving out fills whose parent element is ln.
                    string sDefine1 = base.Define1.ToUpper();
                    string sDefine2 = base.Define2.ToUpper();
                    foreach (DocumentFormat.OpenXml.Packaging.SlideLayoutPart sLayoutPart in sMasterPart.SlideLayoutParts)
                    {
                        foreach (DocumentFormat.OpenXml.Presentation.Shape shape in sLayoutPart.SlideLayout.Descendants<DocumentFormat.OpenXml.Presentation.Shape>())
                        {
                            string shtype = "";
                            try
                            {
                                // Same placeholder-only type lookup as in the outline branch; a
                                // shape without a placeholder element fails here and is skipped by
                                // the catch.
                                shtype = shape.Descendants<DocumentFormat.OpenXml.Presentation.PlaceholderShape>().FirstOrDefault().Type?.ToString() ?? "";
                                shtype = shtype.ToString().ToUpper();
                                if (string.IsNullOrWhiteSpace(sDefine1) || GetIsEquals(shtype, sDefine1))
                                {
                                    foreach (DocumentFormat.OpenXml.Presentation.TextBody text in shape.Descendants<DocumentFormat.OpenXml.Presentation.TextBody>())
                                    {
                                        if (text.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>() != null)
                                        {
                                            foreach (DocumentFormat.OpenXml.Drawing.Paragraph paragraph in text.Descendants<DocumentFormat.OpenXml.Drawing.Paragraph>())
                                            {
                                                string txtpax = paragraph.InnerText.ToUpper();
                                                string paxLevel = paragraph.ParagraphProperties == null ? "-1" : paragraph.ParagraphProperties.Level?.ToString() ?? "-1";
                                                if (paxLevel.Contains(sDefine2) && txtpax.Contains(base.Define3.ToUpper()))
                                                {
                                                    string fillColor = "false";
                                                    DocumentFormat.OpenXml.Drawing.SolidFill solidFill = null;
                                                    // The loop keeps overwriting solidFill, so the last
                                                    // non-outline solid fill in the text body, in
                                                    // document order, is used for every matching
                                                    // paragraph of that body.
                                                    foreach (DocumentFormat.OpenXml.Drawing.SolidFill sofill in text.Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>())
                                                    {
                                                        if (sofill != null)
                                                        {
                                                            string im = sofill.Parent.LocalName;
                                                            if(im != "ln")
                                                                solidFill = sofill;
                                                        }
                                                    }
                                                    // An explicit empty text fill anywhere in the body
                                                    // stops the fallback, leaving solidFill null and the
                                                    // entry "false"; only a body with neither kind of
                                                    // fill asks the master, with fillType 0.
                                                    if (solidFill == null)
                                                    {
                                                        DocumentFormat.OpenXml.Drawing.NoFill noFillLink = null;
                                                        foreach (DocumentFormat.OpenXml.Drawing.NoFill nofill in text.Descendants<DocumentFormat.OpenXml.Drawing.NoFill>())
                                                        {
                                                            if (nofill != null)
                                                            {
                                                                string im = nofill.Parent.LocalName;
                                                                if(im != "ln")
                                                                    noFillLink = nofill;
                                                            }
                                                        }

                                                        if (noFillLink == null)
                                                        {
                                                            solidFill = this.ReadMasterDefaultSolidFill(sMaster, paxLevel, shtype, 0);
                                                        }
                                                    }
                                                    fillColor = GetSolidFill(solidFill, presPart);
                                                    // Appended with the same "|" separator as in the
                                                    // outline branch, one entry per matching paragraph.
                                                    ksAnswerStr.KsAnswerTxt = ksAnswerStr.KsAnswerTxt + fillColor + "|";
                                                }
                                                if (string.IsNullOrWhiteSpace(sDefine2) && string.IsNullOrWhiteSpace(base.Define3))
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Skips the rest of the shape after any exception, keeping the
                                // entries appended before it.
                                continue;
                            }
                        }
                    }
                }
                else if (ee == PptSlideMasterEffectEnum.EffectTextCharactor || ee == PptSlideMasterEffectEnum.EffectRotation)
                {
                    // Text and rotation branch: it walks every shape under the master and counts
                    // those marked userDrawn true. The ShapeNum-th such shape, counting from 1, is
                    // read, or the first one when ShapeNum is -1, and the method returns at once,
                    // so later shapes are never looked at.
                    foreach (DocumentFormat.OpenXml.Presentation.Shape shape in childElements)
                    {
                        // Shapes without application non-visual properties or without a userDrawn
                        // attribute are not counted, and a userDrawn of false is read but not
                        // counted either.
                        if (shape.Descendants<DocumentFormat.OpenXml.Presentation.ApplicationNonVisualDrawingProperties>().FirstOrDefault() != null)
                        {
                            if (shape.Descendants<DocumentFormat.OpenXml.Presentation.ApplicationNonVisualDrawingProperties>().FirstOrDefault().UserDrawn != null)
                            {
                                userDrawn = shape.Descendants<DocumentFormat.OpenXml.Presentation.ApplicationNonVisualDrawingProperties>().FirstOrDefault().UserDrawn.Value;
                                if (userDrawn)
                                {
                                    userDrawnCount++;
                                    // Example: ShapeNum 2 passes over the first user-drawn shape
                                    // and reads the second. If there are fewer user-drawn shapes
                                    // than ShapeNum, the loop ends and the final return gives
                                    // ksAnswerStr with no text set by this branch.
                                    if (userDrawnCount == ShapeNum || ShapeNum == -1)
                                    {
                                        if (ee == PptSlideMasterEffectEnum.EffectTextCharactor)//PPT通用视图中的样式设置
                                        {
                                            // InnerText joins the text of all runs in the shape
                                            // with no separator between paragraphs.
                                            ksAnswerStr.KsAnswerTxt = shape.InnerText;
                                        }
                                        else if (ee == PptSlideMasterEffectEnum.EffectRotation)   //PPT通用视图中的样式设置  旋转
                                        {
                                            // Only the first Transform2D under the shape is read;
                                            // without one, the answer is returned with no text
                                            // set.
                                            if (shape.Descendants<DocumentFormat.OpenXml.Drawing.Transform2D>().FirstOrDefault() != null)
                                            {
                                                // Rotation is stored in 60000ths of a degree, and
                                                // the division is done on integers before widening
                                                // to double. For example, 5400000 gives 90, while
                                                // 450000 gives 7 with the fraction dropped. An
                                                // unset rotation is 0.
                                                double rotation = (shape.Descendants<DocumentFormat.OpenXml.Drawing.Transform2D>().FirstOrDefault().Rotation?.Value ?? 0) / 60000;
                                                ksAnswerStr.KsAnswerTxt = rotation.ToString();
                                            }
                                        }
                                        return ksAnswerStr;
                                    }
                                }
                            }
                        }

                    }
                }
                //end if 
            }//end using
            // Reached after either colour branch, after a text or rotation search that found no
            // shape, and for any other parsed property value, which leaves the text as it was
            // created.
            return ksAnswerStr;
        }

        #region 按需求改造自EffectAbstractFactory部分方法及属性

        /// <summary>
        /// PPT工程
        /// </summary>
        public string TestPPTContentChange_xml(string tTestSource, DocumentFormat.OpenXml.Packaging.PresentationPart presPart, string tTestContent)
        {
            #region 改造于AbstractLoader.cs
            // Turns a raw value into a display label. tTestSource picks the table:
            // "PresetTextEffect" and "ThemeColorName1" map tTestContent directly, while
            // "SchemeColorName2" first chooses one of three tables by the theme name of the first
            // slide master. An unknown table name or an unmapped value gives an empty string, and
            // presPart is read only by the "SchemeColorName2" table.
            string opsManagerName = Environment.OSVersion.ToString();     //获取操作系统的版本信息
            string tResult2 = "";
            switch (tTestSource)
            {

                // Preset text effect labels keyed by "-2" and by "0" to "29".
                case "PresetTextEffect":
                    switch (tTestContent)//艺术字形状
                    {
                        case "-2":
                            tResult2 = "未使用 或 设置过了其它，其样式就测不准了";
                            break;

                        #region  1

                        // Cases "0", "4" and "27" compare the operating system version string with
                        // "Win7" to choose between two labels.
                        case "0":
                            if (opsManagerName == "Win7")
                                tResult2 = "填充 - 淡紫，文本 2，轮廓 - 背景 2";
                            else
                                tResult2 = "填充 - 茶色，文本 2，轮廓 - 背景 2";
                            break;

                        case "1":
                            tResult2 = "填充 - 无，轮廓 - 强调文字颜色 2";
                            break;

                        case "2":
                            tResult2 = "填充 - 白色，投影";
                            break;

                        case "3":
                            tResult2 = "填充 - 白色，轮廓 - 强调文字颜色 1";
                            break;

                        case "4":
                            if (opsManagerName == "Win7")
                                tResult2 = "填充 - 橙色，强调文字颜色 3，轮廓 - 文本 2";
                            else
                                tResult2 = "填充 - 橄榄色，强调文字颜色 3，轮廓 - 文本 2";
                            break;

                        case "5":
                            tResult2 = "填充 - 蓝色，透明强调文字颜色 1，轮廓 - 强调文字颜色 1";
                            break;

                        case "6":
                            tResult2 = "填充 - 橙色，强调文字颜色 6，轮廓 - 强调文字颜色 6，发光 - 强调文字颜色 6";
                            break;

                        case "7":
                            tResult2 = "填充 - 蓝色，文本，内部阴影";
                            break;

                        case "8":
                            tResult2 = "填充 - 蓝色，强调文字颜色 1，内部阴影 - 强调文字颜色 1";
                            break;

                        case "9":
                            tResult2 = "填充 - 橄榄色，强调文字颜色 3，轮廓 - 强调文字颜色 3，内部阴影";
                            break;

                        case "10":
                            tResult2 = "填充 - 白色，渐变轮廓 - 强调文字颜色 1";
                            break;

                        case "11":
                            tResult2 = "填充 - 橙色，强调文字颜色 6，渐变轮廓 - 强调文字颜色 6";
                            break;

                        case "12":
                            tResult2 = "渐变填充 - 灰色，轮廓 - 灰色";
                            break;

                        case "13":
                            tResult2 = "渐变填充 - 蓝色，强调文字颜色 1";
                            break;

                        case "14":
                            tResult2 = "填充 - 红色，强调文字颜色 2，双轮廓 - 强调文字颜色 2";
                            break;

                        case "15":
                            tResult2 = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色，发光 - 强调文字颜色 2";
                            break;

                        case "16":
                            tResult2 = "渐变填充 - 橙色，强调文字颜色 6，内部阴影";
                            break;

                        case "17":
                            tResult2 = "渐变填充 - 黑色，轮廓 - 白色，外部阴影";
                            break;

                        case "18":
                            tResult2 = "渐变填充 - 蓝色，强调文字颜色 1，轮廓 - 白色";
                            break;

                        case "19":
                            tResult2 = "渐变填充 - 紫色，强调文字颜色 4，映像";
                            break;

                        case "20":
                            tResult2 = "填充 - 白色，暖色粗糙棱台";
                            break;

                        case "21":
                            tResult2 = "填充 - 白色，背景 1，金属棱台";
                            break;

                        case "22":
                            tResult2 = "填充 - 红色，强调文字颜色 2，暖色粗糙棱台";
                            break;

                        case "23":
                            tResult2 = "填充 - 橄榄色，强调文字颜色 3，粉状棱台";
                            break;

                        case "24":
                            tResult2 = "填充 - 蓝色，强调文字颜色 1，塑料棱台，映像";
                            break;

                        case "25":
                            tResult2 = "填充 - 水绿色，透明强调文字颜色 5，浅色棱台";
                            break;

                        case "26":
                            tResult2 = "填充 - 橙色，强调文字颜色 6，暖色粗糙棱台";
                            break;

                        case "27":
                            if (opsManagerName == "Win7")
                                tResult2 = "填充 - 褐色，强调文字颜色 2，粗糙棱台";
                            else
                                tResult2 = "填充 - 红色，强调文字颜色 2，粗糙棱台";
                            break;

                        case "28":
                            tResult2 = "填充 - 紫色，强调文字颜色 4，外部阴影 - 强调文字颜色 4，软边缘棱台";
                            break;

                        case "29":
                            tResult2 = "填充 - 蓝色，强调文字颜色 1，金属棱台，映像";
                            break;

                        #endregion
                    }
                    break;

                // Theme colour names matched with case as written; GetSolidFill passes the scheme
                // colour name lower-cased, for example "accent1". Short and long spellings such as
                // "bg1" and "background1" share one label.
                case "ThemeColorName1":
                    switch (tTestContent)
                    {
                        #region 23  

                        case "none":
                            tResult2 = "无";
                            break;

                        case "accent1":
                            tResult2 = "强调文字颜色 1";
                            break;

                        case "accent2":
                            tResult2 = "强调文字颜色 2";
                            break;

                        case "accent3":
                            tResult2 = "强调文字颜色 3";
                            break;

                        case "accent4":
                            tResult2 = "强调文字颜色 4";
                            break;

                        case "accent5":
                            tResult2 = "强调文字颜色 5";
                            break;

                        case "accent6":
                            tResult2 = "强调文字颜色 6";
                            break;

                        case "bg1":
                        case "background1":
                            tResult2 = "背景 1";
                            break;

                        case "bg2":
                        case "background2":
                            tResult2 = "背景 2";
                            break;

                        case "hyperlink":
                            tResult2 = "超链接颜色";
                            break;

                        case "followedHyperlink":
                            tResult2 = "已访问的超链接颜色";
                            break;

                        case "dk1":
                        case "dark1":
                            tResult2 = "深色主色 1";
                            break;

                        case "dk2":
                        case "dark2":
                            tResult2 = "深色主色 2";
                            break;

                        case "lt1":
                        case "light1":
                            tResult2 = "浅色主色 1";
                            break;

                        case "lt2":
                        case "light2":
                            tResult2 = "浅色主色 2";
                            break;

                        case "tx1":
                        case "text1":
                            tResult2 = "文字 1";
                            break;

                        case "tx2":
                        case "text2":
                            tResult2 = "文字 2";
                            break;

                        #endregion
                    }
                    break;

                case "SchemeColorName2":
                    #region 6
                    // Keys are the numeric scheme colour values made in GetSolidFill, and only "0"
                    // to "9" are mapped. Theme names other than the two listed fall to the default
                    // table. A presentation with no slide master, or a first master without a
                    // theme part, makes this line throw.
                    switch (presPart.SlideMasterParts.FirstOrDefault().ThemePart.Theme.Name.ToString())
                    {
                        case "Office 主题":
                            switch (tTestContent)
                            {
                                case "0":
                                    tResult2 = "白色";
                                    break;

                                case "1":
                                    tResult2 = "黑色";
                                    break;

                                case "2":
                                    tResult2 = "灰色-25%";
                                    break;

                                case "3":
                                    tResult2 = "蓝-灰";
                                    break;

                                case "4":
                                    tResult2 = "蓝色";
                                    break;

                                case "5":
                                    tResult2 = "橙色";
                                    break;

                                case "6":
                                    tResult2 = "灰色-50%";
                                    break;

                                case "7":
                                    tResult2 = "金色";
                                    break;

                                case "8":
                                    tResult2 = "蓝色";
                                    break;

                                case "9":
                                    tResult2 = "绿色";
                                    break;
                            }
                            break;

                        case "历史主题":
                            switch (tTestContent)
                            {
                                #region   10

                                case "0":
                                    tResult2 = "白色";
                                    break;

                                case "1":
                                    tResult2 = "黑色";
                                    break;

                                case "2":
                                    tResult2 = "灰色-50%";
                                    break;

                                case "3":
                                    tResult2 = "黑色";
                                    break;

                                case "4":
                                    tResult2 = "水绿色";
                                    break;

                                case "5":
                                    tResult2 = "靛蓝";
                                    break;

                                case "6":
                                    tResult2 = "白色";
                                    break;

                                case "7":
                                    tResult2 = "黑色";
                                    break;

                                case "8":
                                    tResult2 = "水绿色";
                                    break;

                                case "9":
                                    tResult2 = "靛蓝";
                                    break;

                                #endregion
                            }
                            break;

                        // For any other theme name, the value is reported as a column position,
                        // "0" giving the first column and "9" the tenth.
                        default:    //切换主题查询颜色                                   
                            switch (tTestContent)
                            {
                                #region  10

                                case "0":
                                    tResult2 = "第一列";
                                    break;

                                case "1":
                                    tResult2 = "第二列";
                                    break;

                                case "2":
                                    tResult2 = "第三列";
                                    break;

                                case "3":
                                    tResult2 = "第四列";
                                    break;

                                case "4":
                                    tResult2 = "第五列";
                                    break;

                                case "5":
                                    tResult2 = "第六列";
                                    break;

                                case "6":
                                    tResult2 = "第七列";
                                    break;

                                case "7":
                                    tResult2 = "第八列";
                                    break;

                                case "8":
                                    tResult2 = "第九列";
                                    break;

                                case "9":
                                    tResult2 = "第十列";
                                    break;


                                #endregion
                            }
                            break;
                    }
                    break;
                    #endregion
            }
            // Stays empty when no case matched.
            return tResult2;
            #endregion
        }

        /// <summary>
        /// GetIsEquals
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        private bool GetIsEquals(string str1,string str2)
        {
            // Upper-cases both sides, splits str2 on "|" dropping empty pieces, and returns true
            // at the first piece equal to str1. Example: str1 "ctrTitle" and str2 "title|ctrTitle"
            // give pieces "TITLE" and "CTRTITLE", so the result is true. A blank str2 has no
            // pieces and gives false, and an empty str1 never matches because empty pieces are
            // dropped.
            bool relt = false;
            str1 = str1.ToUpper();
            str2 = str2.ToUpper();
            var strarr = str2.Split(new string[]{"|"},StringSplitOptions.RemoveEmptyEntries);
            foreach(var s in strarr)
            {
                if(str1.Equals(s))
                {
                    relt = true;
                    break;
                }
            }
            return relt;
        }

        /// <summary>
        /// 获得PPT幻灯片内实心颜色值
        /// </summary>
        /// <param name="solidFill">solidFill对象</param>
        /// <param name="prePart">演示文稿对象</param>
        /// <returns>成功返回：颜色值 失败返回：false</returns>
        private string GetSolidFill(DocumentFormat.OpenXml.Drawing.SolidFill solidFill, DocumentFormat.OpenXml.Packaging.PresentationPart prePart)
        {
            // Returns "false" when solidFill is null or holds neither an RGB nor a scheme colour.
            // An RGB colour is returned as its hex string, for example "FF0000". A scheme colour
            // becomes a label from the "SchemeColorName2" table, a space, a label from the
            // "ThemeColorName1" table and, when a luminance adjustment is present, a comma and a
            // tint or shade percentage.
            string colorvalue = "false";
            string tColorText = "";
            string tColorTextHead = "";
            string tColorTextEnd = "";
            string tThemeColor = "";
            if (solidFill != null)
            {
                if (solidFill.RgbColorModelHex != null)
                {
                    colorvalue = solidFill.RgbColorModelHex.Val.ToString();
                }
                else if (solidFill.SchemeColor != null)
                {
                    // tColorText is the scheme colour name in lower case and tColorTextHead is the
                    // enum's numeric value as text; both are replaced by labels further down.
                    tColorText = solidFill.SchemeColor.Val.Value.ToString().ToLower();
                    tColorTextHead = (Convert.ToInt32(solidFill.SchemeColor.Val.Value)).ToString();

                    // lumOff is checked first, so when a colour has both lumOff and lumMod only
                    // the offset is reported. The value is in thousandths of a percent: 40000
                    // becomes 40 and the suffix "淡色 40%".
                    if (solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().FirstOrDefault() != null)
                    {
                        int offsets = solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceOffset>().First().Val.Value;
                        offsets = offsets / 1000;
                        tColorTextEnd = "淡色 " + offsets.ToString() + "%";
                    }
                    else if (solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceModulation>().FirstOrDefault() != null)
                    {
                        // lumMod is turned into the darkening amount: 75000 becomes 100 - 75 = 25
                        // and "深色 25%". Integer division drops fractions first, so 66500 gives 100
                        // - 66 = 34.
                        int offsets = solidFill.SchemeColor.Descendants<DocumentFormat.OpenXml.Drawing.LuminanceModulation>().First().Val.Value;
                        offsets = 100 - offsets / 1000;
                        tThemeColor = "深色 " + offsets.ToString() + "%";
                    }
                    tColorText = TestPPTContentChange_xml("ThemeColorName1", prePart, tColorText);
                    tColorTextHead = TestPPTContentChange_xml("SchemeColorName2", prePart, tColorTextHead);
                    // At most one of tThemeColor and tColorTextEnd is set, so the suffix is either
                    // empty or a comma followed by one percentage label. A value missing from a
                    // table leaves that label empty but keeps the space between them.
                    colorvalue = tColorTextHead + " " + tColorText + (string.IsNullOrWhiteSpace(tThemeColor + tColorTextEnd) ? "" : ","+tThemeColor + tColorTextEnd);
                }
            }
            return colorvalue;
        }

        /// <summary>
        /// 读取Master中文字样式填充颜色
        /// </summary>
        /// <param name="slideMaster"></param>
        /// <param name="level"></param>
        /// <param name="type"></param>
        /// <param name="fillType"></param>
        /// <returns></returns>
        private DocumentFormat.OpenXml.Drawing.SolidFill ReadMasterDefaultSolidFill(DocumentFormat.OpenXml.Presentation.SlideMaster slideMaster, string level, string type, int fillType) //0为脸 1为外框
        {
            // Looks up the master's default text style for a paragraph: it picks the title, body
            // or other style list by placeholder type, then the lvlNpPr element for the level, and
            // returns that element's first fill of the kind chosen by fillType. fillType 0 accepts
            // only fills whose parent is not ln, the text fill, and 1 accepts only fills inside
            // ln, the outline. Null comes back when no style, level or fill matches.
            DocumentFormat.OpenXml.Drawing.SolidFill solidFill = null;
            // Only the first text styles element under the master is used. If the master has none,
            // txts is null and the Count call below throws, which the callers' catch turns into
            // skipping the shape.
            DocumentFormat.OpenXml.Presentation.TextStyles txts = slideMaster.Descendants<DocumentFormat.OpenXml.Presentation.TextStyles>().FirstOrDefault();
            for (int i = 0; i < txts.Count(); i++)
            {
                // The level counts from 0 and lvl1 is the first level, so level n looks up
                // lvl(n+1); the "-1" used for paragraphs without a level looks up lvl1.
                string levels = (Math.Max(Convert.ToInt32(level), 0) + 1).ToString();
                // type arrives upper-cased from the callers. Any type containing "TITLE", such as
                // "CTRTITLE", uses the title style, any containing "BODY" uses the body style, and
                // all others, including an untyped placeholder's "", use the other style.
                string textstyle = type.Contains("TITLE") ? "TitleStyle" : type.Contains("BODY") ? "BodyStyle" : "OtherStyle";
                textstyle = textstyle.ToUpper();
                // Element names are compared upper-cased and by containment, so the child named
                // titleStyle matches "TITLESTYLE".
                if (txts.ElementAt(i).LocalName.ToUpper().Contains(textstyle))
                {
                    for (int j = 0; j < txts.ElementAt(i).Count(); j++)
                    {
                        // Example: level "2" gives levels "3", which matches the child named
                        // lvl3pPr.
                        if (txts.ElementAt(i).ElementAt(j).LocalName.Contains(string.Format("lvl{0}", levels)))
                        {
                            // The first fill of the requested kind in the matched level element,
                            // in document order, is returned.
                            foreach (DocumentFormat.OpenXml.Drawing.SolidFill sofill in txts.ElementAt(i).ElementAt(j).Descendants<DocumentFormat.OpenXml.Drawing.SolidFill>())
                            {
                                if (sofill != null)
                                {
                                    // Fills are tested in document order within the matched level
                                    // element, and the first one that passes ends the whole
                                    // search.
                                    if ((fillType == 0 && sofill.Parent.LocalName != "ln") || (fillType == 1 && sofill.Parent.LocalName == "ln"))
                                    {
                                        solidFill = sofill;
                                        return solidFill;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null here means no style, level or fill matched, which GetSolidFill reports as
            // "false".
            return solidFill;
        }

        #endregion


    }
}
