/*
 * Answers one question about a SmartArt shape on a given slide of a presentation opened through
 * PowerPoint COM interop. GetKsAnswer turns OpvbKey.PropKey into a PptSmartArtEnum value and
 * checks SlideNum against the slide count. It then walks the slide's shapes, counting only those
 * that hold SmartArt, until it reaches the SmartArtNum-th one. The enum value picks which property
 * of that shape, its nodes or its animation goes into the returned KsAnswerOfString.
 * FindNodeByText serves the branches that look up a node by its text instead of its position.
 * Slides, shapes, nodes and sequence effects are all indexed from one, as the COM collections
 * expect.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using Microsoft.Office.Core;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    public class PptParseParamOfSmartArtCom : AbstractPptParseParamOfSmartArt
    {
        private ILogger log = LoggerClient.GetLogger("PptParseParamOfSmartArtCom");

        /// <summary>
        /// 通过规则名转换
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            var pptSlidesApp = obj as _Presentation;
            if (pptSlidesApp == null)
            {
                throw new IllegalMarkParamException("PptParseParamOfSmartArtCom", "不是要求的MSPowerPoint._Presentation类型！");
            }

            #region "监测参数"
            //监测参数
            PptSmartArtEnum pptSmartArtEnum = PptSmartArtEnum.NotSupport;
            try
            {
                // Matching ignores case. Keys that are null, empty or not a PptSmartArtEnum name
                // fall into the catch and become NotSupport.
                pptSmartArtEnum = (PptSmartArtEnum)Enum.Parse(typeof(PptSmartArtEnum), this.OpvbKey.PropKey, true);
            }
            catch (System.Exception)
            {
                pptSmartArtEnum = PptSmartArtEnum.NotSupport;
            }

            var ksAnswerOfString = new KsAnswerOfString();
            //不支持的属性类型
            if (pptSmartArtEnum == PptSmartArtEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }
            #endregion

            //考生幻灯片数量
            int pptSlideCount = pptSlidesApp.Slides.Count;
            log.Debug("考生作答指定的第" + SlideNum.ToString() + "个幻灯片,考生作答的幻灯片数量为：'" + pptSlideCount.ToString() + "'");
            // Only the upper bound is checked here; SlideNum is then used directly as the
            // one-based index into Slides.
            if (pptSlideCount < SlideNum)
            {
                ksAnswerOfString.ErrInfo = ("考生幻灯片个数小于指定的参数！");
                return ksAnswerOfString;
            }
            //考生指定页的幻灯片对象
            var pptSlide = pptSlidesApp.Slides[SlideNum] as Microsoft.Office.Interop.PowerPoint.Slide;
            //考生指定页幻灯片的Shape对象个数
            int pptShapeCount = pptSlide.Shapes.Count;
            log.Debug("考生作答指定的第" + SlideNum.ToString() + "个幻灯片的图形数量为：'" + pptShapeCount.ToString() + "'");
            // The N-th SmartArt cannot exist on a slide with fewer than N shapes, so for example
            // SmartArtNum 3 on a two-shape slide exits here. Passing this check does not guarantee
            // a match. If the slide has fewer SmartArt shapes than SmartArtNum, the loop finds
            // nothing and the empty answer is returned at the end.
            if (this.SmartArtNum > pptShapeCount)
            {
                ksAnswerOfString.ErrInfo = ("未在指定的位置找到SmartArt！");
                log.Debug(ksAnswerOfString.ErrInfo);
                return ksAnswerOfString;
            }
            //PPT文件中的SmartArt个数
            var smartArtCount = 0;
            // Counts SmartArt shapes in slide order. With shape 1 a picture, shapes 2 and 3
            // SmartArt, and SmartArtNum 2, the match is at idxShape 3. Branches below either
            // return at once or fall through. Once a match is found, smartArtCount can only grow
            // past SmartArtNum, so no later shape matches and the method ends with the answer
            // already filled.
            for (int idxShape = 1; idxShape <= pptShapeCount; idxShape++)
            {
                if (pptSlide.Shapes[idxShape].HasSmartArt == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    smartArtCount = smartArtCount + 1;

                    if (SmartArtNum == smartArtCount)
                    {
                        //是否存在SmartArt（见Shape.HasSmartArt属性）
                        if (pptSmartArtEnum == PptSmartArtEnum.HasSmartArt)
                        {
                            ksAnswerOfString.KsAnswerTxt = "true";
                            return ksAnswerOfString;
                        }
                        //SmartArt布局（见SmartArt属性）
                        if (pptSmartArtEnum == PptSmartArtEnum.SmartArtLayout)
                        {
                            ksAnswerOfString.KsAnswerTxt = pptSlide.Shapes[idxShape].SmartArt.Layout.Name;
                            return ksAnswerOfString;
                        }
                        //SmartArt节点文字（见SmartArtNode.TextFrame2.TextRange.Text属性）
                        if (pptSmartArtEnum == PptSmartArtEnum.SmartArtNodeText)
                        {
                            var smartArt = pptSlide.Shapes[idxShape].SmartArt;
                            // SmartArtNodeNum counts from one; only the upper bound is checked
                            // before Nodes is indexed.
                            if (this.SmartArtNodeNum > smartArt.Nodes.Count)
                            {
                                ksAnswerOfString.ErrInfo = ("根据指定的节点数未找到节点。");
                                return ksAnswerOfString;
                            }
                            var node = smartArt.Nodes[this.SmartArtNodeNum];
                            // A node without text sets a description instead of answer text, so
                            // KsAnswerTxt stays unset in that case.
                            if (node.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                ksAnswerOfString.KsAnswerTxt = node.TextFrame2.TextRange.Text;
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerDescription = ("指定位置没有文字。");
                            }
                            return ksAnswerOfString;
                        }
                        //SmartArt子节点的文字
                        if (pptSmartArtEnum == PptSmartArtEnum.SmartArtSubNodeText)
                        {
                            var smartArt = pptSlide.Shapes[idxShape].SmartArt;
                            if (this.SmartArtNodeNum > smartArt.Nodes.Count)
                            {
                                ksAnswerOfString.ErrInfo = ("根据指定的节点参数未找到节点。");
                                return ksAnswerOfString;
                            }

                            // SmartArtNodeNum picks the parent among smartArt.Nodes and
                            // SmartArtSubNodeNum picks its child, so 2 and 1 read the first child
                            // of the second node. Each level is checked against its own count.
                            if (this.SmartArtSubNodeNum > smartArt.Nodes[this.SmartArtNodeNum].Nodes.Count)
                            {
                                ksAnswerOfString.ErrInfo = ("根据指定的节点和子节点参数未找到子节点。");
                                return ksAnswerOfString;
                            }
                            var node = smartArt.Nodes[this.SmartArtNodeNum].Nodes[this.SmartArtSubNodeNum];
                            if (node.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                ksAnswerOfString.KsAnswerTxt = node.TextFrame2.TextRange.Text;
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerDescription = ("指定位置没有文字。");
                            }

                            return ksAnswerOfString;
                        }
                        //查找到的SmartArt节点文字字体名称（SmartArtNode.TextFrame2.TextRange.Font.Name）
                        if (pptSmartArtEnum == PptSmartArtEnum.SmartArtNodeTextFontName ||
                            pptSmartArtEnum == PptSmartArtEnum.HasSmartArtNodeText)
                        {
                            var smartArt = pptSlide.Shapes[idxShape].SmartArt;
                            // Both keys share this text search. The first node whose text contains
                            // Find, ignoring case, decides the result.
                            var node = FindNodeByText(this.Find, smartArt);
                            if (node != null)
                            {
                                if (pptSmartArtEnum == PptSmartArtEnum.SmartArtNodeTextFontName)
                                {
                                    // The font name is read from the node's whole text range, not
                                    // only from the part that matched Find.
                                    ksAnswerOfString.KsAnswerTxt = node.TextFrame2.TextRange.Font.Name;
                                }
                                else if (pptSmartArtEnum == PptSmartArtEnum.HasSmartArtNodeText)
                                {
                                    ksAnswerOfString.KsAnswerTxt = "true";
                                }
                            }
                            else
                            {
                                ksAnswerOfString.ErrInfo = "指定位置没有找到-" + this.Find;
                            }
                            return ksAnswerOfString;
                        }
                        //SmartArt超链接地址
                        if (pptSmartArtEnum == PptSmartArtEnum.SmartArtNodeHyperlink)
                        {
                            // For this key the answer is always this error, whatever the shape
                            // holds.
                            ksAnswerOfString.ErrInfo = "未找到超链接";
                            return ksAnswerOfString;
                        }
                        //SmartArt节点数目（见SmartArt的Nodes属性）
                        if (pptSmartArtEnum == PptSmartArtEnum.SmartArtNode)
                        {
                            var smartArt = pptSlide.Shapes[idxShape].SmartArt;
                            //smartArt.Nodes.Count 比较
                            if (this.SmartArtNodeNum > smartArt.Nodes.Count)
                            {
                                ksAnswerOfString.ErrInfo = ("根据指定的节点数未找到节点。");
                                return ksAnswerOfString;
                            }
                            // Returns the node count as text, for example "5" for five nodes.
                            // SmartArtNodeNum acts only as a minimum here: SmartArtNodeNum 6 on
                            // five nodes gives the error above instead.
                            ksAnswerOfString.KsAnswerTxt = smartArt.Nodes.Count.ToString();
                            return ksAnswerOfString;
                        }
                        //SmartArt对象的动画效果名称
                        if (pptSmartArtEnum == PptSmartArtEnum.SmartArtAnimationEffect)
                        {
                            // EntryEffect.ToString() writes the enum member name rather than its
                            // number.
                            if (pptSlide.Shapes[idxShape].AnimationSettings.Animate == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                ksAnswerOfString.KsAnswerTxt = pptSlide.Shapes[idxShape].AnimationSettings.EntryEffect.ToString();
                                ksAnswerOfString.KsAnswerDescription = "动画效果名称";
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerDescription = "未设置动画效果.";
                            }
                        }
                        //动画效果名称
                        else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtEffectType)
                        {
                            // Only the first effect for this shape in the slide's main sequence is
                            // read.
                            var effect = pptSlide.TimeLine.MainSequence.FindFirstAnimationFor(pptSlide.Shapes[idxShape]);
                            if (effect != null)
                            {
                                ksAnswerOfString.KsAnswerTxt = effect.EffectType.ToString();
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerDescription = "用户未设置动画";
                            }
                        }
                        //图表动画开始设置（与上一动作相同）
                        else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtAnimateStart)
                        {
                            var effect = pptSlide.TimeLine.MainSequence.FindFirstAnimationFor(pptSlide.Shapes[idxShape]);
                            if (effect != null)
                            {
                                // TriggerType is written as its MsoAnimTriggerType member name.
                                ksAnswerOfString.KsAnswerTxt = effect.Timing.TriggerType.ToString();
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerDescription = "用户未设置'动画开始设置'";
                            }
                        }
                        //快速样式名称（见SmartArt的QuickStyle属性）
                        else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtQuickStyle)
                        {
                            ksAnswerOfString.KsAnswerTxt = pptSlide.Shapes[idxShape].SmartArt.QuickStyle.Name;
                            return ksAnswerOfString;
                        }
                        //颜色名称（见SmartArt的Color.Name属性）
                        else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtColorName)
                        {
                            ksAnswerOfString.KsAnswerTxt = pptSlide.Shapes[idxShape].SmartArt.Color.Name;
                            return ksAnswerOfString;
                        }
                        //动画效果选项:消失点
                        else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtEffectOptions_VanishingPoint)
                        {
                            var smartArt = pptSlide.Shapes[idxShape].SmartArt;
                            var effect = pptSlide.TimeLine.MainSequence.FindFirstAnimationFor(pptSlide.Shapes[idxShape]);
                            if (effect == null)
                            {
                                ksAnswerOfString.KsAnswerDescription = "用户未设置'动画开始设置'";
                            }
                            return ksAnswerOfString;
                        }
                        //动画效果选项:序列
                        else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtEffectOptions_Sequence)
                        {
                            var smartArt = pptSlide.Shapes[idxShape].SmartArt;
                            var effect = pptSlide.TimeLine.MainSequence.FindFirstAnimationFor(pptSlide.Shapes[idxShape]);
                            return ksAnswerOfString;
                        }
                        //动画元素持续时间（见Effect.Timing.Duration属性）
                        else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtNodeAnimateDuration)
                        {
                            // This branch ignores the matched shape. It scans every effect in the
                            // slide's main sequence and takes the first whose DisplayName contains
                            // Find, matching case exactly. If none matches, nothing is set and the
                            // method still ends with an empty answer.
                            var numAnimEffects = pptSlide.TimeLine.MainSequence.Count;
                            for (int idxAnimEffect = 1; idxAnimEffect <= numAnimEffects; idxAnimEffect++)
                            {
                                var effect = pptSlide.TimeLine.MainSequence[idxAnimEffect];
                                if (effect.DisplayName.Contains(this.Find))
                                {
                                    ksAnswerOfString.KsAnswerTxt = effect.Timing.Duration.ToString();
                                    return ksAnswerOfString;
                                }
                            }
                        }
                        //动画效果伴音
                        else if (pptSmartArtEnum == PptSmartArtEnum.SmartArtSoundEffect)
                        {
                            var effect = pptSlide.TimeLine.MainSequence.FindFirstAnimationFor(pptSlide.Shapes[idxShape]);
                            if (effect != null)
                            {
                                // A sound counts only when one is attached and its type is not
                                // ppSoundNone.
                                if (effect.EffectInformation.SoundEffect != null &&
                                    effect.EffectInformation.SoundEffect.Type != PpSoundEffectType.ppSoundNone)
                                {
                                    ksAnswerOfString.KsAnswerTxt = effect.EffectInformation.SoundEffect.Name.ToString();
                                }
                                else
                                {
                                    ksAnswerOfString.KsAnswerDescription = "用户未设置SmartArt动画声音";
                                }
                            }
                            else
                            {
                                ksAnswerOfString.KsAnswerDescription = "用户未设置SmartArt动画";
                            }
                        }
                    }
                }
            }

            return ksAnswerOfString;
        }

        /// <summary>
        /// 根据指定的查找内容查找SmartArt文字节点
        /// </summary>
        private Microsoft.Office.Core.SmartArtNode FindNodeByText(string find, Microsoft.Office.Core.SmartArt sa)
        {
            // Checks each node in sa.Nodes in turn. When a node does not match, its direct
            // children are checked before moving on to the next node. Both sides are lowercased,
            // so a Find of "Plan" matches "Project PLAN". The first hit is returned, or null when
            // nothing matches.
            foreach (Microsoft.Office.Core.SmartArtNode node in sa.Nodes)
            {
                if (node.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue &&
                    node.TextFrame2.TextRange.Text.ToLower().Contains(find.ToLower()))
                {
                    return node;
                }
                else
                {
                    foreach (Microsoft.Office.Core.SmartArtNode childNode in node.Nodes)
                    {
                        if (childNode.TextFrame2.HasText == Microsoft.Office.Core.MsoTriState.msoTrue &&
                            childNode.TextFrame2.TextRange.Text.ToLower().Contains(find.ToLower()))
                        {
                            return childNode;
                        }
                    }
                }
            }
            return null;
        }
    }
}
