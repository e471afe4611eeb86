/*
 * Answers picture-related grading queries against the main document part of a .docx read with the
 * Open XML SDK. The property key is parsed without regard to case into WordPictureEnu, and an
 * unknown key returns an error answer at once. PictureName returns the full name of the first
 * picture whose name contains Pic_Name, ignoring case, and searches the run children of each
 * paragraph in order. The other modes scan every pic:pic element in the body and match Pic_Name
 * case-sensitively against the picture's name or description. Answers are "true"/"false" strings,
 * a picture count, or the matched name, which is empty when nothing matches.
 */
using System;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using System.Linq;
using DocumentFormat.OpenXml;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml
{
    public class WordParseParamOfPictureXml : AbstractWordParseParamOfFormatPicture
    {
        #region 获取题库的值
        /// <summary>
        /// 得到KsAnswer
        /// </summary>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswerOfIString = new KsAnswerOfString();

            // Only a MainDocumentPart is accepted; any other object, or null, leads to the
            // exception.
            MainDocumentPart mainDoc = obj as MainDocumentPart;
            if (mainDoc == null)
            {
                throw new IllegalMarkParamException("WordParseParamOfDocumentXml", "不是要求的WordprocessingDocument(OpenXml)类型");
            }

            WordPictureEnu iPt = WordPictureEnu.NotSupport;
            try
            {
                // Every parse failure is mapped to NotSupport, which the check below turns into an
                // error answer.
                iPt = (WordPictureEnu)Enum.Parse(typeof(WordPictureEnu), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                iPt = WordPictureEnu.NotSupport;
            }

            if (iPt == WordPictureEnu.NotSupport)
            {
                ksAnswerOfIString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfIString;
            }

            Document doc = mainDoc.Document;

            string result = "";

            if (iPt == WordPictureEnu.PictureName)
            {
                Body body = doc.Body;
                //获取段落总数
                int paraCount = body.Descendants<Paragraph>().Count();


                for (int i = 0; i < paraCount; i++)
                {
                    // Each access re-runs the Descendants query and takes element i; since i is
                    // below paraCount, the element exists.
                    int chCount = body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements.Count;

                    // Once a name has been found, these checks leave the outer loops, because the
                    // break further down only exits the k loop.
                    if (!string.IsNullOrEmpty(result)) break;

                    for (int j = 0; j < chCount; j++)
                    {
                        if (!string.IsNullOrEmpty(result)) break;

                        // Only direct run children of the paragraph, with local name r, are
                        // inspected for pictures.
                        if (body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements[j].LocalName == "r")
                        {
                            int dwgCount = body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements[j].Descendants<DocumentFormat.OpenXml.Drawing.Pictures.Picture>().Count();
                            if (dwgCount > 0)     //存在图片标记
                            {
                                for (int k = 0; k < dwgCount; k++)
                                {
                                    DocumentFormat.OpenXml.Drawing.Pictures.Picture pic = body.Descendants<Paragraph>().ElementAtOrDefault(i).ChildElements[j].Descendants<DocumentFormat.OpenXml.Drawing.Pictures.Picture>().ElementAt(k);

                                    // The match is case-insensitive containment; for example, a
                                    // Pic_Name of "pic" matches the name "Picture 1".
                                    if (pic.NonVisualPictureProperties.NonVisualDrawingProperties.Name.ToString().ToLower().Contains(Pic_Name.ToLower()))
                                    {
                                        // The StringValue name is converted implicitly to a plain
                                        // string and kept as the answer.
                                        result = pic.NonVisualPictureProperties.NonVisualDrawingProperties.Name;
                                        break;
                                    }

                                }

                            }
                        }
                    }
                }

                // Stays empty when no picture name matched.
                ksAnswerOfIString.KsAnswerTxt = result;
            }
            else
            {
                if (iPt == WordPictureEnu.IsPictureExist)
                {
                    // The answer defaults to "false" and changes only when a matching picture is
                    // found.
                    ksAnswerOfIString.KsAnswerTxt = "false";
                    foreach (var p in doc.Body.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.Picture>())
                    {
                        // Takes the first non-visual drawing properties under the picture;
                        // pictures without them, or without a name, are skipped.
                        DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties nvdp = p.NonVisualPictureProperties.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties>().FirstOrDefault();
                        if (nvdp != null && nvdp.Name != null)
                        {
                            // A case-sensitive substring match against the name, or against the
                            // description when one is present.
                            if (nvdp.Name.Value.Contains(Pic_Name) || (nvdp.Description != null && nvdp.Description.Value.Contains(Pic_Name)))
                            {
                                result = "true";
                                ksAnswerOfIString.KsAnswerTxt = result;
                                break;
                            }
                        }
                    }
                }
                else if (iPt == WordPictureEnu.IsPictureArtEffect)  //艺术效果
                {
                    ksAnswerOfIString.KsAnswerTxt = "false";
                    foreach (var p in doc.Body.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.Picture>())
                    {
                        DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties nvdp = p.NonVisualPictureProperties.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties>().FirstOrDefault();


                        if (nvdp != null && nvdp.Name != null)
                        {
                            if (nvdp.Name.Value.Contains(Pic_Name) || (nvdp.Description != null && nvdp.Description.Value.Contains(Pic_Name)))
                            {
                                // An Office 2010 image-properties element inside a blip extension
                                // is taken as the sign that an artistic effect is applied.
                                DocumentFormat.OpenXml.Drawing.BlipExtension be = p.Descendants<DocumentFormat.OpenXml.Drawing.BlipExtension>().FirstOrDefault();

                                if (be != null && be.Descendants<DocumentFormat.OpenXml.Office2010.Drawing.ImageProperties>().Count() > 0)
                                {
                                    ksAnswerOfIString.KsAnswerTxt = "true";
                                    break;
                                }
                            }
                        }
                    }

                }
                else if (iPt == WordPictureEnu.PictureCount)
                {
                    // Counts every picture element in the body, with no filtering by name.
                    ksAnswerOfIString.KsAnswerTxt = doc.Body.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.Picture>().Count().ToString();
                }
                else if (iPt == WordPictureEnu.PictureStyleFlag)
                {
                    ksAnswerOfIString.KsAnswerTxt = "false";
                    foreach (var p in doc.Body.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.Picture>())
                    {
                        DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties nvdp = p.NonVisualPictureProperties.Descendants<DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties>().FirstOrDefault();
                        if (nvdp != null && nvdp.Name != null)
                        {
                            if (nvdp.Name.Value.Contains(Pic_Name) || (nvdp.Description != null && nvdp.Description.Value.Contains(Pic_Name)))
                            {
                                // Any effect list in the picture's shape properties counts, even
                                // an empty one. There is no break, so a later picture cannot reset
                                // the answer to false.
                                DocumentFormat.OpenXml.Drawing.EffectList el = p.ShapeProperties.Descendants<DocumentFormat.OpenXml.Drawing.EffectList>().FirstOrDefault();
                                if (el != null)
                                    ksAnswerOfIString.KsAnswerTxt = "true";
                            }
                        }
                    }


                }
            }

            return ksAnswerOfIString;
        }
        #endregion

    }
}
