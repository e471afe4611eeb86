/*
 * Reads slide-master, design, custom-layout and header/footer properties from a PowerPoint
 * presentation through Office COM interop and returns them as answer objects. GetKsAnswer parses
 * OpvbKey.PropKey into a PptSlideMasterEffectEnum value, and that value picks one branch. The
 * inherited ShapeNum, Define1, Define2 and Count values then choose which design, layout, shape or
 * occurrence to inspect; in several branches a ShapeNum of -1 means "any" or "all". Results go
 * into a KsAnswerOfString as text such as "true"/"false", numbers or names, or into ErrInfo when a
 * target is missing; one key returns a KsAnswerOfStringList instead. The private helpers serve the
 * two watermark keys by searching custom-layout shapes for text and reading their rotation.
 */
using System;
using System.Collections.Generic;


using System.Text;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;

using TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// 幻灯片母版效果的参数对象
    /// </summary>
    public class PptParseParamOfSlideMasterEffectCom : AbstractPptParseParamOfSlideMasterEffect
    {
        /// <summary>
        /// 获取PowerPoint母版效果的标准答案
        /// </summary>
        /// <param name="obj">PowerPoint对象</param>
        /// <param name="scoringResourcePath">试卷样式模板资源路径</param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The object is cast with "as", so a null or non-presentation argument fails here with
            // IllegalMarkParamException before the property key is examined.
            MSPowerPoint._Presentation pptObj = obj as MSPowerPoint._Presentation;
            if (pptObj == null)
            {
                throw new IllegalMarkParamException("PptParseParamOfSlideMasterEffectCom", "不是要求的MSPowerPoint._Presentation类型！");
            }
            PptSlideMasterEffectEnum propKeyEnum = PptSlideMasterEffectEnum.NotSupport;
            try
            {
                // The key name is parsed case-insensitively. Any exception, such as a null, empty
                // or unknown name, is caught and turned into NotSupport, so a bad key gives an
                // ErrInfo answer instead of an exception.
                propKeyEnum = (PptSlideMasterEffectEnum)Enum.Parse(typeof(PptSlideMasterEffectEnum), this.OpvbKey.PropKey, true);

            }
            catch (Exception)
            {
                propKeyEnum = PptSlideMasterEffectEnum.NotSupport;
            }
            // One answer object is shared by most branches. Branches that don't return on their
            // own fall through to the final return at the end of the method, carrying whatever
            // text or ErrInfo they set, possibly neither.
            KsAnswerOfString ksAns = new KsAnswerOfString();
            if (propKeyEnum == PptSlideMasterEffectEnum.NotSupport)
            {
                ksAns.ErrInfo = "不支持的属性类型！";
                return ksAns;
            }

            string retStr = string.Empty;




            // The text-search and rotation branches only fill the answer text and then fall
            // through to the final return. Both search for the inherited WatermarkText.
            if (propKeyEnum == PptSlideMasterEffectEnum.EffectTextCharactor)
            {
                ksAns.KsAnswerTxt = this.GetWatermarkText(pptObj, WatermarkText);
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.EffectRotation)
            {
                ksAns.KsAnswerTxt = this.GetWatermarkTextEffectRotation(pptObj, WatermarkText);
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.MasterPictureExist)
            {
                int i = 0;//图片个数
                //所有版式中没有使用的图片个数
                foreach (object obj1 in pptObj.SlideMaster.Shapes)
                {
                    MSPowerPoint.Shape spShape = (MSPowerPoint.Shape)obj1;
                    // Because && short-circuits, PlaceholderFormat is read only for shapes whose
                    // Type is msoPlaceholder.
                    if (spShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                        spShape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture ||
                        (spShape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                       (spShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                       spShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)))
                    {
                        i++;
                        if (this.ShapeNum == -1)
                        {
                            ksAns.KsAnswerTxt = "true";
                            return ksAns;
                        }
                        else
                        {
                            if (i == this.ShapeNum)
                            {
                                ksAns.KsAnswerTxt = "true";
                                return ksAns;
                            }
                        }
                    }
                }
                ksAns.KsAnswerTxt = "false";
                ksAns.KsAnswerDescription = "未发现指定图片";
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.FirstIsShowOfHeaderFooter)
            {
                // Each header/footer flag is compared with msoTrue, so any other MsoTriState
                // value, including a mixed state, is reported as "false".
                MSPowerPoint.HeadersFooters hfs = pptObj.SlideMaster.HeadersFooters;
                ksAns.KsAnswerTxt = hfs.DisplayOnTitleSlide == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.SlideNumberIsShowOfHeaderFooter)
            {
                MSPowerPoint.HeadersFooters hfs = pptObj.SlideMaster.HeadersFooters;
                ksAns.KsAnswerTxt = hfs.SlideNumber.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.DateAndTimeIsShowOfHeaderFooter)
            {
                MSPowerPoint.HeadersFooters hfs = pptObj.SlideMaster.HeadersFooters;
                ksAns.KsAnswerTxt = hfs.DateAndTime.Visible == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.DateAndTimeUseFormatOfHeaderFooter)
            {
                MSPowerPoint.HeadersFooters hfs = pptObj.SlideMaster.HeadersFooters;
                ksAns.KsAnswerTxt = hfs.DateAndTime.UseFormat == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.DateAndTimeFormatOfHeaderFooter)
            {
                MSPowerPoint.HeadersFooters hfs = pptObj.SlideMaster.HeadersFooters;
                // Format is an interop enum, so ToString yields the member name of the date/time
                // format rather than a formatted date.
                ksAns.KsAnswerTxt = hfs.DateAndTime.Format.ToString();
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.HeaderFooter_FooterText)
            {
                MSPowerPoint.HeadersFooters hfs = pptObj.SlideMaster.HeadersFooters;
                ksAns.KsAnswerTxt = hfs.Footer.Text;
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.MasterLayoutName)
            {
                int slideCn = 0;
                if (pptObj != null)
                {
                    slideCn = pptObj.Slides.Count;
                }
                // Slides are 1-based, and slide 1 is the default. Any ShapeNum of 0 or more
                // replaces it, so 0 or a number past the slide count never matches in the loop and
                // ends with ErrInfo. Example: with 5 slides and ShapeNum 3, the answer is
                // Slides[3].Design.Name.
                int slideIndex = 1;
                if (ShapeNum > -1)
                {
                    slideIndex = ShapeNum;
                }
                for (int i = 1; i <= slideCn; i++)
                {
                    if (i == slideIndex)
                    {
                        MSPowerPoint.Slide slide = pptObj.Slides[i];
                        ksAns.KsAnswerTxt = slide.Design.Name;
                        return ksAns;
                    }
                }
                ksAns.ErrInfo = "未查找的幻灯片的母版信息！";
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.PictureFormat_ColorType)
            {
                // Once bIsMaster is set, the branch returns at once. With ShapeNum -1 it reports
                // the first picture's color type; otherwise it reports the ShapeNum-th picture's.
                // If nothing matches, control falls to the final return with no text and no
                // ErrInfo.
                bool bIsMaster = false;//确定是否幻灯片母版中的图片
                int i = 0;//图片个数
                foreach (object obj1 in pptObj.SlideMaster.Shapes)
                {
                    MSPowerPoint.Shape spShape = (MSPowerPoint.Shape)obj1;
                    if (spShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                        spShape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture ||
                        (spShape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                       (spShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                       spShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)))
                    {
                        i++;
                        if (this.ShapeNum == -1)
                        {
                            bIsMaster = true;
                        }
                        else
                        {
                            if (i == this.ShapeNum)
                            {
                                bIsMaster = true;
                            }
                        }
                        if (bIsMaster)
                        {
                            // ColorType is an Office enum, so the answer is the member name of the
                            // picture color mode.
                            ksAns.KsAnswerTxt = spShape.PictureFormat.ColorType.ToString();
                            return ksAns;
                        }
                    }
                }
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutCountByDesignName ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexNameByDesinghName)
            {
                // Designs are 1-based. Define1 is compared with each design name ordinally,
                // ignoring case, and the first matching design decides the answer.
                int dnum = pptObj.Designs.Count;
                for (int i = 1; i <= dnum; i++)
                {
                    string designName = pptObj.Designs[i].Name;
                    if (this.Define1.Equals(designName, StringComparison.OrdinalIgnoreCase))
                    {
                        if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutCountByDesignName)
                        {
                            ksAns.KsAnswerTxt = pptObj.Designs[i].SlideMaster.CustomLayouts.Count.ToString();
                        }
                        else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustmoLayoutIndexNameByDesinghName)
                        {
                            int cCount = pptObj.Designs[i].SlideMaster.CustomLayouts.Count;
                            // Define2 holds a 1-based layout index as decimal text. Non-numeric
                            // text makes Convert.ToInt32 throw, and that exception leaves the
                            // method. Example: with 11 layouts, "3" returns the third layout's
                            // name and "12" sets ErrInfo.
                            int idx = Convert.ToInt32(this.Define2);
                            if (idx > cCount)
                            {
                                ksAns.ErrInfo = "未找到指定的(" + this.Define2 + ")版式";
                            }
                            else
                            {
                                ksAns.KsAnswerTxt = pptObj.Designs[i].SlideMaster.CustomLayouts[idx].Name;
                            }
                        }


                        return ksAns;
                    }
                }
                ksAns.ErrInfo = "未找到指定的母版版式！";
                return ksAns;


            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.PresMasterDesignNames)
            {
                // Every design name is followed by ";" and a line break, so designs "A" and "B"
                // give "A;" newline "B;" newline. An empty Designs collection gives an empty
                // string.
                StringBuilder sb = new StringBuilder();
                foreach (object obj1 in pptObj.Designs)
                {
                    MSPowerPoint.Design d = (MSPowerPoint.Design)obj1;
                    sb.AppendLine(d.Name + ";");
                }
                ksAns.KsAnswerTxt = sb.ToString();
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.PresMasterDesignNameByIndex)
            {
                // ShapeNum is a 1-based position in Designs. A value of -1 or one past the count
                // leaves ErrInfo set, and control falls to the final return.
                int idx = 0;
                foreach (object obj1 in pptObj.Designs)
                {
                    MSPowerPoint.Design d = (MSPowerPoint.Design)obj1;
                    idx++;
                    if (idx == this.ShapeNum)
                    {
                        ksAns.KsAnswerTxt = d.Name;
                        return ksAns;
                    }
                }
                ksAns.ErrInfo = "未找到指定的母版！";
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.PicIsBackInMaster)
            {
                // Only plain and linked picture shapes are checked here, not placeholders.
                // ZOrderPosition 1 is the backmost shape, so "true" means a picture sits behind
                // everything on that master. The break stops the scan after the chosen design, and
                // "false" also covers a design that was not found.
                int idx = 0;
                foreach (object obj1 in pptObj.Designs)
                {
                    MSPowerPoint.Design d = (MSPowerPoint.Design)obj1;
                    idx++;
                    if (idx == this.ShapeNum)
                    {
                        foreach (object obj2 in d.SlideMaster.Shapes)
                        {
                            MSPowerPoint.Shape spShape = (MSPowerPoint.Shape)obj2;
                            if (spShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture || spShape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)
                            {
                                if (spShape.ZOrderPosition == 1)
                                {
                                    ksAns.KsAnswerTxt = "true";
                                    return ksAns;
                                }
                            }
                        }
                        break;
                    }
                }
                ksAns.KsAnswerTxt = "false";
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_HyperLinkByIndex ||
                 propKeyEnum == PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_FollowHyperLinkByIndex)
            {
                int idx = 0;
                foreach (object obj1 in pptObj.Designs)
                {
                    MSPowerPoint.Design d = (MSPowerPoint.Design)obj1;
                    idx++;
                    if (idx == this.ShapeNum)
                    {
                        // Designs[idx] is the same design as d. RGB is the Office integer form red
                        // + green*256 + blue*65536, written in decimal, so pure blue gives
                        // "16711680" and pure red gives "255".
                        Microsoft.Office.Core.ThemeColorScheme cs = pptObj.Designs[idx].SlideMaster.Theme.ThemeColorScheme;
                        if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_HyperLinkByIndex)
                        {
                            ksAns.KsAnswerTxt = cs.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeHyperlink).RGB.ToString();
                        }
                        else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterThemeColorSchemeRGB_FollowHyperLinkByIndex)
                        {
                            ksAns.KsAnswerTxt = cs.Colors(Microsoft.Office.Core.MsoThemeColorSchemeIndex.msoThemeFollowedHyperlink).RGB.ToString();
                        }
                        return ksAns;
                    }
                }
                ksAns.ErrInfo = "未找到指定的主题！";
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterTitleArtStyle ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontName ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontNameFarEast ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontBold ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterWordArtFormat ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterFontColor ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterFontLineForeColor ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterFontLineForeDashStyle ||
                propKeyEnum == PptSlideMasterEffectEnum.SlideMasterFontLineForeWeight)
            {
                // ShapeNum selects the design. Every master shape whose text contains Define1, a
                // case-sensitive substring, is visited, and each later match overwrites the
                // answer, so the last matching shape's value is returned. With no match the answer
                // stays empty without ErrInfo. The FontLineForeColor, FontLineForeDashStyle and
                // FontLineForeWeight keys set no text, and a ShapeNum that matches no design falls
                // to the final return.
                int idx = 0;
                foreach (object obj1 in pptObj.Designs)
                {
                    MSPowerPoint.Design d = (MSPowerPoint.Design)obj1;
                    idx++;
                    if (idx == this.ShapeNum)
                    {
                        foreach (MSPowerPoint.Shape spShape in d.SlideMaster.Shapes)
                        {
                            // The && order makes TextRange.Text get read only after the shape has
                            // been shown to have a text frame containing text.
                            if (spShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue &&
                                spShape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue &&
                                spShape.TextFrame.TextRange.Text.Contains(this.Define1))
                            {

                                if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterTitleArtStyle)
                                {
                                    // PresetTextEffect and WordArtFormat are both enums, so these
                                    // answers are member names, not numbers.
                                    ksAns.KsAnswerTxt = spShape.TextEffect.PresetTextEffect.ToString();
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterWordArtFormat)
                                {
                                    ksAns.KsAnswerTxt = spShape.TextFrame2.WordArtFormat.ToString();
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterFontLineForeColor)
                                {
                                    //不支持
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontName)
                                {
                                    ksAns.KsAnswerTxt = spShape.TextFrame.TextRange.Font.Name;
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontNameFarEast)
                                {
                                    ksAns.KsAnswerTxt = spShape.TextFrame.TextRange.Font.NameFarEast;
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterTitleFontBold)
                                {
                                    ksAns.KsAnswerTxt = spShape.TextFrame.TextRange.Font.Bold == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterFontColor)
                                {
                                    // Font color uses the same decimal RGB integer form as the
                                    // theme colors above.
                                    ksAns.KsAnswerTxt = spShape.TextFrame.TextRange.Font.Color.RGB.ToString();
                                }
                            }
                        }

                        return ksAns;
                    }
                }
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsPicBackGrd ||
                   propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistByName ||
                   propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture ||
                   propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft ||
                   propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutTitleWidth ||
                   propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType ||
                   propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType ||
                   propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType ||
                   propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType)

            {
                // ShapeNum picks the design. Its custom layouts are then tried in collection
                // order, and only those whose Name contains Define1 (case-sensitive) are examined.
                int dnum = pptObj.Designs.Count;
                for (int i = 1; i <= dnum; i++)
                {
                    if (i == this.ShapeNum)
                    {
                        int cnum = pptObj.Designs[i].SlideMaster.CustomLayouts.Count;
                        foreach (object obj1 in pptObj.Designs[i].SlideMaster.CustomLayouts)
                        {
                            MSPowerPoint.CustomLayout cuLo = (MSPowerPoint.CustomLayout)obj1;
                            if (cuLo.Name.Contains(this.Define1))
                            {
                                if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsPicBackGrd)
                                {
                                    // A layout without a picture fill doesn't return, so the loop
                                    // goes on to the next layout whose name matches. If none
                                    // succeeds, the ErrInfo below is reported.
                                    if (cuLo.Background.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillPicture)
                                    {
                                        ksAns.KsAnswerTxt = "true";
                                        return ksAns;
                                    }
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistByName)
                                {
                                    ksAns.KsAnswerTxt = "true";
                                    return ksAns;
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutTitleWidth)
                                {
                                    if (cuLo.Shapes.HasTitle == Microsoft.Office.Core.MsoTriState.msoTrue)
                                    {
                                        // Shape sizes and positions are passed through
                                        // MsOfficeConvert.PToCm before being written as text, here
                                        // for the title placeholder's width.
                                        ksAns.KsAnswerTxt = MsOfficeConvert.PToCm(cuLo.Shapes.Title.Width).ToString();
                                    }
                                    else
                                    {
                                        ksAns.ErrInfo = "没有设置标题";
                                    }
                                    return ksAns;
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType ||
                                    propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType ||
                                    propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType ||
                                    propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType)
                                {
                                    int sumCnt = cuLo.Shapes.Count;
                                    // Define2 is parsed case-insensitively as a PpPlaceholderType
                                    // member name, and an empty value means ppPlaceholderMixed.
                                    // This Parse is not inside a try, so an unknown name throws
                                    // out of the method.
                                    MSPowerPoint.PpPlaceholderType spType = MSPowerPoint.PpPlaceholderType.ppPlaceholderMixed;
                                    
                                    if (!string.IsNullOrEmpty(this.Define2))
                                    {
                                        spType = (MSPowerPoint.PpPlaceholderType)Enum.Parse(typeof(MSPowerPoint.PpPlaceholderType), this.Define2,true);
                                    }
                                    // Count is a 1-based occurrence among placeholders of the
                                    // chosen type, taken in shape order. Non-placeholder shapes
                                    // are skipped. Example: with two body placeholders and Count
                                    // 2, the second one's measurement is returned.
                                    int idx = 0;
                                    foreach (object obj2 in cuLo.Shapes)
                                    {
                                        MSPowerPoint.Shape spShape = (MSPowerPoint.Shape)obj2;
                                        if (spShape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                                            spShape.PlaceholderFormat.Type == spType)
                                        {
                                            idx ++;
                                            if (idx == this.Count)
                                            {
                                                if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeWidthByType)
                                                {
                                                    ksAns.KsAnswerTxt = MsOfficeConvert.PToCm(spShape.Width).ToString();
                                                }
                                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeHeightByType)
                                                {
                                                    ksAns.KsAnswerTxt = MsOfficeConvert.PToCm(spShape.Height).ToString();
                                                }
                                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeLeftByType)
                                                {
                                                    ksAns.KsAnswerTxt = MsOfficeConvert.PToCm(spShape.Left).ToString();
                                                }
                                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutShapeTopByType)
                                                {
                                                    ksAns.KsAnswerTxt = MsOfficeConvert.PToCm(spShape.Top).ToString();
                                                }
                                                return ksAns;
                                            }
                                        }
                                    }
                                    // The method returns after the first name-matched layout even
                                    // when the requested occurrence was not found, leaving the
                                    // answer text empty.
                                    return ksAns;
                                }
                                else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture ||
                                    propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft)
                                {
                                    // The first picture, linked picture or picture-holding
                                    // placeholder in the layout decides the answer.
                                    foreach (object obj2 in cuLo.Shapes)
                                    {
                                        MSPowerPoint.Shape spShape = (MSPowerPoint.Shape)obj2;
                                        if (spShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                            spShape.Type == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture ||
                                            (spShape.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder &&
                                            (spShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoPicture ||
                                            spShape.PlaceholderFormat.ContainedType == Microsoft.Office.Core.MsoShapeType.msoLinkedPicture)))
                                        {
                                            if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutIsExistPicture)
                                            {
                                                ksAns.KsAnswerTxt = "true";
                                            }
                                            else if (propKeyEnum == PptSlideMasterEffectEnum.SlideMasterCustomLayoutPictureLeft)
                                            {
                                                ksAns.KsAnswerTxt = MsOfficeConvert.PToCm(spShape.Left).ToString();
                                            }
                                            return ksAns;
                                        }
                                    }
                                    // This ErrInfo doesn't stop the layout loop. A later matching
                                    // layout can still return, and if none does, the message is
                                    // overwritten by the one below.
                                    ksAns.ErrInfo = "按照条件未找到图片！";
                                }
                            }
                        }
                    }
                }
                // This is reached when ShapeNum matches no design, when no layout name contains
                // Define1, or when the matching layouts yield nothing for the picture-background
                // or picture checks.
                ksAns.ErrInfo = "未找到指定的母版自定义版式";
                return ksAns;
            }
            else if (propKeyEnum == PptSlideMasterEffectEnum.FindAllSlideMasterCustomLayoutName)
            {
                int dnum = pptObj.Designs.Count;
                // This key returns a list answer instead of the shared string answer, so callers
                // get a different IKsAnswer type.
                KsAnswerOfStringList ksAns1 = new KsAnswerOfStringList();
                List<string> lstResult = new List<string>();
                // With -1, layout names from all designs are collected in design order, then
                // layout order. Otherwise only the design at position ShapeNum contributes, and
                // any other value yields an empty list with no error.
                if (this.ShapeNum == -1)
                {
                    for (int i = 1; i <= dnum; i++)
                    {
                        foreach (object obj1 in pptObj.Designs[i].SlideMaster.CustomLayouts)
                        {
                            MSPowerPoint.CustomLayout cuLo = (MSPowerPoint.CustomLayout)obj1;
                            lstResult.Add(cuLo.Name);
                        }
                    }
                }
                else
                {
                    for (int i = 1; i <= dnum; i++)
                    {
                        if (i == this.ShapeNum)
                        {
                            int cnum = pptObj.Designs[i].SlideMaster.CustomLayouts.Count;
                            foreach (object obj1 in pptObj.Designs[i].SlideMaster.CustomLayouts)
                            {
                                MSPowerPoint.CustomLayout cuLo = (MSPowerPoint.CustomLayout)obj1;
                                lstResult.Add(cuLo.Name);
                            }
                        }
                    }
                }
                ksAns1.LstResult = lstResult;


                return ksAns1;
            }
            // Branches that don't return on their own end here: the text and rotation keys, the
            // design name list, and the misses in the picture color, design-by-index, theme color
            // and title-style branches.
            return ksAns;
        }


        /// <summary>
        /// 获取水印的文本
        /// </summary>
        /// <param name="objPres">幻灯片对象</param>
        /// <param name="findText">要查找的水印文本</param>
        /// <returns></returns>
        private string GetWatermarkText(MSPowerPoint._Presentation objPres, string findText)
        {
            // The result is the string "true" or "false". With ShapeNum -1, each custom layout of
            // pptObj.SlideMaster is searched until one holds the text. Otherwise only layout
            // ShapeNum (1-based) is searched, and an index past the layout count gives "false".
            string isFind = "false";
            StringBuilder shapesText = new StringBuilder();
            if (this.ShapeNum == -1)
            {
                foreach (object obj in objPres.SlideMaster.CustomLayouts)
                {
                    MSPowerPoint.CustomLayout cl = (MSPowerPoint.CustomLayout)obj;
                    isFind = IsExistClShapeText(cl, findText);
                    if ("true".Equals(isFind))
                    {
                        return "true";
                    }
                }
            }
            else
            {
                int cNum = objPres.SlideMaster.CustomLayouts.Count;
                if (cNum < this.ShapeNum)
                {
                    return isFind;
                }
                MSPowerPoint.CustomLayout cl = objPres.SlideMaster.CustomLayouts[this.ShapeNum];
                isFind = IsExistClShapeText(cl, findText);

            }
            return isFind;
        }
        /// <summary>
        /// 版式中是否存在字母与单个字符
        /// </summary>
        /// <param name="cl">版式</param>
        /// <param name="findText">要查找的字符</param>
        /// <returns></returns>
        private string IsExistClShapeText(MSPowerPoint.CustomLayout cl, string findText)
        {
            // The layout's shapes are checked in order, and only those with a text frame holding
            // text are considered. The first shape whose text contains findText, compared
            // case-sensitively, makes the result "true".
            foreach (MSPowerPoint.Shape spShape in cl.Shapes)
            {
                if (spShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (spShape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        string shapeText = spShape.TextFrame.TextRange.Text;
                        if (shapeText.Contains(findText))
                        {
                            return "true";
                        }
                    }
                }
                
            }
            return "false";
        }

        /// <summary>
        /// 获取水印文本的旋转角度
        /// </summary>
        /// <param name="objPres">幻灯片对象</param>
        /// <returns></returns>
        private string GetWatermarkTextEffectRotation(MSPowerPoint._Presentation objPres, string text)
        {
            // "0" is returned when no shape matches, in either mode. An index past the layout
            // count returns an empty string instead. Rotation is a float in degrees, formatted
            // with the current culture, so 45 gives "45".
            string xzRoation = "0";
            if (this.ShapeNum == -1)
            {
                foreach (object obj in objPres.SlideMaster.CustomLayouts)
                {
                    MSPowerPoint.CustomLayout cl = (MSPowerPoint.CustomLayout)obj;
                    foreach (object obj1 in cl.Shapes)
                    {
                        MSPowerPoint.Shape spShape = (MSPowerPoint.Shape)obj1;

                        // In "all layouts" mode the first matching shape, taken in layout order
                        // and then shape order, supplies the rotation.
                        if (spShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            if (spShape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                string shapeText = spShape.TextFrame.TextRange.Text;
                                if (shapeText.Contains(text))
                                {
                                    return spShape.Rotation.ToString();
                                }
                            }
                        }
                        else if (spShape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue ||
                            spShape.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue ||
                            spShape.HasSmartArt == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            //不支持
                        }


                    }

                }
            }
            else
            {
                // This uses the same 1-based bounds check as GetWatermarkText, but a layout number
                // past the count is answered with an empty string here.
                int cNum = objPres.SlideMaster.CustomLayouts.Count;
                if (cNum < this.ShapeNum)
                {
                    return string.Empty;
                }
                MSPowerPoint.CustomLayout cl = objPres.SlideMaster.CustomLayouts[this.ShapeNum];
                foreach (object obj1 in cl.Shapes)
                {
                    MSPowerPoint.Shape spShape = (MSPowerPoint.Shape)obj1;

                    if (spShape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        if (spShape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            string shapeText = spShape.TextFrame.TextRange.Text;
                            if (shapeText.Contains(text))
                            {
                                return spShape.Rotation.ToString();
                            }
                        }
                    }
                }
            }
            // This is reached only when no shape in the searched layouts contained the text.
            return xzRoation;
        }


    }
}
