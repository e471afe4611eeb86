/*
 * Reads one background property of a single slide from a candidate's .pptx file and returns it as
 * a string answer. The property key is parsed into PptTransitionEnum. Only PresetTexture and
 * GradientPath are actually read. Other known keys get a description saying they are not parsed,
 * and unknown keys get an error. The slide is found through the presentation's slide id list using
 * the 1-based SlideNum. A picture fill is summarized by the image's pixel size and byte length,
 * and a gradient fill by its shade-to-title flag, path type or linear form.
 */
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using Ionic.Zip;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml
{
    public class PptParseParamOfTransitionXml : AbstractPptParseParamOfTransition
    {
        /// <summary>
        /// Relationship type the embedded part must carry to be read as a picture; a part with any
        /// other type is skipped and the answer stays empty.
        /// </summary>
        private const string imageRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image";

        private ILogger log = LoggerClient.GetLogger("PptParseParamOfTransitionXml");

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {

            // The answer source must be the path of the candidate's presentation file; a
            // non-string or empty value throws rather than returning an error answer.
            string ksPath = obj as string;
            if (string.IsNullOrEmpty(ksPath))
            {
                log.Debug("考生目标文件为空");
                throw new IllegalMarkParamException("PptParseParamOfTransitionXml", "目标文件为空！");
            }

            PptTransitionEnum transitionPropkey = PptTransitionEnum.NotSupport;
            // Parsing ignores case. A key that matches no enum name, or is null, makes Parse throw
            // and becomes NotSupport, which is returned as an error answer without opening the
            // file.
            try
            {
                transitionPropkey = (PptTransitionEnum)Enum.Parse(typeof(PptTransitionEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                transitionPropkey = PptTransitionEnum.NotSupport;
            }

            KsAnswerOfString ksAnswerStr = new KsAnswerOfString();
            if (transitionPropkey == PptTransitionEnum.NotSupport)
            {
                ksAnswerStr.ErrInfo = "不支持的属性类型！";
                return ksAnswerStr;
            }

            // Opened read-only. If the presentation part or its slide id list is missing, the
            // method returns an answer with neither text nor error set.
            using (PresentationDocument doc = PresentationDocument.Open(ksPath, false))
            {
                PresentationPart pp = doc.PresentationPart;
                if (pp != null && pp.Presentation != null)
                {
                    SlidePart currentSlidePart = null;
                    DocumentFormat.OpenXml.Presentation.Presentation presentation = pp.Presentation;

                    if (presentation.SlideIdList != null)
                    {
                        var slideIdList = presentation.SlideIdList.ChildElements;
                        // SlideNum is 1-based: with 3 slides, SlideNum 3 reads index 2 and
                        // SlideNum 4 is rejected here.
                        if (SlideNum > slideIdList.Count)
                        {
                            ksAnswerStr.ErrInfo = "SlideNum个数'" + SlideNum + "'大于考生作答幻灯片数量'" + slideIdList.Count + "'。";
                            log.Debug(ksAnswerStr.ErrInfo);
                            return ksAnswerStr;
                        }

                        string relId = (slideIdList[SlideNum - 1] as SlideId).RelationshipId;
                        currentSlidePart = (SlidePart)pp.GetPartById(relId);
                        if (transitionPropkey == PptTransitionEnum.PresetTexture)
                        {
                            // Takes the first Drawing-namespace BlipFill anywhere in the slide
                            // tree, then follows its embed relationship id to the slide's child
                            // part.
                            var bf = currentSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Drawing.BlipFill>().FirstOrDefault();
                            if (bf != null && bf.Blip != null && bf.Blip.Embed != null && bf.Blip.Embed.HasValue)
                            {
                                var ip = currentSlidePart.Parts.FirstOrDefault(p => p.RelationshipId == bf.Blip.Embed.Value);
                                if (ip != null)
                                {
                                    if (ip.OpenXmlPart.RelationshipType == imageRelationshipType)
                                    {
                                        // Zip entry names have no leading slash, so a part URI
                                        // like /ppt/media/image1.png becomes ppt/media/image1.png.
                                        // The package is reopened as a zip to reach the entry's
                                        // raw bytes.
                                        var path = ip.OpenXmlPart.Uri.OriginalString.TrimStart('/');
                                        using (var zipFile = ZipFile.Read(ksPath))
                                        {
                                            using (var stream = new MemoryStream())
                                            {
                                                zipFile[path].Extract(stream);
                                                // Rewinds after extraction so Image.FromStream reads
                                                // from the start; stream.Length is the extracted
                                                // byte count.
                                                stream.Position = 0;
                                                using (var img = Image.FromStream(stream))
                                                {
                                                    string imgWidth = img.Width.ToString();
                                                    string imgHeight = img.Height.ToString();
                                                    string streamLength = stream.Length.ToString();
                                                    // Format is width*height bytes, e.g. a 640x480 image
                                                    // of 20480 bytes gives "640*480 20480".
                                                    ksAnswerStr.KsAnswerTxt = string.Format("{0}*{1} {2}", imgWidth, imgHeight, streamLength);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ksAnswerStr.ErrInfo = "没有设置背景或背景设置错误";
                            }
                        }
                        else if (transitionPropkey == PptTransitionEnum.GradientPath)
                        {
                            GradientFill gf = currentSlidePart.Slide.Descendants<GradientFill>().FirstOrDefault();
                            if (gf != null)
                            {
                                DocumentFormat.OpenXml.Presentation.BackgroundProperties bg = currentSlidePart.Slide.Descendants<DocumentFormat.OpenXml.Presentation.BackgroundProperties>().FirstOrDefault();
                                // Checked in order: the shade-to-title flag on the first
                                // BackgroundProperties, then a path gradient's path type, then
                                // "Linear". If none applies, the text stays unset with no error.
                                if (bg != null && bg.ShadeToTitle != null && bg.ShadeToTitle.Value.ToString() == "True")
                                {
                                    ksAnswerStr.KsAnswerTxt = "ShadeToTitle";
                                }
                                else
                                {
                                    PathGradientFill pf = gf.Descendants<PathGradientFill>().FirstOrDefault();
                                    if (pf != null && pf.Path != null)
                                    {
                                        ksAnswerStr.KsAnswerTxt = pf.Path.Value.ToString();
                                    }
                                    else
                                    {
                                        var line = gf.Descendants<LinearGradientFill>().FirstOrDefault();
                                        if (line != null)
                                            ksAnswerStr.KsAnswerTxt = "Linear";
                                    }
                                }
                            }
                            else
                            {
                                ksAnswerStr.ErrInfo = "没有设置背景或背景设置错误";
                            }
                        }
                        else
                        {
                            // A known key with no reader here gets a description only, leaving
                            // text and error empty.
                            ksAnswerStr.KsAnswerDescription = "目前尚未对【" + transitionPropkey.ToString() + "】属性进行解析。";
                        }
                    }
                }

            }

            return ksAnswerStr;
        }      


    }
}
