/*
 * Reads facts about a presentation opened through PowerPoint COM interop and turns them into a
 * single string answer. GetKsAnswer takes the presentation as an object, parses the inherited
 * property key into a slide-find enum, and runs the one matching branch, which fills a
 * KsAnswerOfString with answer text, a description or an error. The inherited SlideNum, TextFrame,
 * Find and Define1 values choose the slide, the shape (-1 stands for every shape), the text to
 * look for and a second text or option. Private helpers do the shared work: ParaFindText gathers
 * shape and table-cell text, ParaFindFontProp walks groups and tables to read one formatting
 * property of the first shape holding the text, and SlidesFindTextCharactor with IsExistsText
 * tests for text while ignoring spaces and case. Slides, shapes and table cells are addressed with
 * 1-based COM indexes, and many branches report a slide number beyond the slide count through
 * ErrInfo rather than by throwing.
 */
using System;
using System.Linq;
using System.Text;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// 建立在MSPPT命名空间上的在幻灯片上的查找分析参数
    /// </summary>
    public class PptParseParamOfSlideFindCom : AbstractPptParseParamOfSlideFind
    {
        /// <summary>
        /// 获取解析结果
        /// 幻灯片属性
        /// </summary>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            //幻灯片属性
            Ppt._Presentation objPres = obj as Ppt._Presentation;
            // The argument arrives typed as object, so the as-cast yields null both for a null
            // argument and for any other type. That case throws instead of returning an answer,
            // because every branch below reads the Slides collection.
            if (objPres == null)
            {
                throw new CommonUtils.IllegalMarkParamException("PptParseParamOfSlideFindOfCom", "不是要求的MSPowerPoint._Presentation类型！");
            }

            // NotSupport is the default so that any parse failure below leaves the key in the one
            // state that the next check turns into an error answer.
            QuestPropKey.PptSlideFindEnum pptEnu = QuestPropKey.PptSlideFindEnum.NotSupport;
            try
            {
                
                // Parsing ignores case, so a key written in any letter case maps to the same
                // member. A null key or a name that matches no member makes Enum.Parse throw, and
                // the catch maps that to NotSupport, so a bad key never escapes this method as an
                // exception.
                pptEnu = (QuestPropKey.PptSlideFindEnum)Enum.Parse(typeof(QuestPropKey.PptSlideFindEnum), this.OpvbKey.PropKey,true);
            }
            catch (Exception ex)
            {

                pptEnu = QuestPropKey.PptSlideFindEnum.NotSupport;
            }
            // One answer object collects the outcome of whichever branch runs. Branches either
            // return it early or fall through to the single return at the end, and any field a
            // branch does not set keeps the default of KsAnswerOfString.
            KsAnswerOfString ksAs = new KsAnswerOfString();
            // This test catches both a failed parse and a key that names NotSupport itself; in
            // either case only ErrInfo is set and no COM object is touched.
            if (pptEnu == QuestPropKey.PptSlideFindEnum.NotSupport)
            {
                ksAs.ErrInfo = "不支持的属性类型！";
                return ksAs;
            }
            // strMsg is the out channel of the helper methods. After ParaFindText or
            // ParaFindFontProp, a non-empty value means the slide number was beyond the slide
            // count, and each branch then copies it to ErrInfo instead of producing an answer.
            string strMsg = string.Empty;
            //查找幻灯片中的文字内容
            if (pptEnu == QuestPropKey.PptSlideFindEnum.HasTextContent)
            {
                // The text of the chosen shape is read, or of all shapes when TextFrame is -1. An
                // out-of-range shape number gives empty text with no message, so it ends as a
                // false answer rather than an error.
                string strContent = ParaFindText(objPres, this.SlideNum, this.TextFrame, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {
                    // On success the description carries the text that was read, so the decision
                    // below can be checked against what was actually seen on the slide.
                    ksAs.KsAnswerDescription = " 作答文本：" + strContent;
                    // With TextFrame -1 only shapes that hold text add to the joined text, so a
                    // slide whose shapes hold no text answers "false".
                    if (!string.IsNullOrEmpty(strContent))
                    {
                        ksAs.KsAnswerTxt = "true";
                    }
                    else
                    {
                        ksAs.KsAnswerTxt = "false";
                    }
                }
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.IsExistsText)
            {


                // The same text as in HasTextContent is read, but here the answer is whether it
                // contains Find according to StringCompareUtils; no description is written.
                string strContent = ParaFindText(objPres, this.SlideNum, this.TextFrame, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {

                    bool isExists = StringCompareUtils.IsContainsString(strContent, this.Find);
                    ksAs.KsAnswerTxt = isExists ? "true" : "false";
                }


            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.IsExistsTextInPpt)
            {
                // This key ignores SlideNum and TextFrame and walks every slide. The counter runs
                // from 1 so it doubles as the 1-based slide index that ParaFindText needs, and -1
                // asks for the text of all shapes. strMsg is not examined because the index never
                // exceeds the slide count.
                int slideCount = 0;
                foreach (Ppt.Slide item in objPres.Slides)
                {
                    slideCount++;
                    string strContent = ParaFindText(objPres, slideCount, -1, out strMsg);
                    bool isExists = StringCompareUtils.IsContainsString(strContent, this.Find);
                    // The first slide whose text contains Find ends the search with true; later
                    // slides are not read.
                    if (isExists)
                    {
                        ksAs.KsAnswerTxt = "true";
                        return ksAs;
                    }
                }
                // Reached only when no slide matched, including a presentation with no slides, and
                // then a not-found description accompanies the false answer.
                ksAs.KsAnswerTxt = "false";
                ksAs.KsAnswerDescription = "未查找到指定文字";
                return ksAs;
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.TextIsExist)
            {
                // This key reads no text at all: it only compares the slide's shape count with
                // TextFrame. For example, TextFrame 3 on a slide with 2 shapes answers False with
                // a description naming 2, while a slide with 3 or more shapes answers True.
                StringBuilder strContent = new StringBuilder();
                strMsg = string.Empty;
                if (objPres.Slides.Count < this.SlideNum)
                {
                    strMsg = "考生幻灯片个数小于指定的参数！";
                    ksAs.ErrInfo = strMsg;
                    return ksAs;
                }
                //通过编号选中指定的幻灯片
                Ppt.Slide objSld1 = objPres.Slides[this.SlideNum];

                if (objSld1.Shapes.Count < this.TextFrame)
                {
                    ksAs.KsAnswerDescription = "False 幻灯片中有" + objSld1.Shapes.Count + "个文本框";
                    ksAs.KsAnswerTxt = "False";
                }
                else
                {
                    // The answers here are the capitalised True and False, unlike the lower-case
                    // true and false of most other branches, so whatever compares them must match
                    // that case.
                    ksAs.KsAnswerDescription = "True";
                    ksAs.KsAnswerTxt = "True";
                }

            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.HasNotesPageText)
            {
                //判断一张幻灯片备注文本是否存在 after 2011-10-12
                StringBuilder strCnt = new StringBuilder();
                if (objPres.Slides.Count < this.SlideNum)
                {
                    ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAs;
                }
                // Every shape on the slide's notes page whose text frame reports text is
                // collected, except shapes whose AutoShapeType is msoShapeNotPrimitive.
                foreach (Ppt.Shape shp in objPres.Slides[this.SlideNum].NotesPage.Shapes)
                {
                    if (shp.TextFrame.HasText.Equals(Microsoft.Office.Core.MsoTriState.msoTrue) && shp.AutoShapeType != Microsoft.Office.Core.MsoAutoShapeType.msoShapeNotPrimitive)
                    {
                        strCnt.AppendLine(shp.TextFrame.TextRange.Text);
                    }

                }
                // The answer is true only if the collected text has a non-whitespace character, so
                // notes made of spaces or blank lines count as absent.
                ksAs.KsAnswerTxt = string.IsNullOrWhiteSpace(strCnt.ToString()) ? "false" : "true";
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.GetNotePageText)
            {
                //获取一张幻灯片备注文本 after 2011-10-12
                StringBuilder strCnt = new StringBuilder();
                if (objPres.Slides.Count < this.SlideNum)
                {
                    ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAs;
                }
                // Unlike HasNotesPageText there is no AutoShapeType filter here, so every
                // notes-page shape with text contributes one line.
                foreach (Ppt.Shape shp in objPres.Slides[this.SlideNum].NotesPage.Shapes)
                {
                    if (shp.TextFrame.HasText.Equals(Microsoft.Office.Core.MsoTriState.msoTrue))
                    {
                        strCnt.AppendLine(shp.TextFrame.TextRange.Text);
                    }
                }
                // The answer is the raw joined text, including the line break after each shape's
                // text; an empty notes page gives an empty string.
                ksAs.KsAnswerTxt = strCnt.ToString();

            }
            else if (pptEnu==QuestPropKey.PptSlideFindEnum.GetAllNotesPageTextByFind)
            {
                //遍历演示文稿，查找符合要求的幻灯片上的备注页
                int pptCount = objPres.Slides.Count;
                bool isExists =false;
                // Slides are tested in order from 1 with the same spaces-and-case-ignoring match
                // as SlidesFindTextCharactor. If no slide matches, nothing is set and the answer
                // leaves through the final return with its answer text untouched.
                for (int i = 1; i <= pptCount; i++)
                {
                     isExists = SlidesFindTextCharactor(objPres, i, this.Find, out strMsg);
                     // Only the first matching slide supplies its notes text; later slides that
                     // also contain Find are never read.
                     if (isExists)
                     {
                         StringBuilder strCnt = new StringBuilder();
                         foreach (Ppt.Shape shp in objPres.Slides[i].NotesPage.Shapes)
                         {
                             // Comparing with == here behaves the same as the Equals call used in
                             // the two notes branches above.
                             if (shp.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                             {
                                 strCnt.AppendLine(shp.TextFrame.TextRange.Text);
                             }
                         }
                         ksAs.KsAnswerTxt = strCnt.ToString();
                         return ksAs;
                     }
                }
                
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.HasDateContent)
            {
                // The text that was read goes through IsFormatDate, which needs the year, month
                // and day markers in order with integers between them.
                string strContent = ParaFindText(objPres, this.SlideNum, this.TextFrame, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {
                    // As in HasTextContent, the description echoes the text that was read so the
                    // date decision can be traced.
                    ksAs.KsAnswerDescription = " 作答文本：" + strContent;
                    if (IsFormatDate(strContent))
                    {
                        ksAs.KsAnswerTxt = "true";
                    }
                    else
                    {
                        ksAs.KsAnswerTxt = "false";
                    }
                }
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.TextHyperlinkSubAddress)
            {
                #region 幻灯片中改变文字颜色及加上超链接获取超链接信息

                // Both counts are checked before any indexing. A TextFrame of -1 always passes the
                // shape check, because no count is below -1, and that is what lets the all-shapes
                // path below run.
                if (objPres.Slides.Count < this.SlideNum)
                {
                    ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAs;
                }
                if (objPres.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                {
                    ksAs.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                    return ksAs;
                }

                // Define1 chooses which action setting is read: the value 2 selects the mouse-over
                // action, and any other value, including null or empty, keeps the click action.
                Ppt.PpMouseActivation altAc = Ppt.PpMouseActivation.ppMouseClick;
                //鼠标悬停
                if (this.Define1 == "2")
                {
                    altAc = Ppt.PpMouseActivation.ppMouseOver;
                }
                //遍历shape
                if (this.TextFrame == -1)
                {
                    string linkSubAddress = string.Empty;
                    foreach (Ppt.Shape shp in objPres.Slides[SlideNum].Shapes)
                    {
                        //根据用户确定的Find查找文本
                        if (string.IsNullOrEmpty(this.Find))
                        {
                            //自选图形等
                            if (!string.IsNullOrEmpty(shp.ActionSettings[altAc].Hyperlink.SubAddress))
                            {
                                linkSubAddress += shp.ActionSettings[altAc].Hyperlink.SubAddress + "||";
                            }
                            else if (!string.IsNullOrEmpty(shp.ActionSettings[altAc].Hyperlink.Address))
                            {
                                linkSubAddress += shp.ActionSettings[altAc].Hyperlink.Address + "||";
                            }
                        }
                        else
                        {
                            Ppt.TextRange foundText = null;
                            // Any exception from reading this shape's text, such as from a shape
                            // whose text frame cannot be read, is swallowed and leaves foundText
                            // null, so the loop moves on to the next shape.
                            try
                            {
                                foundText = shp.TextFrame.TextRange.Find(this.Find);
                            }
                            catch { }
                            // TextRange.Find gives null when the text is absent, so this test is
                            // what moves the search on to the next shape.
                            if (foundText != null)
                            {
                                // The sub-address is taken when it is not empty, and the address
                                // otherwise.
                                if (!string.IsNullOrEmpty(foundText.ActionSettings[altAc].Hyperlink.SubAddress))
                                {
                                    linkSubAddress = foundText.ActionSettings[altAc].Hyperlink.SubAddress;
                                }
                                else
                                {
                                    linkSubAddress = foundText.ActionSettings[altAc].Hyperlink.Address;
                                }
                                ksAs.KsAnswerTxt = linkSubAddress;
                                return ksAs;
                            }
                        }
                    }
                    // With an empty Find the collected list is reported. For example, two shapes
                    // with sub-addresses A and B build A||B||, and Trim strips the outer pipes to
                    // answer A||B.
                    if (string.IsNullOrEmpty(this.Find))
                    {
                        if (string.IsNullOrEmpty(linkSubAddress))
                        {
                            ksAs.KsAnswerDescription="根据指定参数未查找到要求的超链接。";
                        }
                        else
                        {
                            ksAs.KsAnswerTxt = linkSubAddress.Trim('|');
                            return ksAs;
                            
                        }
                    }
                    // Reached when Find was given but no shape's text contained it, or when the
                    // list was empty; in the latter case this description replaces the one set
                    // just above.
                    ksAs.KsAnswerDescription = "根据指定参数未查找到要求的文字超链接。";
                }
                else
                {
                    // A specific shape is indexed directly and searched for Find. There is no try
                    // block here, so any COM error from reading this shape's text reaches the
                    // caller.
                    Ppt.Shape objSha1 = objPres.Slides[this.SlideNum].Shapes[this.TextFrame];
                    Ppt.TextRange linkText = objSha1.TextFrame.TextRange.Find(this.Find);
                    if (linkText != null)
                    {
                        string linkSubAddress = string.Empty;
                        // The same order as the all-shapes path applies: the sub-address when it
                        // is non-empty, otherwise the address, which may itself be empty.
                        if (!string.IsNullOrEmpty(linkText.ActionSettings[altAc].Hyperlink.SubAddress))
                        {
                            linkSubAddress = linkText.ActionSettings[altAc].Hyperlink.SubAddress;
                        }
                        else
                        {
                            linkSubAddress = linkText.ActionSettings[altAc].Hyperlink.Address;
                        }
                        ksAs.KsAnswerTxt = linkSubAddress;
                    }
                    else
                    {
                        ksAs.KsAnswerDescription = "根据指定参数未查找到要求的文字超链接。";
                    }
                }
                #endregion
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.HasSlideAutoShapeHyperlinkContent)
            {
                #region after 2011-07-16
                // The slide's Hyperlinks count only gates the search; the answer itself comes from
                // the click action of the slide's shapes.
                int sldCnt = objPres.Slides.Count;
                if (sldCnt < this.SlideNum)
                {
                    ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAs;
                }

                Ppt.Slide oneSlide = objPres.Slides[this.SlideNum];
                //判断幻灯片是否有超链接
                int hlkCnt = oneSlide.Hyperlinks.Count;
                string hlkAds=string.Empty;
                if (hlkCnt > 0)
                {
                    foreach (Ppt.Shape shp in oneSlide.Shapes)
                    {
                        // Here the address is preferred over the sub-address, the opposite order
                        // to the text-hyperlink branch, and the first shape carrying either ends
                        // the loop. Mouse-over actions are not read.
                        Ppt.Hyperlink hlk=shp.ActionSettings[Ppt.PpMouseActivation.ppMouseClick].Hyperlink;
                        if (!string.IsNullOrEmpty(hlk.Address))
                        {
                            hlkAds=hlk.Address;
                            break;
                        }
                        else if (!string.IsNullOrEmpty(hlk.SubAddress))
                        {
                            hlkAds=hlk.SubAddress;
                            break;
                        }
                    }
                    // When no shape's click action carries an address or a sub-address, the answer
                    // is an empty string with no error, even though the slide has hyperlinks.
                    ksAs.KsAnswerTxt =hlkAds;
                }
                else
                {
                    // A slide with no hyperlinks at all is reported as an error rather than as an
                    // empty answer.
                    ksAs.ErrInfo = "考生未设置超链接！";
                }

                #endregion
            }
            //在指定的幻灯片中查找是否存在指定的文本字符串
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidesFindTextCharactor)
            {
                // The bool is written through ToString, so the answer is True or False with a
                // capital letter. The helper's message, including its out-of-range message,
                // becomes the description rather than ErrInfo.
                bool isExists = SlidesFindTextCharactor(objPres, this.SlideNum, this.Find, out strMsg);
                ksAs.KsAnswerTxt = isExists.ToString();
                ksAs.KsAnswerDescription = strMsg;
            }
            //查找指定字符串在那些幻灯片中存在
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.GetSlideNumOfTextCharactor)
            {
                // The answer is the number of slides whose shapes or table cells contain Find, not
                // their positions. For example, Find present on slides 1 and 3 of four answers 2.
                // Each call overwrites strMsg, which is not read afterwards.
                int pptCount = objPres.Slides.Count;
                bool isExists = false;
                int cnt = 0;
                for (int i = 1; i <= pptCount; i++)
                {
                    isExists = SlidesFindTextCharactor(objPres, i, this.Find, out strMsg);
                    if (isExists)
                    {
                        cnt++;
                    }
                }
                ksAs.KsAnswerTxt = cnt.ToString();


            }
            //在指定的幻灯片中查找是否存在指定的文本字符串，并带有项目编号
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidesFindTextCharactorWithBullet)
            {
                // As with SlidesFindTextCharactor, the bool becomes True or False, and the
                // helper's message, including the out-of-range one, goes to the description rather
                // than ErrInfo.
                bool isExists = SlidesFindTextCharactorWithBullet(objPres, this.SlideNum, this.Find, out strMsg);
                ksAs.KsAnswerTxt = isExists.ToString();
                ksAs.KsAnswerDescription = strMsg;
            }
            //查找指定文本的字体大小
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontSize || pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontSize)
            {
                // Whole and partial font size share this branch; the enum passed on tells the
                // helper whether to read the size of the whole shape text or only of the range
                // where Find occurs.
                string strContent = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnu, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {
                    ksAs.KsAnswerTxt = strContent;
                    // An empty result with no message means no shape or cell contained Find; the
                    // empty answer text is kept and a not-found error is added.
                    if (string.IsNullOrEmpty(strContent))
                    {
                        ksAs.ErrInfo = "未找到指定文字";
                    }
                    else
                    {
                        ksAs.KsAnswerDescription = "字体大小";
                    }
                }
            }
            //查找指定文本的字体名称
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontName || pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontName
                || pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontName_FarEast || pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontName_FarEast
                || pptEnu == QuestPropKey.PptSlideFindEnum.FontOrientation || pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontBold || pptEnu == QuestPropKey.PptSlideFindEnum.Spacing)
            {
                // These seven keys share one handling: the helper's string is the answer as is,
                // and an empty string means the text was not found, with no error set.
                string strContent = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnu, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {
                    ksAs.KsAnswerTxt = strContent;
                }
            }
            //查找指定文本的字体颜色
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontColor || pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontColor)
            {
                // The colour comes back as the decimal form of the font colour's RGB integer.
                string strContent = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnu, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {
                    ksAs.KsAnswerTxt = strContent;
                    ksAs.KsAnswerDescription = "字体颜色";
                }
            }
            //查找指定文本的字体是否加粗
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontBold)
            {
                // The helper compares Bold with msoTrue, so a range whose bold state is mixed
                // answers false.
                string strContent = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnu, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {
                    ksAs.KsAnswerTxt = strContent;
                    ksAs.KsAnswerDescription = "字体加粗";
                }
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.FontRed || pptEnu == QuestPropKey.PptSlideFindEnum.FontGreen || pptEnu == QuestPropKey.PptSlideFindEnum.FontBlue)
            {
                #region
                // The whole colour-channel branch runs in a try block, so any failure, such as an
                // empty Find making Substring throw or a character that Find cannot locate, is
                // stored as the full exception text in ErrInfo.
                try
                {
                    if (objPres.Slides.Count < this.SlideNum)
                    {
                        ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return ksAs;
                    }
                    // Because TextFrame is used directly as a shape index below, this check only
                    // bounds it from above.
                    if (objPres.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                    {
                        ksAs.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                        return ksAs;
                    }
                    Ppt.Slide slide = objPres.Slides[this.SlideNum];
                    Ppt.Shape shp = slide.Shapes[this.TextFrame];
                    int isMixed = 0; //是否是混合色
                    // The reference colour is that of the first occurrence in the shape of Find's
                    // first character, searched from the start without case or whole-word
                    // matching.
                    int frsRGB = shp.TextFrame.TextRange.Find(this.Find.Substring(0, 1), 0, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse).Font.Color.RGB;
                    // Each later character of Find is located the same way, by its own first
                    // occurrence anywhere in the shape, so the colours compared are those of those
                    // occurrences, not of one contiguous match; the first differing colour marks
                    // the text as mixed.
                    for (int i = 1; i < this.Find.Length; i++)
                    {
                        string char1 = this.Find.Substring(i, 1);
                        if (shp.TextFrame.TextRange.Find(char1, 0, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse).Font.Color.RGB != frsRGB)
                        {
                            isMixed = 1;
                            break;
                        }
                    }
                    // The RGB integer holds red in the low byte, green in the next and blue in the
                    // third. For example, 33023 is 255 + 128·256, so red is 33023 % 256 = 255,
                    // green 33023 / 256 % 256 = 128 and blue 33023 / 65536 % 256 = 0. Mixed text
                    // answers the fixed string in place of a number.
                    if (pptEnu == QuestPropKey.PptSlideFindEnum.FontRed)
                    {
                        ksAs.KsAnswerTxt = isMixed == 0 ? (frsRGB % 256).ToString() : "混合色";
                        ksAs.KsAnswerDescription = "前景色红色";
                    }
                    else if (pptEnu == QuestPropKey.PptSlideFindEnum.FontGreen)
                    {
                        ksAs.KsAnswerTxt = isMixed == 0 ? (frsRGB / 256 % 256).ToString() : "混合色";
                        ksAs.KsAnswerDescription = "前景色绿色";
                    }
                    else if (pptEnu == QuestPropKey.PptSlideFindEnum.FontBlue)
                    {
                        ksAs.KsAnswerTxt = isMixed == 0 ? (frsRGB / 65536 % 256).ToString() : "混合色";
                        ksAs.KsAnswerDescription = "前景色蓝色";
                    }
                    // Returning here keeps a successful channel answer from reaching any later
                    // code.
                    return ksAs;

                }
                catch (Exception ex)
                {
                    ksAs.ErrInfo = ex.ToString();
                }

                #endregion
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideParaAlignment)
            {
                // The helper searches for the lower-cased Find and returns the name of the
                // alignment enum value of the found range's paragraph format.
                string strContent = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnu, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {
                    ksAs.KsAnswerTxt = strContent;
                    ksAs.KsAnswerDescription = "对齐";
                }
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideParaIndentLevel)
            {
                // The indent level is read from the paragraphs around the found range and returned
                // as its number in text.
                string strContent = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, pptEnu, out strMsg);

                //错误信息
                if (!string.IsNullOrEmpty(strMsg))
                {
                    ksAs.ErrInfo = strMsg;
                }
                else
                {
                    ksAs.KsAnswerTxt = strContent;
                    ksAs.KsAnswerDescription = "缩进级别";
                }
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePicNums)
            {
                // Pictures are summed over every shape on the slide, with groups and picture
                // placeholders counted through GetPictureNumsOfShape; a slide without pictures
                // answers 0.
                int picCntSum = 0;
                int shpCount = objPres.Slides[this.SlideNum].Shapes.Count;
                for (int i = 1; i <= shpCount; i++)
                {
                    picCntSum +=GetPictureNumsOfShape(objPres.Slides[this.SlideNum].Shapes[i]);
                }

                ksAs.KsAnswerTxt = picCntSum.ToString();
            }
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.MediaTypeSoundAutoHideWhileNotPlayingNums)
            {
                // Only media shapes of sound type are counted; of those, the ones set to hide
                // while not playing give the answer, and the description shows both counts. For
                // example, three sound shapes with one set to hide answer 1, with 3 and 1 in the
                // description.
                int mediaCnt = 0;
                int hidWhileNotPlayNums = 0;
                Ppt.Slide slide = objPres.Slides[this.SlideNum];
                for (int i = 1; i <= slide.Shapes.Count; i++)
                {
                    if (slide.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoMedia)
                    {
                        if (slide.Shapes[i].MediaType == Ppt.PpMediaType.ppMediaTypeSound)
                        {
                            mediaCnt++;
                            //放映时隐藏的对象个数
                            if (slide.Shapes[i].AnimationSettings.PlaySettings.HideWhileNotPlaying == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                hidWhileNotPlayNums++;
                            }

                        }
                    }

                }
                ksAs.KsAnswerDescription = " 音频个数:'" + mediaCnt.ToString() + "' 对应的放映时隐藏设置数：'" + hidWhileNotPlayNums.ToString() + "'";
                ksAs.KsAnswerTxt = hidWhileNotPlayNums.ToString();
            }
            //获取媒体播放设置
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.LoopUntilStopped || pptEnu == QuestPropKey.PptSlideFindEnum.PlayOnEntry
                                  || pptEnu == QuestPropKey.PptSlideFindEnum.IsExistMedia || pptEnu == QuestPropKey.PptSlideFindEnum.MediaLength
                                  || pptEnu == QuestPropKey.PptSlideFindEnum.MediaEndPoint)
            {
                // Only the first media shape on the slide, of any media type, is examined, and the
                // branch returns right after reading it.
                Ppt.Slide slide = objPres.Slides[this.SlideNum];
                for (int i = 1; i <= slide.Shapes.Count; i++)
                {
                    if (slide.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoMedia)
                    {
                        if (pptEnu == QuestPropKey.PptSlideFindEnum.LoopUntilStopped)
                        {
                            //是否循环播放
                            ksAs.KsAnswerTxt = slide.Shapes[i].AnimationSettings.PlaySettings.LoopUntilStopped == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";

                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.PlayOnEntry)
                        {
                            //是否跨幻灯片播放
                            ksAs.KsAnswerTxt = slide.Shapes[i].AnimationSettings.PlaySettings.PlayOnEntry == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.IsExistMedia)
                        {
                            // For this key the presence of any media shape is the whole answer.
                            ksAs.KsAnswerTxt = "true";
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.MediaLength)
                        {
                            // Length and EndPoint are written as plain numbers taken from the
                            // shape's media format.
                            ksAs.KsAnswerTxt = slide.Shapes[i].MediaFormat.Length.ToString();
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.MediaEndPoint)
                        {
                            ksAs.KsAnswerTxt = slide.Shapes[i].MediaFormat.EndPoint.ToString();
                        }

                        return ksAs;
                    }
                }
                // A slide with no media shape answers false for every key in this group, including
                // the length and end-point keys.
                ksAs.KsAnswerTxt = "false";
                return ksAs;
            }
            //获取音频播放设置【停止音乐播放】
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.StopAfterSlides)
            {
                // The first sound shape supplies the number of slides after which its playback
                // stops. Without a sound shape the answer text is never set and the branch falls
                // through to the final return.
                Ppt.Slide slide = objPres.Slides[this.SlideNum];
                for (int i = 1; i <= slide.Shapes.Count; i++)
                {
                    if (slide.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoMedia)
                    {
                        if (slide.Shapes[i].MediaType == Ppt.PpMediaType.ppMediaTypeSound)
                        {
                            //停止音乐播放的幻灯片数量
                            ksAs.KsAnswerTxt = slide.Shapes[i].AnimationSettings.PlaySettings.StopAfterSlides.ToString();
                            break;
                        }
                    }
                }
            }
            //文本框填充类型;"Fill.Type" //After 2011-10-18
            //文本框填充透明度 //after 2011-10-18
            else if (pptEnu == QuestPropKey.PptSlideFindEnum.TextFrameFillType
                     || pptEnu == QuestPropKey.PptSlideFindEnum.TextFrameFillTransparency
                     || pptEnu == QuestPropKey.PptSlideFindEnum.TextFrameBackground)
            {
                if (objPres.Slides.Count < this.SlideNum)
                {
                    ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAs;
                }
                // TextFrame is used directly as the shape index below, with no -1 meaning in this
                // branch.
                if (objPres.Slides[this.SlideNum].Shapes.Count < this.TextFrame)
                {
                    ksAs.ErrInfo = "考生指定幻灯片中图形个数小于指定的参数！";
                    return ksAs;
                }
                Ppt.Slide slide = objPres.Slides[this.SlideNum];
                Ppt.Shape shp = slide.Shapes[this.TextFrame];
                if (pptEnu == QuestPropKey.PptSlideFindEnum.TextFrameFillType)
                {
                    // Fill.Type is written as the name of its enum value, and Fill.Transparency as
                    // its number, where 0 is fully opaque.
                    ksAs.KsAnswerTxt = shp.Fill.Type.ToString();

                }
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.TextFrameFillTransparency)
                {
                    ksAs.KsAnswerTxt = shp.Fill.Transparency.ToString();
                }
            }
            //对比幻灯片中文本属性是否一致
            else
            {
                // The remaining keys are handled in this final else; a key matched by none of the
                // inner tests falls through with no field set.
                if (pptEnu == QuestPropKey.PptSlideFindEnum.IsEqualPropValue_Font)
                {
                    #region IsEqualFont
                    //查找幻灯片中的第一个字体信息作为对比对象
                    string strFont1 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, QuestPropKey.PptSlideFindEnum.SlidePartFontName, out strMsg);
                    //错误信息
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        ksAs.ErrInfo = strMsg;
                        return ksAs;
                    }

                    string strFont2 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Define1, QuestPropKey.PptSlideFindEnum.SlidePartFontName, out strMsg);

                    //错误信息
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        ksAs.ErrInfo = strMsg;
                        return ksAs;
                    }
                    // The comparison is exact, case-sensitive string equality. When neither text
                    // is found both names are empty and compare equal, so the answer is true.
                    if (strFont1.Equals(strFont2))
                    {
                        ksAs.KsAnswerTxt = "true";
                    }
                    else
                    {
                        ksAs.KsAnswerTxt = "false";
                    }
                    // The description shows both texts with their font names, which makes a false
                    // answer traceable to the two values compared.
                    ksAs.KsAnswerDescription = "‘" + this.Find + "’字体名为：" + strFont1 + ";‘" + this.Define1 + "’字体名为：" + strFont2;
                    #endregion
                }
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.IsEqualPropValue_FontSize)
                {
                    #region IsEqualFontSize
                    //查找幻灯片中的第一个字体信息作为对比对象
                    string strFont1 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, QuestPropKey.
                    PptSlideFindEnum.SlidePartFontSize, out strMsg);
                    //错误信息
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        ksAs.ErrInfo = strMsg;
                    }
                    else
                    {
                        ksAs.KsAnswerTxt = strFont1;
                        if (string.IsNullOrEmpty(strFont1))
                        {
                            ksAs.ErrInfo = "未找到指定文字‘" + this.Find + "’";
                        }
                    }

                    string strFont2 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Define1, QuestPropKey.PptSlideFindEnum.SlidePartFontSize, out strMsg);

                    //错误信息
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        ksAs.ErrInfo = strMsg;
                    }
                    else
                    {
                        // The answer text written inside these blocks is always replaced by true
                        // or false just below, so only ErrInfo and the description carry the
                        // lookup details.
                        ksAs.KsAnswerTxt = strFont2;
                        if (string.IsNullOrEmpty(strFont2))
                        {
                            ksAs.ErrInfo = "未找到指定文字‘" + this.Define1 + "’";
                        }
                    }

                    // Sizes are compared as their strings, so 24 equals 24. A missing text gives
                    // an empty string, which equals only another empty string.
                    if (strFont1.Equals(strFont2))
                    {
                        ksAs.KsAnswerTxt = "true";
                    }
                    else
                    {
                        ksAs.KsAnswerTxt = "false";
                    }
                    ksAs.KsAnswerDescription = "‘" + this.Find + "’字体大小为：" + strFont1 + ";‘" + this.Define1 + "’字体大小为：" + strFont2;
                    return ksAs;
                    #endregion
                }
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.IsEqualPropValue_FontColor)
                {
                    #region IsEqualFontColor
                    //查找幻灯片中的第一个字体信息作为对比对象
                    string strFont1 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Find, QuestPropKey.PptSlideFindEnum.SlidePartFontColor, out strMsg);
                    //错误信息
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        ksAs.ErrInfo = strMsg;
                        return ksAs;
                    }

                    string strFont2 = ParaFindFontProp(objPres, this.SlideNum, this.TextFrame, this.Define1, QuestPropKey.PptSlideFindEnum.SlidePartFontColor, out strMsg);

                    //错误信息
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        ksAs.ErrInfo = strMsg;
                        return ksAs;
                    }
                    if (strFont1.Equals(strFont2))
                    {
                        ksAs.KsAnswerTxt = "true";
                    }
                    else
                    {
                        ksAs.KsAnswerTxt = "false";
                    }
                    ksAs.KsAnswerDescription = "‘" + this.Find + "’字体颜色为：" + strFont1 + ";‘" + this.Define1 + "’字体颜色名为：" + strFont2;
                    #endregion
                }
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.ParagraphFormatBulletStyle)
                {
                    //amount after 2011-10-10
                    if (objPres.Slides.Count < this.SlideNum)
                    {
                        ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return ksAs;
                    }
                    string findStr = this.Find;
                    Ppt.Slide sld = objPres.Slides[this.SlideNum];

                    //遍历形状，查找指定文字是否存在
                    for (int i = 1; i <= sld.Shapes.Count; i++)
                    {
                        string txt = string.Empty;
                        if (sld.Shapes[i].HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            if (sld.Shapes[i].TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                //查找文字是否存在
                                Ppt.TextRange txtRg = sld.Shapes[i].TextFrame.TextRange.Find(Find);
                                if (txtRg != null)
                                {
                                    //如果存在
                                    if (txtRg.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        // The first match with a visible bullet answers the name
                                        // of the bullet style's enum value. If none qualifies the
                                        // answer text stays unset.
                                        ksAs.KsAnswerTxt = txtRg.ParagraphFormat.Bullet.Style.ToString();
                                        return ksAs;
                                    }
                                }
                            }
                        }
                        if (sld.Shapes[i].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            int rows = sld.Shapes[i].Table.Rows.Count;
                            int cols = sld.Shapes[i].Table.Columns.Count;
                            for (int rw = 1; rw <= rows; rw++)
                            {
                                for (int cls = 1; cls <= cols; cls++)
                                {
                                    // Each cell's shape must have a text frame that holds text
                                    // before Find is called on it.
                                    if (sld.Shapes[i].Table.Cell(rw, cls).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        if (sld.Shapes[i].Table.Cell(rw, cls).Shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            Ppt.TextRange txtRg = sld.Shapes[i].Table.Cell(rw, cls).Shape.TextFrame.TextRange.Find(Find);
                                            // The null test comes first in the && so that Bullet
                                            // is read only on a found range.
                                            if (txtRg != null && txtRg.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                ksAs.KsAnswerTxt = txtRg.ParagraphFormat.Bullet.Style.ToString();
                                                return ksAs;
                                            }
                                        }
                                    }


                                }
                            }
                        }

                    }
                }
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.ParagraphFormatBulletType)
                {
                    //amount after 2011-10-10
                    if (objPres.Slides.Count < this.SlideNum)
                    {
                        ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return ksAs;
                    }
                    string findStr = this.Find;
                    Ppt.Slide sld = objPres.Slides[this.SlideNum];

                    //遍历形状，查找指定文字是否存在
                    for (int i = 1; i <= sld.Shapes.Count; i++)
                    {
                        string txt = string.Empty;
                        if (sld.Shapes[i].HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            if (sld.Shapes[i].TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                //查找文字是否存在
                                Ppt.TextRange txtRg = sld.Shapes[i].TextFrame.TextRange.Find(Find);
                                if (txtRg != null)
                                {
                                    //如果存在
                                    if (txtRg.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        // The first found range with a visible bullet ends the
                                        // scan; table cells of this shape are then never read.
                                        ksAs.KsAnswerTxt = txtRg.ParagraphFormat.Bullet.Type.ToString();
                                        return ksAs;
                                    }
                                }
                            }
                        }
                        if (sld.Shapes[i].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            int rows = sld.Shapes[i].Table.Rows.Count;
                            int cols = sld.Shapes[i].Table.Columns.Count;
                            for (int rw = 1; rw <= rows; rw++)
                            {
                                for (int cls = 1; cls <= cols; cls++)
                                {
                                    if (sld.Shapes[i].Table.Cell(rw, cls).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        if (sld.Shapes[i].Table.Cell(rw, cls).Shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                        {
                                            Ppt.TextRange txtRg = sld.Shapes[i].Table.Cell(rw, cls).Shape.TextFrame.TextRange.Find(Find);
                                            if (txtRg != null && txtRg.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                            {
                                                ksAs.KsAnswerTxt = txtRg.ParagraphFormat.Bullet.Type.ToString();
                                                return ksAs;
                                            }
                                        }
                                    }


                                }
                            }
                        }

                    }
                }

                //【实际动画】03	查看幻灯片的显示/隐藏属性
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideIsHidden
                          || pptEnu == QuestPropKey.PptSlideFindEnum.ThemeColorSchemeRGB_FollowHyperLink)
                {
                    //after 2011-10-19
                    int slideCnt = objPres.Slides.Count;
                    // Both keys read one slide, so they share the slide-count check.
                    if (slideCnt < this.SlideNum)
                    {
                        ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return ksAs;
                    }
                    Ppt.Slide slde = objPres.Slides[this.SlideNum];
                    if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideIsHidden)
                    {
                        // Hidden comes from the slide's transition settings and is reported as
                        // true or false.
                        ksAs.KsAnswerTxt = slde.SlideShowTransition.Hidden == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                    }
                    else if (pptEnu == QuestPropKey.PptSlideFindEnum.ThemeColorSchemeRGB_FollowHyperLink)
                    {
                        // The answer is the decimal RGB of the followed-hyperlink colour in this
                        // slide's theme colour scheme.
                        ksAs.KsAnswerTxt = slde.ThemeColorScheme.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB.ToString();
                    }
                    return ksAs;
                }
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.HasSlideAutoShapeName)
                {
                    //after 2011-10-20

                    int slideCnt = objPres.Slides.Count;
                    if (slideCnt < this.SlideNum)
                    {
                        ksAs.ErrInfo = "考生幻灯片个数小于指定的参数！";
                        return ksAs;
                    }
                    // False is written first so that a slide with no matching shape still answers
                    // false.
                    Ppt.Slide slde = objPres.Slides[this.SlideNum];
                    //temp is false
                    ksAs.KsAnswerTxt = "false";
                    //遍历形状，分析自选图形的出现语句中至少出现一次Find所传入的值
                    foreach (Ppt.Shape shp in slde.Shapes)
                    {
                        // Names are upper-cased on both sides, making the match case-insensitive,
                        // and Find may be any part of the name. An empty Find matches the first
                        // shape, since every string contains the empty string.
                        if (shp.Name.ToUpper().Contains(this.Find.ToUpper()))
                        {
                            ksAs.KsAnswerTxt = "true";
                            break;
                        }
                    }

                }
                //After 2011-10-24 b
                //取出指定幻灯片或所有幻灯片的备注（Comment,此处非备注文本）
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.GetSlideComments)
                {
                    StringBuilder strCmts = new StringBuilder();
                    // A SlideNum of -1 joins the comments of every slide, each slide's block
                    // followed by a line break, so slides without comments add blank lines.
                    if (this.SlideNum == -1)
                    {
                        foreach (Ppt.Slide sld in objPres.Slides)
                        {
                            strCmts.AppendLine(GetSlideComments(sld));
                        }
                        ksAs.KsAnswerTxt = strCmts.ToString();
                    }
                    else
                    {
                        // Any other number is checked only against the slide count before that
                        // single slide is read.
                        if (objPres.Slides.Count<this.SlideNum)
                        {
                            ksAs.ErrInfo = "未找到指定的幻灯片";
                        }
                        else
                        {
                            ksAs.KsAnswerTxt = GetSlideComments(objPres.Slides[this.SlideNum]);
                        }
                        
                    }
                }
                else if (pptEnu == QuestPropKey.PptSlideFindEnum.FooterText)
                {
                    StringBuilder strCmts = new StringBuilder();
                    if (objPres.Slides.Count<this.SlideNum)
                    {
                        ksAs.ErrInfo = "未找到指定的幻灯片";
                    }
                    else
                    {
                        // The answer starts empty so that a hidden footer yields an empty string
                        // rather than an unset answer.
                        ksAs.KsAnswerTxt = "";
                        if (objPres.Slides[this.SlideNum].HeadersFooters.Footer.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            ksAs.KsAnswerTxt = objPres.Slides[this.SlideNum].HeadersFooters.Footer.Text;
                        }
                        // The layout name is appended after any footer text when Find equals the
                        // fixed string in the condition and the slide uses the title layout. For
                        // example, a visible footer Page on such a slide answers
                        // PageppLayoutTitle.
                        if (this.Find == "标题幻灯片" && objPres.Slides[this.SlideNum].Layout == Ppt.PpSlideLayout.ppLayoutTitle)
                        {
                            ksAs.KsAnswerTxt += "ppLayoutTitle";
                        }
                    }

                }
                //After 2011-10-24e
            }
            // Branches that did not return early all end here with whatever fields they set.
            return ksAs;
        }

        /// <summary>
        /// 获取幻灯片备注
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        private string GetSlideComments(Ppt.Slide slide)
        {
            // Each comment's text becomes one line, in the order of the slide's Comments
            // collection; a slide without comments gives an empty string.
            StringBuilder strCmts = new StringBuilder();
            foreach (Ppt.Comment cmt in slide.Comments)
            {
                strCmts.AppendLine(cmt.Text);
            }
            return strCmts.ToString();
        }

        /// <summary>
        /// 查找包含文本
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="SlideNum"></param>
        /// <returns></returns>
        private string ParaFindText(Ppt._Presentation objPres, int SlideNum, int TextFrame, out string msg)
        {
            // The out message is set only for a slide number beyond the slide count; every other
            // outcome leaves it empty, which callers take as success.
            StringBuilder strCnt = new StringBuilder();
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }
            Ppt.Slide slide = objPres.Slides[SlideNum];
            // A TextFrame of -1 means every shape on the slide. Each shape that holds text adds
            // its text followed by a line break, so the result is empty when no shape holds text.
            if (TextFrame == -1)
            {
                foreach (Ppt.Shape shape in slide.Shapes)
                {
                    string shapeTxt = GetShapeText(slide, shape);
                    if (!string.IsNullOrEmpty(shapeTxt))
                    {
                        strCnt.AppendLine(shapeTxt);
                    }
                }
                return strCnt.ToString();
            }

            // An out-of-range shape number returns empty text with an empty message. For example,
            // TextFrame 5 on a slide with 4 shapes makes HasTextContent answer false rather than
            // report an error.
            if (slide.Shapes.Count < TextFrame)
            {
                return string.Empty;
            }

            // A single shape returns its text as GetShapeText builds it, including the trailing
            // line break.
            Ppt.Shape objSha1 = slide.Shapes[TextFrame];
            return GetShapeText(slide, objSha1);
        }

        /// <summary>
        /// Gathers the text of one shape: the text of its own text frame first, then the text of
        /// each table cell, each followed by a line break; a shape with neither gives an empty
        /// string.
        /// </summary>
        private string GetShapeText(Ppt.Slide slide, Ppt.Shape shape)
        {
            StringBuilder sb = new StringBuilder();
            //文本框
            if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    sb.AppendLine(shape.TextFrame.TextRange.Text);
                }
            }
            //判断是否是表格                            
            if (shape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                // Table cells are 1-based and rows run outermost, so a 2×2 table yields its cells
                // in the order (1,1), (1,2), (2,1), (2,2).
                int cols = shape.Table.Columns.Count;
                int rows = shape.Table.Rows.Count;
                for (int rw = 1; rw <= rows; rw++)
                {
                    for (int cl = 1; cl <= cols; cl++)
                    {
                        if (shape.Table.Cell(rw, cl).Shape.HasTextFrame
                        == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            // A cell whose text frame holds no text adds nothing, not even an
                            // empty line.
                            if (shape.Table.Cell(rw, cl).Shape.TextFrame.HasText
                            == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                string cellTxt = shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Text;
                                sb.AppendLine(cellTxt);

                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 判断是否日期格式
        /// </summary>
        /// <param name="dateSrc"></param>
        /// <returns></returns>
        private bool IsFormatDate(string dateSrc)
        {
            // Null or empty text and text shorter than nine characters are rejected before any
            // marker search.
            if (string.IsNullOrEmpty(dateSrc))
            {
                return false;
            }
            string strYear = "年";
            string strMonth = "月";
            string strDay = "日";
            int dateLen = 9;
            if (dateSrc.Length < dateLen)
            {
                return false;
            }
            int year = dateSrc.IndexOf(strYear);
            if (year == -1)
            {
                return false;
            }
            // The month marker is searched from the year marker's position and the day marker from
            // the month marker's, so the markers must appear in that order, starting from the
            // first year marker in the text.
            int month = dateSrc.IndexOf(strMonth, year);
            if (month == -1)
            {
                return false;
            }
            // The piece between the year and month markers and the piece between the month and day
            // markers must each parse as an int; characters before the year marker and after the
            // day marker are not examined.
            string strYearYtmp = dateSrc.Substring(year + 1, month - year - 1);

            int day = dateSrc.IndexOf(strDay, month);
            if (day == -1)
            {
                return false;
            }
            string strMonthTmp = dateSrc.Substring(month + 1, day - month - 1);
            // For example, ab12年3月4日 is nine characters long, gives the pieces 3 and 4, and
            // returns true, while abcdef年月日 returns false because an empty piece does not parse.
            if (this.IsNumeric(strYearYtmp) && this.IsNumeric(strMonthTmp))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Tells whether a string parses as an int; the parsed value is not kept.
        /// </summary>
        private bool IsNumeric(string s)
        {
            int result;
            // int.TryParse with its defaults accepts surrounding whitespace and a leading sign, so
            // pieces such as " 3" or "-3" count as numeric, while values beyond the int range do
            // not.
            return int.TryParse(s, out result);
        }


        /// <summary>
        /// 查找包含文本的属性
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="SlideNum"></param>
        /// <returns></returns>
        private string ParaFindFontProp(Ppt._Presentation objPres, int SlideNum, int TextFrame, string findText, QuestPropKey.PptSlideFindEnum pptEnu, out string msg)
        {
            // As in ParaFindText, only a slide number beyond the count sets the message; a missing
            // shape or text gives an empty string with no message, which callers read as not
            // found.
            msg = string.Empty;
            if (objPres.Slides.Count < SlideNum)
            {
                msg = "考生幻灯片个数小于指定的参数！";
                return string.Empty;
            }


            Ppt.Slide slide = objPres.Slides[SlideNum];
            if (TextFrame == -1)
            {
                // With -1 each shape is asked in order and the first non-empty property wins; if
                // none answers, the last shape's empty result is returned, and a slide without
                // shapes returns the initial empty string.
                string strContent = string.Empty;
                foreach (Ppt.Shape shp in slide.Shapes)
                {
                    //FindText在shp中进行查找

                    strContent = GetShapeTextProp(slide, shp, findText, pptEnu);
                    if (!string.IsNullOrEmpty(strContent))
                    {
                        return strContent;
                    }
                }
                return strContent;
            }

            //幻灯片中的第几个形状中查找指定的字体信息
            if (slide.Shapes.Count < TextFrame)
            {
                // An out-of-range shape number is treated like text that was not found.
                return string.Empty;
            }

            Ppt.Shape objSha1 = slide.Shapes[TextFrame];
            return GetShapeTextProp(slide, objSha1, findText, pptEnu);

        }
        /// <summary>
        /// 获取图形属性，例如：文本字体大小
        /// </summary>
        /// <param name="shape">图形对象</param>
        /// <param name="pptEnu">属性枚举</param>
        /// <returns></returns>
        private string GetShapeTextProp(Ppt.Slide slide, Ppt.Shape shape, string findText, QuestPropKey.PptSlideFindEnum pptEnu)
        {
            //图形是组合
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                // Each member of a group is asked in GroupItems order and the first non-empty
                // property is returned; a group in which no member holds the text gives an empty
                // string.
                string strSp;
                foreach (Ppt.Shape shp in shape.GroupItems)
                {
                    //文本框
                    strSp = GetShapeTextProp(slide, shp, findText, pptEnu);
                    if (!string.IsNullOrEmpty(strSp))
                    {
                        return strSp;
                    }
                }

                return string.Empty;

            }
            // Shapes that are not groups are read through their text frame first and then, if that
            // gave nothing, as a table.
            return GetSimpleShapeTextProp(slide, shape, findText, pptEnu);
        }

        /// <summary>
        /// Reads one property of a single, non-group shape where findText occurs, chosen by pptEnu,
        /// and returns it as a string or an empty string when nothing matched.
        /// </summary>
        private string GetSimpleShapeTextProp(Ppt.Slide slide, Ppt.Shape shape, string findText, QuestPropKey.PptSlideFindEnum pptEnu)
        {
            //文本框
            if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    //图形中存在需要查找的文本
                    if (shape.TextFrame.TextRange.Text.Contains(findText))
                    {
                        // Keys without Part read the property of the whole text range of the
                        // shape; Part keys find the text again and read the property of the
                        // matched range only.
                        if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontSize)
                        {
                            return shape.TextFrame.TextRange.Font.Size.ToString();
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontSize)
                        {
                            //遍历文本找出要对比的文本

                            return shape.TextFrame.TextRange.Find(findText).Font.Size.ToString();
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontName)
                        {
                            return shape.TextFrame.TextRange.Font.Name;
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.Spacing)
                        {
                            // Character spacing is read through TextFrame2, whose font exposes
                            // Spacing.
                            return shape.TextFrame2.TextRange.Font.Spacing.ToString();
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontName_FarEast)
                        {
                            return shape.TextFrame.TextRange.Font.NameFarEast;
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.FontOrientation)
                        {
                            return shape.TextFrame.Orientation.ToString();
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontName)
                        {
                            return shape.TextFrame.TextRange.Find(findText).Font.Name;
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontName_FarEast)
                        {
                            return shape.TextFrame.TextRange.Find(findText).Font.NameFarEast;
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontBold)
                        {
                            // Bold is compared with msoTrue, so a mixed bold state within the
                            // found range answers false.
                            return shape.TextFrame.TextRange.Find(findText).Font.Bold.Equals(Microsoft.Office.Core.MsoTriState.msoTrue) ? "true" : "false";
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontColor)
                        {
                            return shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontColor)
                        {
                            return shape.TextFrame.TextRange.Find(findText).Font.Color.RGB.ToString();
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideParaAlignment)
                        {
                            // Alignment and indent level search for the lower-cased findText
                            // within text that already contained findText as written.
                            return shape.TextFrame.TextRange.Find(findText.ToLower()).ParagraphFormat.Alignment.ToString();
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontBold)
                        {
                            return shape.TextFrame.TextRange.Font.Bold.Equals(Microsoft.Office.Core.MsoTriState.msoTrue) ? "true" : "false";
                        }
                        else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideParaIndentLevel)
                        {
                            return shape.TextFrame.TextRange.Find(findText.ToLower()).Paragraphs(-1, -1).IndentLevel.ToString();
                        }

                    }
                }
            }
            //判断是否表格
            if (shape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                // When the text frame gave no value, the shape is tried as a table; cells are
                // visited row by row and the first cell whose lower-cased text contains the
                // lower-cased findText answers.
                int cols = shape.Table.Columns.Count;
                int tbsumrows = shape.Table.Rows.Count;
                for (int rw = 1; rw <= tbsumrows; rw++)
                {
                    for (int cl = 1; cl <= cols; cl++)
                    {
                        //如果单元格中存在Shape
                        if (shape.Table.Cell(rw, cl).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            //单元格中的文字
                            string cellTxt = shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Text;
                            if (cellTxt.ToLower().Contains(findText.ToLower()))
                            {
                                // The same property choices as for a text frame follow, applied to
                                // this cell's text frame instead of the shape's.
                                if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontSize)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Font.Size.ToString();
                                }

                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontSize)
                                {
                                    //遍历文本找出要对比的文本
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Find(findText).Font.Size.ToString();
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontName)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Font.Name;
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.Spacing)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame2.TextRange.Font.Spacing.ToString();
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontName_FarEast)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Font.NameFarEast;
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.FontOrientation)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.Orientation.ToString();
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontName)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Find(findText).Font.Name;
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontName_FarEast)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Find(findText).Font.NameFarEast;
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontBold)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Find(findText).Font.Bold.Equals(Microsoft.Office.Core.MsoTriState.msoTrue) ? "true" : "false";
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontColor)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlidePartFontColor)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Find(findText).Font.Color.RGB.ToString();
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideParaAlignment)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Find(findText.ToLower()).ParagraphFormat.Alignment.ToString();
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideFontBold)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Font.Bold.Equals(Microsoft.Office.Core.MsoTriState.msoTrue) ? "true" : "false";
                                }
                                else if (pptEnu == QuestPropKey.PptSlideFindEnum.SlideParaIndentLevel)
                                {
                                    return shape.Table.Cell(rw, cl).Shape.TextFrame.TextRange.Find(findText.ToLower()).Paragraphs(-1, -1).IndentLevel.ToString();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A shape that is not a table, and whose text frame gave no value, ends with an
                // empty string here; a table where no cell matched ends with the empty string just
                // below.
                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// 在指定的幻灯片中查找是否存在指定的文本字符串
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="slideNum"></param>
        /// <param name="findText"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool SlidesFindTextCharactor(Ppt._Presentation objPres, int slideNum, string findText, out string msg)
        {
            // A slide number beyond the count returns false with a message instead of throwing;
            // otherwise IsExistsText decides.
            msg = string.Empty;
            bool isExists = false;
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数";
                return isExists;
            }
            Ppt.Slide sld = objPres.Slides[slideNum];
            //判断文字是否存在
            isExists = IsExistsText(objPres, slideNum, findText);
            if (isExists)
            {
                // Both the found and the not-found messages name the slide number and the search
                // text, so callers can use the message as a description either way.
                msg = "在指定的幻灯片'" + slideNum.ToString() + "'中找到'" + findText + "'";
                isExists = true;
            }
            else
            {
                msg = "在指定的幻灯片'" + slideNum.ToString() + "'中未找到'" + findText + "'";
            }
            return isExists;
        }

        private bool SlidesFindTextCharactorWithBullet(Ppt._Presentation objPres, int slideNum, string findText, out string msg)
        {

            // A slide number beyond the count returns false with a message; otherwise shapes are
            // scanned in order with a shape's own text before its table cells.
            msg = string.Empty;
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数";
                return false;
            }
            Ppt.Slide sld = objPres.Slides[slideNum];

            //遍历形状，查找指定文字是否存在
            for (int i = 1; i <= sld.Shapes.Count; i++)
            {
                string txt = string.Empty;
                if (sld.Shapes[i].HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (sld.Shapes[i].TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        //查找文字是否存在
                        Ppt.TextRange txtRg = sld.Shapes[i].TextFrame.TextRange.Find(Find);
                        // TextRange.Find gives null when the text is absent, so a missing match
                        // moves on rather than reading a bullet.
                        if (txtRg != null)
                        {
                            //如果存在
                            if (txtRg.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                // The first found range whose paragraph shows a visible bullet
                                // returns true; a match without a visible bullet does not stop the
                                // scan.
                                msg = "在指定的幻灯片'" + slideNum.ToString() + "'中找到'" + findText + "'并带有Bullet";
                                return true;
                            }
                        }
                    }
                }
                if (sld.Shapes[i].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    int rows = sld.Shapes[i].Table.Rows.Count;
                    int cols = sld.Shapes[i].Table.Columns.Count;
                    for (int rw = 1; rw <= rows; rw++)
                    {
                        for (int cls = 1; cls <= cols; cls++)
                        {
                            if (sld.Shapes[i].Table.Cell(rw, cls).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                if (sld.Shapes[i].Table.Cell(rw, cls).Shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    Ppt.TextRange txtRg = sld.Shapes[i].Table.Cell(rw, cls).Shape.TextFrame.TextRange.Find(Find);
                                    if (txtRg != null && txtRg.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        msg = "在指定的幻灯片'" + slideNum.ToString() + "'中找到'" + findText + "'并带有Bullet";
                                        return true;
                                    }
                                }
                            }


                        }
                    }
                }

            }
            // Reached only after every shape and cell has been tried without a bulleted match,
            // including when the text does not occur on the slide at all.
            msg = "在指定的幻灯片'" + slideNum.ToString() + "'中未找到带有Bullet的'" + findText + "'";
            return false;
        }



        /// <summary>
        /// 确定ppt中是否存在一定的文本字符串
        /// </summary>
        /// <param name="objPres"></param>
        /// <param name="findText"></param>
        /// <returns></returns>
        private bool IsExistsText(Ppt._Presentation objPres, int slideIndex, string findText)
        {
            // Shapes are visited from index 1; for each, the shape's own text is tested before its
            // table cells, and the first text that contains findText by IsContainString returns
            // true. The slide is looked up by index on each access, and its one caller has already
            // checked that index against the slide count.
            for (int i = 1; i <= objPres.Slides[slideIndex].Shapes.Count; i++)
            {
                string sldTxt = string.Empty;
                if (objPres.Slides[slideIndex].Shapes[i].HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (objPres.Slides[slideIndex].Shapes[i].TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        sldTxt = objPres.Slides[slideIndex].Shapes[i].TextFrame.TextRange.Text;
                        if (IsContainString(sldTxt, findText))
                        {
                            return true;
                        }
                    }
                }
                if (objPres.Slides[slideIndex].Shapes[i].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    int rows = objPres.Slides[slideIndex].Shapes[i].Table.Rows.Count;
                    int cols = objPres.Slides[slideIndex].Shapes[i].Table.Columns.Count;
                    for (int rw = 1; rw <= rows; rw++)
                    {
                        for (int cls = 1; cls <= cols; cls++)
                        {
                            if (objPres.Slides[slideIndex].Shapes[i].Table.Cell(rw, cls).Shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                if (objPres.Slides[slideIndex].Shapes[i].Table.Cell(rw, cls).Shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    sldTxt = objPres.Slides[slideIndex].Shapes[i].Table.Cell(rw, cls).Shape.TextFrame.TextRange.Text;
                                    if (IsContainString(sldTxt, findText))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // False means no text frame and no table cell on the slide contained the search text.
            return false;
        }

        /// <summary>
        /// Tells whether one string contains another, ignoring spaces and letter case.
        /// </summary>
        private bool IsContainString(string src, string containedTxt)
        {
            // Null or empty text on either side is never a match. A search text made only of
            // spaces passes this test but becomes empty after spaces are removed, so it then
            // matches any non-empty source.
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(containedTxt))
            {
                return false;
            }
            // Both sides have their spaces removed and are lower-cased. For example, the source
            // "hello world" with the search "o W" becomes a search for "ow" in "helloworld" and
            // is found.
            return src.Replace(" ", "").ToLower().Contains(containedTxt.Replace(" ", "").ToLower());

        }

        /// <summary>
        /// Counts the pictures in one shape, treating a group as the sum of its members.
        /// </summary>
        public int GetPictureNumsOfShape(Ppt.Shape shp)
        {
            int cnt = 0;
            // An embedded or linked picture counts as one; every other shape type that is not
            // handled below counts 0.
            if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || shp.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
            {
                cnt++;
            }
            else if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder)
            {
                // A placeholder counts as one only when what it holds is an embedded or linked
                // picture.
                if (shp.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture
                    || shp.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                {
                    cnt++;
                }
            }
            else if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
            {
                // A group adds up its members through recursion. For example, a group holding two
                // pictures and a text box gives 2.
                foreach (Ppt.Shape shpPart in shp.GroupItems)
                {
                    cnt += GetPictureNumsOfShape(shpPart);
                }
            }
            return cnt;
        }

    }
}
