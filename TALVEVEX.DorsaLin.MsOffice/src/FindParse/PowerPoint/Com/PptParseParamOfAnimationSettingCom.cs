/*
 * Reads one animation setting from one slide of a PowerPoint presentation reached through COM
 * interop, and returns it as a string answer for scoring. GetKsAnswer first checks that the object
 * is a presentation. It then turns PropKey into a PptAnimationSettingEnum value and checks
 * SlideNum, and after that runs one branch of an if/else chain over that value. Each branch reads
 * the slide's main animation sequence. It finds an effect by one of four means: its position
 * MainSequenceIndex, its shape's ZOrderPosition equal to TextFrame, a display name containing
 * Define1, or shape text containing Define1 with Define2 choosing which match. Every outcome goes
 * into a single KsAnswerOfString, with KsAnswerTxt holding the value and ErrInfo holding the
 * reason it could not be read.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;
using MSExcel = Microsoft.Office.Interop.Excel;
using MSWord = Microsoft.Office.Interop.Word;
using MSCore = Microsoft.Office.Core;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// The PowerPoint COM version of the abstract animation-setting parser. SlideNum, TextFrame,
    /// MainSequenceIndex, Define1, Define2 and OpvbKey are not declared here, so they come from the
    /// base class and must be set before GetKsAnswer runs.
    /// </summary>
    public class PptParseParamOfAnimationSettingCom : AbstractPptParseParamOfAnimationSetting
    {
        /// <summary>
        /// Each instance gets its own logger, named after this class, for the debug and warning
        /// messages written while a property is parsed.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("PptParseParamOfAnimationSettingCom");

        public PptParseParamOfAnimationSettingCom()
            : base()
        {
        }


        /// <summary>
        /// Reads one animation property of slide SlideNum, chosen by PropKey. Branches that find
        /// nothing return an answer with ErrInfo, or with no text set.
        /// </summary>
        public override IKsAnswer GetKsAnswer(Object obj, string scoringResourcePath)
        {
            //参数验证
            MSPowerPoint._Presentation tmp = obj as MSPowerPoint._Presentation;
            // Only the presentation interface is accepted here. Any other object is a parameter
            // error, not a grading result.
            if (tmp == null)
            {
                throw new IllegalMarkParamException("PptParseParamOfAnimationSettingCom", "不是要求的MSPowerPoint._Presentation类型！");
            }
            log.Debug("解析参数：'PropKey" + OpvbKey.PropKey + "';SlideNum=" + this.SlideNum + "';'TextFrame=" + this.TextFrame + "'");
            // The value starts as NotSupport, so it ends up as NotSupport whether the parse below
            // throws or PropKey names that member outright.
            PptAnimationSettingEnum pptAnimationSettingColorEnum = PptAnimationSettingEnum.NotSupport;
            try
            {
                // Parsing ignores case. Any PropKey that does not parse becomes NotSupport, and
                // that returns an error answer below.
                pptAnimationSettingColorEnum = (PptAnimationSettingEnum)Enum.Parse(typeof(PptAnimationSettingEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                // Enum.Parse throws for a null or empty name and for a name that matches no
                // member. A numeric string such as "5" does parse, even to a value with no named
                // member, and no branch below matches such a value.
                log.Warning(OpvbKey.PropKey + "未成功转换成PptAnimationSettingEnum枚举！");
                pptAnimationSettingColorEnum = PptAnimationSettingEnum.NotSupport;
            }
            #region 验证参数的合法性
            // This one answer object is shared by every branch. A branch fills KsAnswerTxt,
            // KsAnswerDescription or ErrInfo, and then either returns early or falls through to
            // the shared return at the end.
            KsAnswerOfString ksA = new KsAnswerOfString();
            if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.NotSupport)
            {
                ksA.ErrInfo = "不支持的属性类型！";
                return ksA;
            }
            //幻灯片参数
            if (tmp.Slides.Count < this.SlideNum)
            {
                ksA.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksA;
            }
            // Slides is indexed from 1, and the check above guards only the upper bound. So
            // SlideNum 3 on a two-slide deck gets ErrInfo, while SlideNum 0 passes the check and
            // reaches the indexer.
            MSPowerPoint.Slide curSlide = tmp.Slides[this.SlideNum];
            int curSlideShapes = curSlide.Shapes.Count;

            log.Debug("开始查找属性:'" + pptAnimationSettingColorEnum + "'......");
            string tmpValue = string.Empty;
            #endregion
            int count;
            // Only one branch runs. Any parsed value that none of these conditions names skips
            // them all and returns the empty answer at the end.
            if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.HasAnimEffect)
            {

                // Only the main sequence is counted. TimeLine holds trigger-driven interactive
                // sequences apart from it, and they are not read anywhere in this method.
                count = curSlide.TimeLine.MainSequence.Count;
                if (count > 0)
                {
                    // The answer is the lowercase text "true" or "false", not a bool, so it is
                    // compared as a string when graded.
                    ksA.KsAnswerTxt = "true";
                    ksA.KsAnswerDescription = "动画效果数量大于零,数量为:" + count.ToString();
                }
                else
                {
                    ksA.KsAnswerTxt = "false";
                    ksA.KsAnswerDescription = "动画效果数量为:" + count.ToString() + "。";
                }
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimEffectNum)
            {
                count = curSlide.TimeLine.MainSequence.Count;
                ksA.KsAnswerTxt = count.ToString();
                // This returns the raw count with no description, unlike HasAnimEffect.
                return ksA;
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.MainSequence_Direction)
            {
                count = curSlide.TimeLine.MainSequence.Count;
                // This only guards the upper bound. MainSequence indexes start at 1, so a
                // MainSequenceIndex of 0 or less passes the check and fails at the indexer.
                if (count < this.MainSequenceIndex)
                {
                    ksA.ErrInfo = "动画个数小于指定的参数！";
                    return ksA;
                }
                // MainSequence is indexed from 1. With three effects and MainSequenceIndex 2, this
                // reads the second effect in play order.
                MSPowerPoint.Effect effect = curSlide.TimeLine.MainSequence[MainSequenceIndex];
                // The text is the enum member name of the direction, or the number itself if the
                // value has no named member.
                string value = effect.EffectParameters.Direction.ToString();
                ksA.KsAnswerTxt = value;
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.MainSequence_DisplayName)
            {
                count = curSlide.TimeLine.MainSequence.Count;
                if (count < this.MainSequenceIndex)
                {
                    ksA.ErrInfo = "动画个数小于指定的参数！";
                    return ksA;
                }
                MSPowerPoint.Effect effect = curSlide.TimeLine.MainSequence[MainSequenceIndex];
                // DisplayName is the effect's name as PowerPoint builds it, so it is taken as it
                // is, with no trimming or case change.
                string value = effect.DisplayName;
                ksA.KsAnswerTxt = value;
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.MainSequence_EffectType)
            {
                count = curSlide.TimeLine.MainSequence.Count;
                if (count < this.MainSequenceIndex)
                {
                    ksA.ErrInfo = "动画个数小于指定的参数！";
                    return ksA;
                }
                MSPowerPoint.Effect effect = curSlide.TimeLine.MainSequence[MainSequenceIndex];
                // This gives the MsoAnimEffect member name, the same text that the AnimEffect and
                // AnimEffect2 branches produce for a matched effect.
                string value = effect.EffectType.ToString();
                ksA.KsAnswerTxt = value;
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimEffect || pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimDuration ||
                    pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimTriggerDelayTime)
            {
                // Effects are scanned in play order from 1 to count. If no effect sits on a shape
                // whose z-order equals TextFrame, the loop ends and control falls to the final
                // return with neither text nor ErrInfo set.
                count = curSlide.TimeLine.MainSequence.Count;
                for (int i = 1; i <= count; i++)
                {
                    // The shape is found by comparing its ZOrderPosition with TextFrame, not by
                    // shape index. Only the first matching effect in timeline order is read.
                    if (curSlide.TimeLine.MainSequence[i].Shape.ZOrderPosition == this.TextFrame)
                    {
                        if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimEffect)
                        {
                            ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].EffectType.ToString();
                        }
                        else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimDuration)
                        {
                            // Duration and TriggerDelayTime are floats, and float.ToString uses
                            // the current culture. So the same value can read "0.5" or "0,5"
                            // depending on the machine's settings.
                            ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Timing.Duration.ToString();
                        }
                        else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimTriggerDelayTime)
                        {
                            ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Timing.TriggerDelayTime.ToString();
                        }
                        return ksA;
                    }
                }
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimEffect2 || pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimDuration2 ||
                    pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimTriggerDelayTime2)
            {
                // Unlike the MainSequence_ branches, a MainSequenceIndex outside 1..count cannot
                // throw here. For example, with count 3 and index 5 no i matches, the loop ends,
                // and ErrInfo is set below.
                count = curSlide.TimeLine.MainSequence.Count;
                for (int i = 1; i <= count; i++)
                {
                    // A non-empty Define1 matches the first effect whose display name contains it.
                    // Otherwise the effect at MainSequenceIndex is used. Define1 decides the mode
                    // once for the whole loop.
                    if (!string.IsNullOrEmpty(this.Define1))
                    {
                        // String.Contains is ordinal and case-sensitive, so Define1 has to match
                        // the display name's case exactly.
                        if (curSlide.TimeLine.MainSequence[i].DisplayName.Contains(this.Define1))
                        {
                            if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimEffect2)
                            {
                                ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].EffectType.ToString();
                            }
                            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimDuration2)
                            {
                                ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Timing.Duration.ToString();
                            }
                            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimTriggerDelayTime2)
                            {
                                ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Timing.TriggerDelayTime.ToString();
                            }
                            return ksA;
                        }
                    }
                    else
                    {
                        if (i == MainSequenceIndex)
                        {
                            if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimEffect2)
                            {
                                ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].EffectType.ToString();
                            }
                            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimDuration2)
                            {
                                ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Timing.Duration.ToString();
                            }
                            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimTriggerDelayTime2)
                            {
                                ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Timing.TriggerDelayTime.ToString();
                            }
                            return ksA;
                        }
                    }
                }
                // This is reached when Define1 matched no display name, or when MainSequenceIndex
                // was not in 1..count.
                ksA.ErrInfo = "未找到指定的动画";
                return ksA;
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimDirection || pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimRotation ||
                 pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimTriggerType || pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimSpeed)
            {
                // These four keys share the z-order match on TextFrame. As with the AnimEffect
                // group, no matching effect means the loop ends and the final return gives an
                // answer with nothing set.
                count = curSlide.TimeLine.MainSequence.Count;
                for (int i = 1; i <= count; i++)
                {
                    if (curSlide.TimeLine.MainSequence[i].Shape.ZOrderPosition == this.TextFrame)
                    {
                        // The effect type is written first for all four keys. For AnimRotation,
                        // AnimTriggerType and AnimSpeed it is overwritten just below, so it stays
                        // only in the AnimDirection paths.
                        ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].EffectType.ToString();
                        // Exit effects are turned away only for AnimDirection.
                        // KsAnswerTxt keeps the effect type already set above.
                        if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimDirection && curSlide.TimeLine.MainSequence[i].Exit == MSCore.MsoTriState.msoTrue)
                        {
                            ksA.ErrInfo = "动画效果设置错误,未得到方向属性";
                            return ksA;
                        }
                        if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimDirection)
                        {
                            
                            // If reading Direction throws and the effect is not a wheel, value
                            // stays empty, and the answer becomes an empty string rather than an
                            // error.
                            string value = "";
                            try
                            {
                                value = curSlide.TimeLine.MainSequence[i].EffectParameters.Direction.ToString();
                            }
                            catch
                            {
                                //轮子动画单独判断
                                if (curSlide.TimeLine.MainSequence[i].EffectType ==
                                    Microsoft.Office.Interop.PowerPoint.MsoAnimEffect.msoAnimEffectWheel)
                                {
                                    // For a wheel effect, when reading Direction fails, the answer
                                    // is the shape's legacy EntryEffect value minus 3812, taken as
                                    // an int. Note that this indexes Shapes by TextFrame, while
                                    // the match above uses the z-order position.
                                    value = ((int)curSlide.Shapes[TextFrame].AnimationSettings.EntryEffect - 3812).ToString();
                                }
                            }
                            
                            // This overwrites the effect type written above with the direction
                            // text, or with the wheel fallback number.
                            ksA.KsAnswerTxt = value;
                        }
                        else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimRotation)
                        {
                            // Only the first behavior of the effect is read for its rotation
                            // amount.
                            ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Behaviors[1].RotationEffect.By.ToString();
                        }
                        else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimTriggerType)
                        {
                            // TriggerType is an enum, so the answer is its member name, the same
                            // form the MainSequence_TriggerType branch gives for an effect chosen
                            // by position.
                            ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Timing.TriggerType.ToString();
                        }
                        else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimSpeed)
                        {
                            // Speed is a float and is formatted with the current culture, just
                            // like Duration.
                            ksA.KsAnswerTxt = curSlide.TimeLine.MainSequence[i].Timing.Speed.ToString();
                        }
                        return ksA;
                    }
                }
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.MainSequence_TriggerType)
            {
                count = curSlide.TimeLine.MainSequence.Count;
                if (count < this.MainSequenceIndex)
                {
                    ksA.ErrInfo = "动画个数小于指定的参数！";
                    return ksA;
                }
                // This branch picks the effect by position, while AnimTriggerType picks it by
                // shape z-order. The two can read different effects on the same slide.
                MSPowerPoint.Effect effect = curSlide.TimeLine.MainSequence[MainSequenceIndex];
                string value = effect.Timing.TriggerType.ToString();
                ksA.KsAnswerTxt = value;
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.MainSequence_SoundEffect || pptAnimationSettingColorEnum == PptAnimationSettingEnum.MainSequence_BuildByLevelEffect)
            {
                count = curSlide.TimeLine.MainSequence.Count;
                if (count < this.MainSequenceIndex)
                {
                    ksA.ErrInfo = "动画个数小于指定的参数！";
                    return ksA;
                }
                // This one index check covers both keys of the branch. An index past the count
                // sets ErrInfo before either the sound or the build setting is read.
                MSPowerPoint.Effect effect = curSlide.TimeLine.MainSequence[MainSequenceIndex];
                if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.MainSequence_SoundEffect)
                {
                    MSPowerPoint.SoundEffect value = effect.EffectInformation.SoundEffect;
                    // An effect with no sound leaves KsAnswerTxt unset instead of giving an empty
                    // name; the sound object is always present, so its type tells.
                    if (value != null && value.Type != MSPowerPoint.PpSoundEffectType.ppSoundNone)
                    {
                        ksA.KsAnswerTxt = value.Name;
                    }
                }
                else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.MainSequence_BuildByLevelEffect)
                {
                    // The build-by-level setting is an enum, so the answer is its member name.
                    ksA.KsAnswerTxt = effect.EffectInformation.BuildByLevelEffect.ToString();
                }
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.IsExistAnimOfTextFrame)
            {
                // This branch reports presence only. Any effect on a shape whose z-order equals
                // TextFrame makes it "true", whatever the effect type.
                count = curSlide.TimeLine.MainSequence.Count;
                log.Debug("考生共设置动画数量为：" + count.ToString());
                // With no animations, only ErrInfo is set and KsAnswerTxt stays unset.
                if (count == 0)
                {
                    ksA.ErrInfo = "考生未设置动画！";
                }
                else
                {
                    log.Debug("开始判断考生设置的动画是否是在指定的文本框中...");
                    bool isExistOfAnim = false;
                    for (int i = 1; i <= count; i++)
                    {
                        if (curSlide.TimeLine.MainSequence[i].Shape.ZOrderPosition == this.TextFrame)
                        {
                            isExistOfAnim = true;
                            break;
                        }
                    }
                    if (isExistOfAnim)
                    {
                        // The description explains the result in words. The value that gets graded
                        // is still the "true" or "false" set just after it.
                        ksA.KsAnswerDescription = "在指定的文本框'" + this.TextFrame.ToString() + "'中考生设置了动画。";
                    }
                    else
                    {
                        ksA.KsAnswerDescription = "考生在指定的文本框'" + this.TextFrame.ToString() + "'中未设置动画。";
                    }
                    log.Debug(ksA.KsAnswerDescription);
                    ksA.KsAnswerTxt = isExistOfAnim ? "true" : "false";
                }
            }
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.AnimationOrder)
            {
                // This branch reports where the TextFrame shape's effect sits in the main
                // sequence, counting from 1.
                count = curSlide.TimeLine.MainSequence.Count;
                log.Debug("考生共设置动画数量为：" + count.ToString());
                if (count == 0)
                {
                    ksA.ErrInfo = "考生未设置动画！";
                }
                else
                {
                    log.Debug("开始判断考生设置的动画是否是在指定的文本框中...");
                    // Negative one marks that no match was found. For example, with four effects
                    // where those at positions 1 and 3 are on the shape at z-order 2, TextFrame 2
                    // gives "3".
                    int numberOfOrder = -1;
                    for (int i = 1; i <= count; i++)
                    {
                        if (curSlide.TimeLine.MainSequence[i].Shape.ZOrderPosition == this.TextFrame)
                        {
                            // There is no break here, so a shape with several effects reports the
                            // position of its last effect in the main sequence. The answer stays
                            // -1 when no effect is on that shape.
                            numberOfOrder = i;
                        }
                    }
                    if (numberOfOrder != -1)
                    {
                        ksA.KsAnswerDescription = "在指定的文本框'" + this.TextFrame.ToString() + "'中考生设置了动画次序为" + numberOfOrder.ToString() + "。";
                    }
                    else
                    {
                        ksA.KsAnswerDescription = "考生在指定的文本框'" + this.TextFrame.ToString() + "'中未设置动画次序。";
                    }
                    log.Debug(ksA.KsAnswerDescription);
                    // The text is "-1" when the shape has no effect, so a grader comparing
                    // positions will never see a valid order in that case.
                    ksA.KsAnswerTxt = numberOfOrder.ToString();
                }
            }
            //计算机二级幻灯片20
            else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.HasAnimEffectOfFind || pptAnimationSettingColorEnum == PptAnimationSettingEnum.IsQuitAnimEffectOfFind)
            {
                // Both keys share one search. It looks for an animated shape whose text contains
                // Define1, then gives either presence or whether the found effect is an exit
                // effect.
                count = curSlide.TimeLine.MainSequence.Count;
                log.Debug("考生共设置动画数量为：" + count.ToString());
                if (count == 0)
                {
                    ksA.ErrInfo = "考生未设置动画！";
                }
                else
                {
                    // With Define2 empty, index stays 1, and the first matching shape in play
                    // order is taken.
                    int index = 1;
                    // Define2 picks which text match to take, counting from 1. Convert.ToInt32
                    // throws on text that is not a number.
                    if (!string.IsNullOrEmpty(this.Define2)) index = Convert.ToInt32(Define2);
                    // This counts text matches starting from 1. It rises only after a match is
                    // tested, so it stays in step with index.
                    int indexfind = 1;
                    bool isExistOfAnim = false;
                    // This stays null unless the loop below breaks on a match, and it is read only
                    // in the IsQuitAnimEffectOfFind case.
                    MSPowerPoint.Effect effect = null;
                    for (int i = 1; i <= count; i++)
                    {

                        // Shapes without a text frame or text are skipped, so they never add to
                        // the match count.
                        if (curSlide.TimeLine.MainSequence[i].Shape.HasTextFrame == MSCore.MsoTriState.msoTrue &&
                            curSlide.TimeLine.MainSequence[i].Shape.TextFrame.HasText == MSCore.MsoTriState.msoTrue)
                        {
                            // Define1 must not be null at this point, because String.Contains
                            // throws on a null argument. An empty Define1 matches any text, so
                            // Define2 alone then picks the nth animated text shape.
                            string tempTxt = curSlide.TimeLine.MainSequence[i].Shape.TextFrame.TextRange.Text;
                            // The indexfind++ runs only when the text matches, so it counts
                            // matching text shapes in timeline order. With Define2 = "2", the
                            // second animated shape whose text contains Define1 is picked.
                            if (tempTxt.Contains(this.Define1) && index == indexfind++)
                            {
                                effect = curSlide.TimeLine.MainSequence[i];
                                isExistOfAnim = true;
                                break;
                            }
                        }

                    }
                    // When nothing is found, both keys give "false". So a missing shape and an
                    // entrance effect on the found shape look the same for IsQuitAnimEffectOfFind.
                    if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.HasAnimEffectOfFind)
                        ksA.KsAnswerTxt = isExistOfAnim ? "true" : "false";
                    else if (pptAnimationSettingColorEnum == PptAnimationSettingEnum.IsQuitAnimEffectOfFind)
                    {
                        // effect is non-null only when isExistOfAnim is true. The && order keeps
                        // Exit from being read on null.
                        if (isExistOfAnim && effect.Exit == MSCore.MsoTriState.msoTrue)
                        {
                            ksA.KsAnswerTxt = "true";
                        }
                        else
                        {
                            ksA.KsAnswerTxt = "false";
                        }
                    }
                }
            }
            // This shared exit returns whatever the chosen branch set. That can be an answer with
            // no text and no ErrInfo, when a z-order search found nothing or the key matched no
            // branch.
            return ksA;
        }
    }
}
