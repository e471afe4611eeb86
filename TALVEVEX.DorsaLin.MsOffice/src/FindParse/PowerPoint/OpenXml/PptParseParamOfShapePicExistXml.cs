/*
 * Reads a PowerPoint answer file with the Open XML SDK and reports one picture property as a
 * string answer. The property key is parsed case-insensitively into PptShapePicExistEnum. PicSize
 * finds the PicFrame-th picture on slide SlideNum and reports its pixel height*width.
 * MasterPicStyle and MasterPicRecolor look at the PicFrame-th picture on the slide master behind
 * the first slide and report "true" or "false" for an effect list or a coloured duotone.
 * Unsupported keys and bad slide numbers come back as ErrInfo on the answer, while an empty file
 * name throws IllegalMarkParamException.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using DocumentFormat.OpenXml;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using System.Drawing;
using DocumentFormat.OpenXml.Drawing;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml
{
    public class PptParseParamOfShapePicExistXml : AbstractPptParseParamOfShapePicExist
    {
        /// <summary>
        /// Logger named after this class; rejected inputs are written to it at debug level.
        /// </summary>
        ILogger log = LoggerClient.GetLogger("PptParseParamOfShapePicExistXml");

        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A non-string obj becomes null through the as cast and is rejected by the same empty
            // check as an empty path.
            string OuFileName = obj as string;
            if (string.IsNullOrEmpty(OuFileName))
            {
                log.Debug("考生目标文件为空");
                throw new IllegalMarkParamException("PptParseParamOfShapePicExistXml", "目标文件为空！");
            }

            // Starts as NotSupport so that a key which fails to parse ends in the unsupported
            // result below.
            PptShapePicExistEnum ksType = PptShapePicExistEnum.NotSupport;
            try
            {
                // Parsing ignores case, so a key of picsize maps to PicSize; an unknown name, a
                // null key or a null OpvbKey throws and is caught.
                ksType = (PptShapePicExistEnum)Enum.Parse(typeof(PptShapePicExistEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                ksType = PptShapePicExistEnum.NotSupport;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // Unsupported keys return before the file is opened, using a separate answer object
            // that carries only ErrInfo.
            if (ksType == PptShapePicExistEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            // Every later path, success or error, returns this one object.
            KsAnswerOfString ksAnswerTemp = new KsAnswerOfString();
            // SlideNum is 1-based, so zero or a negative value is rejected without opening the
            // file.
            if (this.SlideNum < 1)
            {
                ksAnswerTemp.ErrInfo = "SlideNum参数为'" + SlideNum.ToString() + "',设置错误!";
                log.Debug(ksAnswerTemp.ErrInfo);
                return ksAnswerTemp;
            }

            // Opened in read-only mode since nothing is written; the using block releases
            // the file on every return path.
            using (PresentationDocument pptDoc = PresentationDocument.Open(OuFileName, false))
            {
                PresentationPart pptPart = pptDoc.PresentationPart;
                // Without a presentation part nothing is set, and the empty answer is returned at
                // the end.
                if (pptPart != null && pptPart.Presentation != null ) 
                {
                    if (ksType == PptShapePicExistEnum.PicSize)
                    {
                        Presentation ppt = pptPart.Presentation;
                        if (ppt.SlideIdList != null)
                        {
                            OpenXmlElementList slideIds = ppt.SlideIdList.ChildElements;
                            // Upper bound of the 1-based slide number; for example, SlideNum 5
                            // against 3 slides is reported as an error.
                            if (SlideNum > slideIds.Count)
                            {
                                ksAnswerTemp.ErrInfo = "SlideNum个数'" + SlideNum.ToString() + "'大于考生作答幻灯片数量'" + slideIds.Count.ToString()
                                    + "'。";
                                log.Debug(ksAnswerTemp.ErrInfo);
                                return ksAnswerTemp;
                            }
                            // SlideNum 1 reads slideIds[0]; that entry's relationship id is
                            // resolved through the presentation part to the slide part.
                            string rId = (slideIds[SlideNum - 1] as SlideId).RelationshipId;
                            SlidePart slidePart = (SlidePart)pptPart.GetPartById(rId);
                            if (slidePart != null && slidePart.Slide != null)
                            {
                                // PicFrame is a 1-based position among the slide's picture
                                // elements in document order; Descendants also counts pictures
                                // nested inside groups.
                                int IndexOfPic = 0;
                                foreach (DocumentFormat.OpenXml.Presentation.Picture pic in slidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.Picture>())
                                {
                                    IndexOfPic++;
                                    if (IndexOfPic == this.PicFrame)
                                    {
                                        // A picture with no embedded image reference ends the
                                        // search, which leads to the not-found error below.
                                        if (pic.BlipFill == null || pic.BlipFill.Blip == null || pic.BlipFill.Blip.Embed == null)
                                        {
                                            break;
                                        }
                                        string rId1 = pic.BlipFill.Blip.Embed.Value;
                                        ImagePart imagePart = (ImagePart)slidePart.GetPartById(rId1);
                                        using (System.IO.Stream imgStream = imagePart.GetStream(System.IO.FileMode.Open, System.IO.FileAccess.Read))
                                        using (Image myImage = Image.FromStream(imgStream))
                                        {
                                            // Height comes before width, so an image 300 pixels
                                            // high and 400 wide yields 300*400.
                                            ksAnswerTemp.KsAnswerTxt = myImage.Size.Height.ToString() + "*" + myImage.Size.Width.ToString();
                                            ksAnswerTemp.KsAnswerDescription = "图片高度和宽度为:'"+ ksAnswerTemp.KsAnswerTxt+"'";
                                            return ksAnswerTemp;
                                        }
                                    }
                                }
                            }
                        }
                        // Reached when the slide list or the slide is missing, when the slide has
                        // fewer than PicFrame pictures, or when the matched picture had no
                        // embedded image.
                        ksAnswerTemp.ErrInfo="从考生作答中未得到要求的图片信息!";
                    }
                    else if (ksType == PptShapePicExistEnum.MasterPicStyle || ksType == PptShapePicExistEnum.MasterPicRecolor)
                    {
                        Presentation ppt = pptPart.Presentation;
                        // The master is found through the first slide's layout, so a presentation
                        // without slides cannot be checked.
                        if (ppt.SlideIdList == null || ppt.SlideIdList.ChildElements.Count == 0)
                        {
                            ksAnswerTemp.ErrInfo = "从考生作答中未得到要求的图片信息!";
                            return ksAnswerTemp;
                        }
                        OpenXmlElementList slideIds = ppt.SlideIdList.ChildElements;
                        string rId = (slideIds[0] as SlideId).RelationshipId;
                        SlidePart slidePart = (SlidePart)pptPart.GetPartById(rId);
                        // Only the master behind the first slide's layout is examined, even if
                        // other slides use different masters.
                        SlideMasterPart slideMaster = slidePart.SlideLayoutPart.SlideMasterPart;
                        SlideMaster slideMasterTemp = slideMaster.SlideMaster;
                        int IndexOfPic = 0;
                        foreach (DocumentFormat.OpenXml.Presentation.Picture pic in slideMasterTemp.Descendants<DocumentFormat.OpenXml.Presentation.Picture>())
                        {
                            IndexOfPic++;
                            // Same 1-based PicFrame counting, but over the pictures in the
                            // master's XML instead of a slide's.
                            if (IndexOfPic == this.PicFrame)
                            {
                                if (ksType == PptShapePicExistEnum.MasterPicStyle)
                                {
                                    // Any effect list under the picture's shape properties yields
                                    // true, including an empty one.
                                    if (pic.ShapeProperties.Descendants<EffectList>().FirstOrDefault() != null)
                                    {
                                        ksAnswerTemp.KsAnswerTxt = "true";
                                    }
                                    else
                                    {
                                        ksAnswerTemp.KsAnswerTxt = "false";
                                    }
                                    return ksAnswerTemp;
                                }
                                else if (ksType == PptShapePicExistEnum.MasterPicRecolor)
                                {
                                    // Recolor counts as true only when the first duotone under the
                                    // blip contains at least one of the six colour element kinds.
                                    if (pic.BlipFill.Blip.Descendants<Duotone>().FirstOrDefault() != null)
                                    {
                                        Duotone duotoneTemp = pic.BlipFill.Blip.Descendants<Duotone>().FirstOrDefault();
                                        if (duotoneTemp.Descendants<PresetColor>().FirstOrDefault() != null
                                            || duotoneTemp.Descendants<SystemColor>().FirstOrDefault() != null
                                            || duotoneTemp.Descendants<SchemeColor>().FirstOrDefault() != null
                                            || duotoneTemp.Descendants<DocumentFormat.OpenXml.Drawing.HslColor>().FirstOrDefault() != null
                                            || duotoneTemp.Descendants<RgbColorModelHex>().FirstOrDefault() != null
                                            || duotoneTemp.Descendants<RgbColorModelPercentage>().FirstOrDefault() != null)
                                        {
                                            ksAnswerTemp.KsAnswerTxt = "true";
                                            return ksAnswerTemp;
                                        }
                                    }
                                    // No duotone, or a duotone without any of those colours,
                                    // yields false.
                                    ksAnswerTemp.KsAnswerTxt = "false";
                                    return ksAnswerTemp;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        // Reached when the master has fewer than PicFrame pictures or PicFrame is
                        // below 1.
                        ksAnswerTemp.ErrInfo = "未找到母版中的图片" ;
                    }
                }
            }
            return ksAnswerTemp;
        }
    }
}
