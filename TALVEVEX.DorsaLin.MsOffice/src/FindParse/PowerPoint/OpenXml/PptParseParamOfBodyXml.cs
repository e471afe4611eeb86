/*
 * Answers one PowerPoint check on a candidate's file given by path, with the check chosen by
 * parsing OpvbKey.PropKey. Three keys are handled: whether a file named by Find sits beside the
 * target file, how many distinct theme names the package holds other than Find, and whether a
 * given slide carries its own background properties. The theme count reads the package as a plain
 * zip and parses each theme part with XmlDocument, using GetThemeNotRepeatNums to pull the name.
 * The background check opens the file through the Open XML SDK instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using System.IO;
using Ionic.Zip;
using System.Xml;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml
{
    /// <summary>
    /// 查找正文中的文本
    /// </summary>
    public class PptParseParamOfBodyXml : AbstractPptParseParamOfBody
    {
        ILogger log = LoggerClient.GetLogger("PptParseParamOfBodyXml");
        /// <summary>
        /// 得到KS答案
        /// </summary>
        /// <param name="obj">考生目标文件的路径</param>
        /// <param name="scoringResourcePath">信息资源路径</param>
        /// <returns>Ks答案</returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            var targetFile = obj as string;

            // A null obj, or one that is not a string, also ends here, because the as cast yields
            // null.
            if (string.IsNullOrEmpty(targetFile))
            {
                log.Debug("考生目标文件为空");
                throw new IllegalMarkParamException("PptParseParamOfBodyXml", "目标文件为空！");
            }

            var ocp = PptBodyEnum.NotSupport;
            try
            {
                // Case is ignored; a null, empty or unknown key throws and is caught below, so
                // every parse failure becomes NotSupport instead of reaching the caller.
                ocp = (PptBodyEnum)Enum.Parse(typeof(PptBodyEnum)
                    , this.OpvbKey.PropKey,true);
            }
            catch (Exception)
            {
                ocp = PptBodyEnum.NotSupport;
            }

            IKsAnswer ks = new KsAnswerOfString();

            if (ocp == PptBodyEnum.NotSupport)
            {
                ((KsAnswerOfString)ks).ErrInfo = "不支持的属性类型！";
                return ks;
            }

            // The theme branch fills kp and reaches the final return, while the other two branches
            // return ks directly.
            IKsAnswer kp = new KsAnswerOfString();

            if (ocp == PptBodyEnum.IsExistFile)
            {
                // Find is taken as a name relative to the target file's folder, e.g. a target
                // inside folder exam with Find b.jpg checks exam/b.jpg.
                string parseFullPath = Path.Combine(Path.GetDirectoryName(targetFile), this.Find);
                if (File.Exists(parseFullPath))
                {
                    ((KsAnswerOfString)ks).KsAnswerTxt = "true";
                    ((KsAnswerOfString)ks).KsAnswerDescription = "文件存在。";
                }
                else
                {
                    ((KsAnswerOfString)ks).KsAnswerTxt = "false";
                    ((KsAnswerOfString)ks).KsAnswerDescription = "文件不存在。";
                }
                return ks;
            }
            else if (ocp == PptBodyEnum.ThemeNotRepeatNums)
            {

                string strMaybePattern = "ppt/theme/theme";
                string strEndPattern = ".xml";

                List<string> themeList = new List<string>();

                XmlDocument xmlDoc;
                string zipMaybePath;

                using (ZipFile zipFile = ZipFile.Read(targetFile))
                {
                    foreach (string entryName in zipFile.EntryFileNames)
                    {
                        // Names shorter than the prefix are skipped first so that Substring cannot
                        // run past the end; any name that passes is also long enough for the
                        // suffix test.
                        if (string.IsNullOrEmpty(entryName) || entryName.Length < strMaybePattern.Length)
                            continue;

                        if (!strMaybePattern.Equals(entryName.Substring(0,strMaybePattern.Length),StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        if (!strEndPattern.Equals(entryName.Substring(entryName.Length - strEndPattern.Length),StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        using (MemoryStream ms = new MemoryStream())
                        {
                            zipFile[entryName].Extract(ms);
                            xmlDoc = new XmlDocument();
                            // Extract leaves the stream at its end; without rewinding, Load would
                            // read no content.
                            ms.Position = 0;
                            xmlDoc.Load(ms);
                            zipMaybePath = GetThemeNotRepeatNums(xmlDoc);
                            // Example: themes named A, A and B with Find set to B give a list
                            // holding only A and a count of 1; names are compared with Find
                            // ignoring case, but duplicates are matched exactly.
                            if (zipMaybePath != null && !zipMaybePath.Equals(this.Find, StringComparison.OrdinalIgnoreCase))
                            {
                                if (!themeList.Contains(zipMaybePath))
                                    themeList.Add(zipMaybePath);
                            }
                        }//结束using (MemoryStream ms = new MemoryStream())


                    }//结束foreach (string entryName in zipFile.EntryFileNames)

                }//结束using (ZipFile zipFile = ZipFile.Read(targetFile))

                ((KsAnswerOfString)kp).KsAnswerTxt = themeList.Count.ToString();
                log.Debug("不重复的主题数量为'" + themeList.Count.ToString()+"'，列表如下:");
                log.Debug(string.Join("||", themeList.ToArray()));
            }
            else if (ocp == PptBodyEnum.HasBackgroundPr)
            {
                using (PresentationDocument document = PresentationDocument.Open(targetFile, false))
                {
                    var pPart=document.PresentationPart;
                    if (pPart != null && pPart.Presentation != null)
                    {
                        // A missing slide list counts as zero slides, so any SlideNum of 1 or more
                        // is reported through ErrInfo.
                        var lstSlideId = pPart.Presentation.SlideIdList != null ? pPart.Presentation.SlideIdList.ChildElements : null;
                        int lstSlideIdCount = lstSlideId != null ? lstSlideId.Count() : 0;
                        if (this.SlideNum > lstSlideIdCount)
                        {
                            ((KsAnswerOfString)ks).ErrInfo = "幻灯片总数为:" + lstSlideIdCount.ToString() + ",题目要求在第" + this.SlideNum.ToString() + "个幻灯片中查找";
                            return ks;
                        }

                        // SlideNum is 1-based over the slide id list in presentation order; the
                        // id's relationship id then resolves to the slide part.
                        string sldSlideId = ((SlideId)lstSlideId[this.SlideNum - 1]).RelationshipId;
                        SlidePart sPart = (SlidePart)pPart.GetPartById(sldSlideId);

                        // Only the slide's own XML is searched, so a background set only on its
                        // layout or master gives false.
                        if (sPart.Slide.Descendants<BackgroundProperties>().FirstOrDefault() != null)
                        {
                            ((KsAnswerOfString)ks).KsAnswerTxt = "true";
                            return ks;
                        }

                    }//结束 if (pPart != null && pPart.Presentation != null)

                }//结束using (PresentationDocument document = PresentationDocument.Open(targetFile, false))

                ((KsAnswerOfString)ks).KsAnswerTxt = "false";
                return ks;
            }//结束if (ocp == PptBodyEnum.HasBackgroundPr)

            return kp;

        }//结束GetKsAnswer

        /// <summary>
        /// 获取主题的Name名称
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private string GetThemeNotRepeatNums(XmlDocument xmlDoc)
        {
            string patStr = "a:theme";
            string propName = "name";
            // 创建名称表
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xmlDoc.NameTable);
            // 添加要用到的命名空间(而不是全部：不创建不会抛出不能解析命名空间异常)
            nsMgr.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");


            // The relative path matches only when the document's root element is a:theme in the
            // DrawingML namespace; any other root gives null, and the caller does not count that
            // part.
            XmlNode themeNode=xmlDoc.SelectSingleNode(patStr, nsMgr);

            XmlElement themeElem = themeNode as XmlElement;
            if (themeElem == null)
                return null;

            // The root's name attribute is the key the caller uses to count distinct themes.
            return themeElem.GetAttribute(propName);

        }
    }
}
