/*
 * Reads a SmartArt-related property from a PowerPoint file through the Open XML SDK and returns it
 * as a string answer. GetKsAnswer takes the file path and maps OpvbKey.PropKey to a
 * PptSmartArtEnum value. It then opens the package read-only and finds the slide at the 1-based
 * SlideNum. Two hyperlink kinds search that slide's SmartArt data points for one whose text
 * contains Find, then report its click action or its link target. The sequence kind reads the
 * slide's animation build settings instead. Lookup failures come back through ErrInfo, but an
 * empty path throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using System.Linq;
using DrawingA = DocumentFormat.OpenXml.Drawing;
using Op = DocumentFormat.OpenXml;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using DocumentFormat.OpenXml;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml
{
    public class PptParseParamOfSmartArtXml : AbstractPptParseParamOfSmartArt
    {
        /// <summary>
        /// Used only to log the empty-path case before the exception is thrown.
        /// </summary>
        ILogger log = LoggerClient.GetLogger("PptParseParamOfSmartArtXml");
        /// <summary>
        /// obj must be the answer file path as a string; anything else, or an empty string, counts
        /// as missing and ends in IllegalMarkParamException.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            string strFilePath = obj as string;
            if (string.IsNullOrEmpty(strFilePath))
            {
                log.Debug("考生目标文件为空");
                throw new IllegalMarkParamException("PptParseParamOfSmartArtXml", "目标文件为空！");
            }

            PptSmartArtEnum eType = PptSmartArtEnum.NotSupport;
            try 
            {
                // The parse ignores case. An unknown name, or a null PropKey or OpvbKey, throws
                // inside the try, and the catch maps it to NotSupport.
                eType = (PptSmartArtEnum)Enum.Parse(typeof(PptSmartArtEnum), OpvbKey.PropKey, true);
            }
            catch(Exception ex)
            {
                eType = PptSmartArtEnum.NotSupport;
            }
            KsAnswerOfString ka = new KsAnswerOfString();
            if (eType == PptSmartArtEnum.NotSupport) 
            {
                ka.ErrInfo = "不支持的属性类型！";
                return ka;
            }
            // The using block disposes the package on every return inside it, including the early
            // error returns.
            using (PresentationDocument pDoc = PresentationDocument.Open(strFilePath, false))
            {
                PresentationPart presentationPart = pDoc.PresentationPart;
                if (presentationPart == null)
                {
                    ka.ErrInfo = "打开文件‘" + strFilePath +"’出错";
                    return ka;
                }

                string presentationPartPath = "/ppt/slides/slide" + this.SlideNum.ToString() + ".xml";

                Presentation presentation = presentationPart.Presentation;
                // SlideIdList lists slides in presentation order, so SlideNum is treated as
                // 1-based: SlideNum 3 reads slideIds[2], and a SlideNum above the count is
                // rejected just below.
                OpenXmlElementList slideIds = presentation.SlideIdList.ChildElements;
                int slideCount = slideIds.Count;
                if (this.SlideNum > slideCount)
                {
                    ka.ErrInfo = "未在文件中找到指定的幻灯片！";
                    return ka;
                }

                if (eType == PptSmartArtEnum.SmartArthlinkClick || eType == PptSmartArtEnum.SmartArthlinkClickUri)
                {
                    SlideId slideId = slideIds[this.SlideNum - 1] as SlideId;
                    StringValue relationshipId = slideId.RelationshipId;
                    // Each SlideId holds only a relationship id, so the actual SlidePart is
                    // resolved through the presentation part's relationships.
                    SlidePart slidePart =  presentationPart.GetPartById(relationshipId) as SlidePart;
                    IEnumerable<DiagramDataPart> diagramDataParts = slidePart.DiagramDataParts;
                    if (diagramDataParts.Count() > 0)
                    {
                        foreach(DiagramDataPart diagramDataPart in diagramDataParts)
                        {
                            // Data parts without a PointList are skipped rather than treated as a
                            // failure.
                            if (diagramDataPart.DataModelRoot.PointList != null)
                            {
                                int iPointListCount = diagramDataPart.DataModelRoot.PointList.ChildElements.Count;
                                for (int idp = 0; idp < iPointListCount; idp++)
                                {
                                    // Only points whose subtree contains a click hyperlink are
                                    // considered; points that only carry text are passed over.
                                    if (diagramDataPart.DataModelRoot.PointList.ChildElements[idp].Descendants<Op.Drawing.HyperlinkOnClick>().FirstOrDefault() != null)
                                    {
                                        // InnerText joins all descendant text of the point, so
                                        // formatting runs inside it do not split the match.
                                        string strTaxt = diagramDataPart.DataModelRoot.PointList.ChildElements[idp].InnerText;
                                        if (!string.IsNullOrEmpty(strTaxt))
                                        {
                                            // The text is trimmed and lowercased before the
                                            // substring test, so a match depends on Find already
                                            // being lowercase. For example, " Home Page " becomes
                                            // "home page" and matches Find "home".
                                            if (strTaxt.Trim().ToLower().Contains(this.Find))
                                            {
                                                if (eType == PptSmartArtEnum.SmartArthlinkClick) 
                                                {
                                                    Op.Drawing.HyperlinkOnClick hlClick = diagramDataPart.DataModelRoot.PointList.ChildElements[idp].Descendants<Op.Drawing.HyperlinkOnClick>().FirstOrDefault();
                                                    // A hyperlink without an Action attribute yields an
                                                    // empty answer, not an error.
                                                    ka.KsAnswerTxt = hlClick.Action != null ? hlClick.Action.Value.ToString() : ""; 
                                                }
                                                else if(eType == PptSmartArtEnum.SmartArthlinkClickUri)
                                                {
                                                    // SmartArthlinkClickUri resolves the hyperlink
                                                    // relationship to the external or target part's URI.
                                                    string relationshipUri = diagramDataPart.DataModelRoot.PointList.ChildElements[idp].Descendants<Op.Drawing.HyperlinkOnClick>().FirstOrDefault().Id.Value.ToString();
                                                    // The HyperlinkOnClick Id is a relationship id of
                                                    // the diagram data part. External hyperlink
                                                    // relationships are checked first; if none has that
                                                    // id, it is resolved as a part relationship instead.
                                                    HyperlinkRelationship hlRel = diagramDataPart.HyperlinkRelationships.FirstOrDefault(r => r.Id == relationshipUri);
                                                    ka.KsAnswerTxt = hlRel != null ? hlRel.Uri.ToString() : diagramDataPart.GetPartById(relationshipUri).Uri.ToString();
                                                }                                                
                                                // The first matching point ends the search, so later
                                                // points and later diagram data parts are never
                                                // examined.
                                                return ka;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reached when no diagram data part exists, or when no hyperlinked point's
                    // text contains Find.
                    ka.ErrInfo = "未找到指定的链接";
                    return ka;
                }

                // 动画顺序
                // http://msdn.microsoft.com/en-us/library/documentformat.openxml.presentation.timing.aspx
                // SmartArt动画属性
                // 代表smartart元素在ppt中动画序列，timing中所代表的内容对应以下实例
                // http://msdn.microsoft.com/en-us/library/documentformat.openxml.presentation.buildgraphics.aspx

                if (eType == PptSmartArtEnum.SmartArtEffectOptions_Sequence)
                {
                    string strAnimateResult = "";
                    // Resolves the slide the same way as the hyperlink branch, through the 1-based
                    // index and the relationship id.
                    SlidePart slidePart = presentationPart.GetPartById((slideIds[this.SlideNum - 1] as SlideId).RelationshipId) as SlidePart;
                    Timing timing = slidePart.Slide.Descendants<Timing>().FirstOrDefault();
                    // Only the first BuildGraphics anywhere in the slide's timing is read,
                    // whichever SmartArt shape it belongs to.
                    if (timing != null && timing.Descendants<BuildGraphics>().FirstOrDefault() != null)
                    {
                        BuildGraphics buildGraphics = timing.Descendants<BuildGraphics>().FirstOrDefault();
                        // A BuildAsOne child means the graphic animates as a single object, and it
                        // takes precedence over any diagram build settings.
                        if (buildGraphics.BuildAsOne != null)
                        {
                            strAnimateResult = "作为一个对象";
                        }
                        else if (buildGraphics.BuildSubElement.BuildDiagram != null)
                        {
                            // http://msdn.microsoft.com/en-us/library/documentformat.openxml.presentation.builddiagram.aspx
                            /*
                             Attributes
                              Build	Optional	Title	Specifies the DiagramBuildStepValues used to animate the diagram graphic.
                              Namespace:	DocumentFormat.OpenXml.Presentation.
                              Type:	EnumValue<DiagramBuildStepValues>
                              Version:	Office 2007/10
                              DropAllText	Optional	Title	When True, remove pasted text when drawing the diagram. The default setting is False.  
                              Namespace:	DocumentFormat.OpenXml.Presentation
                              Type:	BooleanValue
                              Version:	Office 2007/10
                            */
                            if (buildGraphics.BuildSubElement.BuildDiagram.Build == null)
                            {
                                // A BuildDiagram element with no Build attribute is reported with
                                // its own label, separate from the listed step values.
                                strAnimateResult = "整批发送";
                            }
                            else
                            {
                                // Only the strings "one", "lvlAtOnce" and "lvlOne" map to labels;
                                // any other value leaves strAnimateResult empty.
                                switch (buildGraphics.BuildSubElement.BuildDiagram.Build.Value.ToString())
                                {
                                    case "one":
                                        strAnimateResult = "逐个";
                                        break;
                                    case "lvlAtOnce":
                                        strAnimateResult = "一次级别";
                                        break;
                                    case "lvlOne":
                                        strAnimateResult = "逐个级别";
                                        break;
                                }
                            }
                        }
                    }
                    // With no timing or no BuildGraphics, the answer text is an empty string and
                    // ErrInfo stays unset, so the caller sees an empty answer rather than an
                    // error.
                    ka.KsAnswerTxt = strAnimateResult;
                    return ka;
                } 
            }
            // Reached for enum values that neither branch handles; the answer then has neither
            // text nor ErrInfo.
            return ka;
        }
    }
}
