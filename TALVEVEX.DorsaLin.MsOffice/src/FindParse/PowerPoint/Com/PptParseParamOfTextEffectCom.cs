/*
 * Reads one answer value for grading from a PowerPoint presentation COM object and returns it as a
 * KsAnswerOfString. GetKsAnswer maps OpvbKey.PropKey to a PptTextEffectEnum value and checks the
 * base-class SlideNum and ShapeNum against the slide's counts. It then branches on the enum to a
 * lookup that picks shapes by position, by contained text or by name, and reads a size, position,
 * text, preset, hyperlink, count or animation value. The two name-based animation queries are
 * handed to GetShapeAnimateByQry, which fills the same result object. Most problems come back as
 * ErrInfo text rather than exceptions, but a wrong input type throws and some COM read errors
 * propagate.
 */
using System;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint; //以避免与Com组件中的类型名称冲突
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// 按考生文件获取作答文本。以Com对象类封装为MSPowerPoint._Presentation类型。
    /// </summary>
    public class PptParseParamOfTextEffectCom : AbstractPptParseParamOfTextEffect
    {
        private ILogger log = LoggerClient.GetLogger("PptParseParamOfTextEffectCom");

        /// <summary>
        /// 从MSPowerPoint studentWork获取作答文本。
        /// 要求studentWork参数为MSPowerPoint._Presentation类型。
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The as cast gives null both for a null obj and for any other type, so the single
            // check below rejects both.
            MSPowerPoint._Presentation studentWork = obj as MSPowerPoint._Presentation;
            if (studentWork == null)
            {
                log.Fatal("不是要求的MSPowerPoint._Presentation类型");
                throw new CommonUtils.IllegalMarkParamException("PptParseParamOfTextEffectCom", "不是要求的MSPowerPoint._Presentation类型！");
            }
            // Logged before parsing, so the raw key can be seen in the log even when it fails to
            // map to an enum member.
            log.Debug("解析参数：'PropKey" + OpvbKey.PropKey + "';"
                 + "SlideNum=" + SlideNum + "';" + "'ShapeNum=" + ShapeNum + "';"
                 + "'TextCharactor=" + TextCharactor + "';");
            //将传入的属性转换为枚举类型
            PptTextEffectEnum propEnum = PptTextEffectEnum.NotSupport;
            try
            {
                // Parsing ignores case, so "isexists" and "IsExists" give the same member.
                // Enum.Parse also accepts a numeric string even when no member has that value. A
                // null or unknown name throws and is turned into NotSupport below.
                propEnum = (PptTextEffectEnum)Enum.Parse(typeof(PptTextEffectEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                log.Warning(OpvbKey.PropKey + "未成功转换成PptTextEffectEnum枚举！");
                propEnum = PptTextEffectEnum.NotSupport;
            }

            //若是特殊属性，则分别处理
            KsAnswerOfString ksResult = new KsAnswerOfString();
            if (propEnum == PptTextEffectEnum.NotSupport)
            {
                ksResult.ErrInfo = "不支持的属性类型！";
                return ksResult;
            }

            // PowerPoint's Slides collection is 1-based. For example, SlideNum 3 against a 2-slide
            // presentation stops here with ErrInfo.
            int iPageCount = studentWork.Slides.Count;
            log.Debug("考生作答指定的第" + SlideNum.ToString() + "个幻灯片,考生作答的幻灯片数量为：'" + iPageCount.ToString() + "'");
            if (iPageCount < SlideNum)
            {
                ksResult.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksResult;
            }

            MSPowerPoint.Slide wordPage = studentWork.Slides[SlideNum];
            int iShapeCount = wordPage.Shapes.Count;

            log.Debug("考生作答指定的第" + SlideNum.ToString() + "个幻灯片的图形数量为：'" + iShapeCount.ToString() + "'");
            // Only a ShapeNum above the count is rejected; zero or a negative value passes on and
            // means "search or take all" in the branches below.
            if (ShapeNum > iShapeCount)
            {
                ksResult.ErrInfo = "未在指定的位置找到图形！";
                log.Debug(ksResult.ErrInfo);
                return ksResult;
            }

            //获取作答文本到 txtResult
            string txtResult = string.Empty;


            #region 按新版需求，直接取作答文本
            if (propEnum == PptTextEffectEnum.IsExists)
            {
                // ShapeNum -1 or 0 scans all auto shapes and text placeholders and stops at the first
                // whose text contains TextCharactor. If none matches, KsAnswerTxt is left unset
                // and no ErrInfo is given.
                if (ShapeNum <= 0)
                {
                    foreach (MSPowerPoint.Shape p in wordPage.Shapes)
                    {
                        // The filter keeps auto shapes, and placeholders that have a text frame.
                        // Text boxes (msoTextBox), pictures and groups are passed over by this
                        // scan.
                        if (p.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                            || (p.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && p.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue))
                        {
                            bool isscore = StringCompareUtils.IsContainsString(p.TextEffect.Text, TextCharactor);
                            if (isscore)
                            {
                                ksResult.KsAnswerTxt = "true";
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Here ShapeNum indexes every shape on the slide, whatever its type, and the
                    // lookup sits outside the try, so a COM error from it leaves the method.
                    MSPowerPoint.Shape curShape = wordPage.Shapes[ShapeNum];
                    try
                    {

                        log.Debug("指定的图形类型为:'" + curShape.Type.ToString() + "'");

                        // Reading TextEffect on a shape that cannot supply it raises an exception.
                        // An ArgumentException is logged as an expected warning and any other
                        // exception as an error, and both reach the ErrInfo return below.
                        string sTextOfAnswer = curShape.TextEffect.Text;
                        bool isScore = StringCompareUtils.IsContainsString(sTextOfAnswer, TextCharactor);
                        // The answer is the string "true" or "false", not a bool.
                        ksResult.KsAnswerTxt = isScore ? "true" : "false";
                        log.Debug("考生作答为：'" + sTextOfAnswer + "'");
                        return ksResult;
                    }
                    catch (ArgumentException exArgument)
                    {
                        log.Warning("【正常捕获异常】读取指定图形的文本内容时出错，作答不是要求的图形。"
                                         + "异常信息为：" + exArgument.Message);
                    }
                    catch (Exception ex)
                    {
                        log.Error("读取指定图形的文本内容时出错，已捕获。异常信息为：" + ex.Message);
                    }
                    ksResult.ErrInfo = "从考生作答中按条件未获取作答文本！";
                    return ksResult;
                }
            }
            #endregion
            else if (propEnum == PptTextEffectEnum.ShapeTextEffectText || propEnum == PptTextEffectEnum.PresetShape
                                 || propEnum == PptTextEffectEnum.PresetTextEffect || propEnum == PptTextEffectEnum.ShapeWidth
                                 || propEnum == PptTextEffectEnum.ShapeHeight || propEnum == PptTextEffectEnum.ShapeLeft
                                 || propEnum == PptTextEffectEnum.ShapeTop || propEnum == PptTextEffectEnum.ShapeName
                                 || propEnum == PptTextEffectEnum.ShapeAnimDuration || propEnum == PptTextEffectEnum.ShapeAnimDelay
                                 || propEnum == PptTextEffectEnum.ShapeAnimEffect || propEnum == PptTextEffectEnum.ShapeAutoType)
            {
                // flag counts only shapes that pass the type filter further down, so there
                // ShapeNum is a position among auto shapes and text placeholders. For example,
                // with shapes [picture, auto shape, text placeholder], ShapeNum 2 picks the
                // placeholder, whereas Shapes[2] in the IsExists branch picks the auto shape.
                int flag = 0;
                StringBuilder sbResult = new StringBuilder();
                #region 查询文本框中是否含有作答文本
                // A non-empty TextCharactor picks the shape by its text and ignores ShapeNum; an
                // empty one picks by ShapeNum instead.
                if (!string.IsNullOrEmpty(this.TextCharactor))
                {
                    foreach (var item in wordPage.Shapes)
                    {
                        var p = (MSPowerPoint.Shape)item;
                        // The && chain stops early, so TextEffect is read only on shapes with a
                        // text frame. The match is a case-insensitive substring test, and the
                        // first shape in slide order wins.
                        if (p.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && p.TextEffect != null &&
                            !string.IsNullOrEmpty(p.TextEffect.Text) &&
                            p.TextEffect.Text.ToLower().Contains(this.TextCharactor.ToLower()))
                        {
                            // ShapeTextEffectText has no case in this chain, so a matching shape
                            // returns with KsAnswerTxt unset.
                            if (propEnum == PptTextEffectEnum.ShapeName)
                            {
                                ksResult.KsAnswerTxt = p.Name;
                            }
                            else if (propEnum == PptTextEffectEnum.ShapeAutoType)
                            {
                                // The answer is the enum member name of the auto shape type.
                                ksResult.KsAnswerTxt = p.AutoShapeType.ToString();
                            }
                            else if (propEnum == PptTextEffectEnum.PresetShape)
                            {
                                ksResult.KsAnswerTxt = p.TextEffect.PresetShape.ToString();
                            }
                            else if (propEnum == PptTextEffectEnum.PresetTextEffect)
                            {
                                ksResult.KsAnswerTxt = p.TextEffect.PresetTextEffect.ToString();
                            }
                            else if (propEnum == PptTextEffectEnum.ShapeWidth)
                            {
                                var su = p.TextFrame.TextRange.ActionSettings[MSPowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.SubAddress;
                                // PowerPoint reports shape size and position in points, and each
                                // value here is passed through PToCm before it is formatted as a
                                // string.
                                ksResult.KsAnswerTxt = MsOfficeCommon.MsOfficeConvert.PToCm(p.Width).ToString();
                            }
                            else if (propEnum == PptTextEffectEnum.ShapeHeight)
                            {
                                ksResult.KsAnswerTxt = MsOfficeCommon.MsOfficeConvert.PToCm(p.Height).ToString();
                            }
                            else if (propEnum == PptTextEffectEnum.ShapeLeft)
                            {
                                ksResult.KsAnswerTxt = MsOfficeCommon.MsOfficeConvert.PToCm(p.Left).ToString();
                            }
                            else if (propEnum == PptTextEffectEnum.ShapeTop)
                            {
                                ksResult.KsAnswerTxt = MsOfficeCommon.MsOfficeConvert.PToCm(p.Top).ToString();
                            }
                            else if (propEnum == PptTextEffectEnum.ShapeAnimDuration || propEnum == PptTextEffectEnum.ShapeAnimDelay || propEnum == PptTextEffectEnum.ShapeAnimEffect)
                            {
                                // Only the slide's main sequence is searched. A shape without an
                                // effect there gets a description, and KsAnswerTxt stays unset.
                                var animEffect = wordPage.TimeLine.MainSequence.FindFirstAnimationFor(p);
                                if (animEffect != null)
                                {
                                    if (propEnum == PptTextEffectEnum.ShapeAnimDuration)
                                    {
                                        ksResult.KsAnswerTxt = animEffect.Timing.Duration.ToString();
                                    }
                                    else if (propEnum == PptTextEffectEnum.ShapeAnimDelay)
                                    {
                                        // Delay is the trigger delay of the first effect, not the
                                        // start of the timeline.
                                        ksResult.KsAnswerTxt = animEffect.Timing.TriggerDelayTime.ToString();
                                    }
                                    else if (propEnum == PptTextEffectEnum.ShapeAnimEffect)
                                    {
                                        // The answer is the enum member name of the effect type.
                                        ksResult.KsAnswerTxt = animEffect.EffectType.ToString();
                                    }
                                }
                                else
                                {
                                    ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                                }
                            }

                            // The method returns after the first matching shape whichever case
                            // ran, so later shapes that also contain the text are never read.
                            return ksResult;
                        }
                    }
                    // ErrInfo is set only after no shape matched; control then falls through to
                    // the final return.
                    ksResult.ErrInfo = "未找到包含'" + TextCharactor + "'的图形";
                }
                #endregion
                #region 查询文本框内容
                else
                {
                    // With ShapeNum 0 or below, the value of every qualifying shape is collected
                    // into one comma-joined list, for example "Title 1,Rectangle 2" for ShapeName.
                    bool isAll = (ShapeNum <= 0);
                    foreach (var item in wordPage.Shapes)
                    {
                        var p = (MSPowerPoint.Shape)item;
                        if (p.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                            || (p.Type == Microsoft.Office.Core.MsoShapeType.msoPlaceholder && p.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue))
                        {
                            // flag is raised before the try, so a shape whose property read throws
                            // still takes up a position.
                            flag++;
                            try
                            {
                                if (flag == ShapeNum || isAll)
                                {
                                    // The animation kinds and ShapeAutoType have no case in this
                                    // chain, so in this mode they give an empty string.
                                    if (propEnum == PptTextEffectEnum.ShapeName)
                                    {
                                        sbResult.Append(p.Name + ",");
                                    }
                                    else if (propEnum == PptTextEffectEnum.ShapeTextEffectText)
                                    {
                                        sbResult.Append(p.TextEffect.Text + ",");
                                    }
                                    else if (propEnum == PptTextEffectEnum.PresetShape)
                                    {
                                        sbResult.Append(p.TextEffect.PresetShape + ",");
                                    }
                                    else if (propEnum == PptTextEffectEnum.PresetTextEffect)
                                    {
                                        sbResult.Append(p.TextEffect.PresetTextEffect + ",");
                                    }
                                    else if (propEnum == PptTextEffectEnum.ShapeWidth)
                                        sbResult.Append(MsOfficeCommon.MsOfficeConvert.PToCm(p.Width) + ",");
                                    else if (propEnum == PptTextEffectEnum.ShapeHeight)
                                        sbResult.Append(MsOfficeCommon.MsOfficeConvert.PToCm(p.Height) + ",");
                                    else if (propEnum == PptTextEffectEnum.ShapeLeft)
                                        sbResult.Append(MsOfficeCommon.MsOfficeConvert.PToCm(p.Left) + ",");
                                    else if (propEnum == PptTextEffectEnum.ShapeTop)
                                        sbResult.Append(MsOfficeCommon.MsOfficeConvert.PToCm(p.Top) + ",");
                                }
                            }
                            catch (System.Exception)
                            {
                                // In all-shapes mode a shape whose read throws is skipped. In
                                // single-shape mode the exception leaves GetKsAnswer.
                                if (!isAll) { throw; }
                            }
                        }
                    }
                    // TrimEnd drops every trailing comma. For example, "Title 1,Rectangle 2,"
                    // becomes "Title 1,Rectangle 2", but a last text value that itself ends in
                    // commas loses those too. If nothing matched, the result is an empty string.
                    ksResult.KsAnswerTxt = sbResult.ToString().TrimEnd(",".ToCharArray());
                }
                #endregion
            }
            else if (propEnum == PptTextEffectEnum.ShapeIsExistAnimateByShapeName || propEnum == PptTextEffectEnum.ShapeAnimateStartByShapeName)
            {
                // The helper writes into the same ksResult object, and control then goes on to the
                // final return.
                this.GetShapeAnimateByQry(ksResult, wordPage, propEnum);
            }
            else if (propEnum == PptTextEffectEnum.ShapeHyperlink)
            {
                foreach (MSPowerPoint.Hyperlink link in wordPage.Hyperlinks)
                {
                    // The link's parent's parent is the shape for a link on the whole shape, and
                    // a text range for a link on text, whose parent is the text frame and whose
                    // grandparent is the shape. It is cast with as, so other owners become null
                    // and are passed over.
                    object owner = ((dynamic)link.Parent).Parent;
                    if (owner is MSPowerPoint.TextRange)
                        owner = ((dynamic)owner).Parent.Parent;
                    MSPowerPoint.Shape p = owner as MSPowerPoint.Shape;

                    // The first hyperlink whose owning shape's text contains TextCharactor,
                    // ignoring case, supplies the answer.
                    if (p != null && p.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue &&
                        p.TextEffect != null && !string.IsNullOrEmpty(p.TextEffect.Text) &&
                        p.TextEffect.Text.ToLower().Contains(this.TextCharactor.ToLower()))
                    {
                        // SubAddress is the location inside the presentation that the link
                        // targets, not the external Address.
                        ksResult.KsAnswerTxt = link.SubAddress;
                        return ksResult;
                    }
                }
                ksResult.ErrInfo = "未找到指定的超链接";
                return ksResult;
            }
            else if (propEnum == PptTextEffectEnum.ShapeAllHyperlinks)
            {
                // Every hyperlink on the slide is joined with ";", and the trailing separator is
                // kept. For example, two links give "a;b;", a link with an empty SubAddress adds
                // only ";", and a slide with no links gives an empty string.
                string ss = "";
                foreach (MSPowerPoint.Hyperlink link in wordPage.Hyperlinks)
                {
                    ss += link.SubAddress + ";";
                }
                ksResult.KsAnswerTxt = ss;
                return ksResult;
            }
            else if (propEnum == PptTextEffectEnum.ShapeByName_Height
                || propEnum == PptTextEffectEnum.ShapeByName_Width
                || propEnum == PptTextEffectEnum.ShapeByName_Top
                || propEnum == PptTextEffectEnum.ShapeByName_Left)
            {
                // Shapes of every type are matched on a case-insensitive substring of their name,
                // and the first one in slide order is used. For example, "rect" matches "Rectangle
                // 3".
                foreach (MSPowerPoint.Shape p in wordPage.Shapes)
                {
                    if (p.Name.ToLower().Contains(this.TextCharactor.ToLower()))
                    {
                        if (propEnum == PptTextEffectEnum.ShapeByName_Height)
                        {
                            ksResult.KsAnswerTxt = MsOfficeCommon.MsOfficeConvert.PToCm(p.Height).ToString();//转换为cm
                        }
                        else if (propEnum == PptTextEffectEnum.ShapeByName_Width)
                        {
                            ksResult.KsAnswerTxt = MsOfficeCommon.MsOfficeConvert.PToCm(p.Width).ToString();
                        }
                        else if (propEnum == PptTextEffectEnum.ShapeByName_Top)
                        {
                            ksResult.KsAnswerTxt = MsOfficeCommon.MsOfficeConvert.PToCm(p.Top).ToString();
                        }
                        else if (propEnum == PptTextEffectEnum.ShapeByName_Left)
                        {
                            ksResult.KsAnswerTxt = MsOfficeCommon.MsOfficeConvert.PToCm(p.Left).ToString();
                        }
                        return ksResult;
                    }
                }
                ksResult.ErrInfo = "未找到指定的shape";
                return ksResult;
            }
            else if (propEnum == PptTextEffectEnum.ShapeNumbers)
            {
                //统计shape名称为某个值的shape出现的个数
                int flag = 0;
                foreach (MSPowerPoint.Shape p in wordPage.Shapes)
                {
                    // Because this is a substring match, "Rectangle 1" counts both "Rectangle 1"
                    // and "Rectangle 12". An empty TextCharactor counts every shape, since every
                    // name contains the empty string.
                    if (p.Name.ToLower().Contains(this.TextCharactor.ToLower()))
                    {
                        flag++;
                    }
                }
                ksResult.KsAnswerTxt = flag.ToString();
                return ksResult;
            }
            // Reached by the IsExists scan, both text-box lookups and the animation queries.
            // KsAnswerTxt may still be unset here, with no ErrInfo.
            return ksResult;
        }



        /// <summary>
        /// Finds one shape on the slide, either by name when ShapeNum is 0 or below or by its
        /// position among all shapes otherwise. It then writes that shape's animation state or
        /// start trigger into ksResult. If no shape is found, nothing is written.
        /// </summary>
        private void GetShapeAnimateByQry(KsAnswerOfString ksResult, MSPowerPoint.Slide slide, PptTextEffectEnum pptEnum)
        {
            MSPowerPoint.Shape result = null;

            if (ShapeNum <= 0)
            {
                foreach (MSPowerPoint.Shape item in slide.Shapes)
                {
                    dynamic p = item;
                    // The name test below is case-sensitive, unlike the lowered comparisons in
                    // GetKsAnswer, and the first shape whose name contains TextCharactor is taken.
                    string s = p.Name;

                    if (s.Contains(this.TextCharactor))
                    {
                        result = item;
                        break;
                    }
                }
            }
            else
            {
                var i = 0;
                foreach (MSPowerPoint.Shape p in slide.Shapes)
                {
                    // i counts every shape, so this picks the same shape as Shapes[ShapeNum]. The
                    // bounds check in GetKsAnswer keeps ShapeNum within the count.
                    i = i + 1;

                    if (i == this.ShapeNum)
                    {
                        result = p;
                        break;
                    }
                }
            }

            if (result != null)
            {
                if (pptEnum == PptTextEffectEnum.ShapeIsExistAnimateByShapeName)
                {
                    // Only an animated shape gets an answer, "true". For a shape without
                    // animation, KsAnswerTxt stays unset rather than becoming "false".
                    if (result.AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        ksResult.KsAnswerTxt = result.AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false";
                    }
                }
                else if (pptEnum == PptTextEffectEnum.ShapeAnimateStartByShapeName)
                {
                    // The first main-sequence effect for the shape decides the answer.
                    var animEffect = slide.TimeLine.MainSequence.FindFirstAnimationFor(result);
                    if (animEffect != null)
                    {
                        // The answer is the enum member name of the trigger type, such as
                        // msoAnimTriggerOnPageClick or msoAnimTriggerAfterPrevious.
                        ksResult.KsAnswerTxt = animEffect.Timing.TriggerType.ToString();
                    }
                    else
                    {
                        ksResult.KsAnswerDescription = "用户未设置'动画开始设置'";
                    }
                }
            }
        }
    }
}
