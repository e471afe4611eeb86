/*
 * Reads one animation setting from a candidate's PowerPoint file through Open XML and returns it
 * as string answer text. GetKsAnswer turns the rule's property key into a setting kind, opens the
 * file named by obj read-only, and resolves the slide given by SlideNum through the slide id list.
 * For the build-by-level kind it takes the id of the TextFrame-th graphic frame and finds the
 * matching build entry in the slide's timing tree. For the effect-filter kind it reads the first
 * animate effect's filter. An unknown key or a too-large SlideNum is reported through ErrInfo; an
 * empty path throws.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using System;
using System.Linq;
using BuildDiagram = DocumentFormat.OpenXml.Drawing.BuildDiagram;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml
{
    public class PptParseParamOfAnimationSettingXml : AbstractPptParseParamOfAnimationSetting
    {//Xml 自动化容器类
        /// <summary>
        /// Logger named after this class, used to record why an answer could not be produced.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("PptParseParamOfAnimationSettingXml");
        /// <summary>
        /// Reads one animation property and returns it as a KsAnswerOfString. An unknown key, a
        /// too-large SlideNum and a file with no slide list come back as an answer, not as an
        /// exception.
        /// </summary>
        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            //必须明确类型才好对xml的node进行定位
            string testeeFilePath = obj as string;
            // An obj that is not a string also lands here, because the as cast yields null.
            if (string.IsNullOrEmpty(testeeFilePath))
            {
                log.Debug("考生目标文件为空");
                throw new IllegalMarkParamException("PptParseParamOfAnimationSettingXml", "目标文件为空！");
            }

            PptAnimationSettingEnum dicOfResultKey = PptAnimationSettingEnum.NotSupport;
            try
            {
                // Matches the rule's property key against the enum names, ignoring case; an
                // unknown name makes Enum.Parse throw, and the catch turns it into NotSupport.
                dicOfResultKey = (PptAnimationSettingEnum)Enum.Parse(typeof(PptAnimationSettingEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                dicOfResultKey = PptAnimationSettingEnum.NotSupport;
            }
            // The answer is created before the key check, so every outcome, errors included,
            // returns the same answer type.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            if (dicOfResultKey == PptAnimationSettingEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            // The file is opened read-only, since this method only reads from it.
            using (PresentationDocument package = PresentationDocument.Open(testeeFilePath, false))
            {
                PresentationPart presentationPart = package.PresentationPart;
                #region 检查结果集，并返回
                // With no presentation part, the answer is returned with neither text nor error
                // set.
                if (presentationPart != null && presentationPart.Presentation != null)
                {
                    var result = "";
                    BuildGraphics buildGrap = new BuildGraphics();
                    SlidePart slidePart = null;
                    DocumentFormat.OpenXml.Presentation.Presentation thepres = presentationPart.Presentation;
                    #region 取得相应的SlidePart
                    if (thepres.SlideIdList != null)
                    {
                        var slideIdListOfElement = thepres.SlideIdList.ChildElements;
                        // SlideNum is counted from 1: with 3 slides, SlideNum 3 reads index 2, and
                        // SlideNum 4 stops here with both counts in ErrInfo.
                        if (SlideNum > slideIdListOfElement.Count)
                        {
                            ksAnswer.ErrInfo = "SlideNum个数'" + SlideNum + "'大于考生作答幻灯片数量'" + slideIdListOfElement.Count + "'。";
                            log.Debug(ksAnswer.ErrInfo);
                            return ksAnswer;
                        }
                        string relationshipId = (slideIdListOfElement[SlideNum - 1] as SlideId).RelationshipId;
                        // Slide ids point at their slide parts through relationship ids, so the
                        // part is resolved by id rather than by its position in the package.
                        slidePart = (SlidePart)presentationPart.GetPartById(relationshipId);
                        #endregion
                        #region 读取相应动画属性
                        if (dicOfResultKey == PptAnimationSettingEnum.AnimBuildByLevelEffect)
                        {
                            string shapeIdValue = "";
                            //获取shape的id值
                            if (slidePart.Slide.Descendants<GraphicFrame>().FirstOrDefault() != null)
                            {
                                var cn = slidePart.Slide.Descendants<GraphicFrame>().Count();
                                // TextFrame is the 1-based position among all graphic frames on
                                // the slide; if it exceeds their count, shapeIdValue stays empty.
                                if (TextFrame <= cn)
                                {
                                    if (slidePart.Slide.Descendants<GraphicFrame>().ElementAt(TextFrame - 1).Descendants<NonVisualDrawingProperties>().FirstOrDefault() != null)
                                    {
                                        // The id comes from the frame's first non-visual drawing
                                        // properties, the same shape id that a BuildGraphics entry
                                        // names in its ShapeId.
                                        shapeIdValue = (string)slidePart.Slide.Descendants<GraphicFrame>().ElementAt(TextFrame - 1).Descendants<NonVisualDrawingProperties>().ElementAt(0).Id;
                                    }
                                }
                            }
                            //找到相应的BuildGraphics ShapeId 节点，比较值，判断属性
                            if (slidePart.Slide.Descendants<Timing>().FirstOrDefault() != null && slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>().FirstOrDefault() != null)
                            {
                                var cnt = slidePart.Slide.Descendants<Timing>().FirstOrDefault().Descendants<BuildGraphics>().Count();
                                int flag = 0;
                                if (cnt > 0)
                                {
                                    // Only the first Timing element is searched; the loop stops at
                                    // the first build entry whose ShapeId equals the frame's id
                                    // and leaves that entry in buildGrap.
                                    for (int i = 0; i < cnt; i++)
                                    {
                                        buildGrap = slidePart.Slide.Descendants<Timing>().FirstOrDefault()
                                                  .Descendants<BuildGraphics>().ElementAtOrDefault(i);
                                        if (buildGrap.ShapeId.Value.Equals(shapeIdValue))
                                        {
                                            flag = 1;
                                            break;
                                        }
                                    }
                                    // Without a match, flag stays 0 and result stays empty.
                                    if (flag == 1)
                                    {
                                        BuildAsOne builAsOne = new BuildAsOne();
                                        builAsOne = buildGrap.BuildAsOne;
                                        // A build-as-one entry wins. Otherwise the first diagram
                                        // build element decides: no build attribute gives All,
                                        // lvlAtOnce gives AtOnce, one gives one, and any other
                                        // value leaves result empty.
                                        if (builAsOne != null)
                                        {
                                            result = "AsOne";
                                        }
                                        else
                                        {
                                            if (buildGrap.Descendants<BuildDiagram>().FirstOrDefault() != null)
                                            {
                                                if (buildGrap.Descendants<BuildDiagram>().FirstOrDefault().Build == null)
                                                {
                                                    result = "All";
                                                }
                                                else
                                                {
                                                    if (buildGrap.Descendants<BuildDiagram>().FirstOrDefault().Build.Value.ToString().Equals("lvlAtOnce"))
                                                    {
                                                        result = "AtOnce";
                                                    }
                                                    else if (buildGrap.Descendants<BuildDiagram>().FirstOrDefault().Build.Value.ToString().Equals("one"))
                                                    {
                                                        result = "one";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (dicOfResultKey == PptAnimationSettingEnum.AnimEffectFilter)
                        {
                            //若没有效果选项，返回值为空
                            if (slidePart.Slide.Descendants<AnimateEffect>().FirstOrDefault() != null)
                            {
                                // Only the first animate effect on the slide is read, whichever
                                // shape it animates.
                                result = slidePart.Slide.Descendants<AnimateEffect>().First().Filter.ToString();
                            }
                        }
                        else if (dicOfResultKey == PptAnimationSettingEnum.AnimEffectOption_CombinText)
                        {
                        }
                        #endregion
                        // Key kinds with no branch above, including AnimEffectOption_CombinText,
                        // still set the answer text, as an empty string.
                        ksAnswer.KsAnswerTxt = result;
                    }
                    else
                    {
                        // Reached when the presentation has no slide id list; the answer then
                        // carries a description instead of text.
                        ksAnswer.KsAnswerDescription = "目前尚未对【" + dicOfResultKey.ToString() + "】属性进行解析。";
                    }
                }
                #endregion
            }
            return ksAnswer;
        }
    }
}
