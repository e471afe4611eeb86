/*
 * Reads one property of a PowerPoint presentation through COM and returns it as a string answer
 * for scoring. GetKsAnswer maps the rule's property key onto PptTransitionEnum. It then reads
 * either a property of the slide numbered SlideNum or, for TemplateName, a property of the
 * presentation itself. Problems that come from the student's file, such as an unknown key, too few
 * slides or a missing gradient fill, are reported in ErrInfo. A wrong input object and the
 * PresetTexture key throw instead.
 */
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.Linq;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    public class PptParseParamOfTransitionCom : AbstractPptParseParamOfTransition
    {
        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            Microsoft.Office.Interop.PowerPoint._Presentation pptObjForeXml = obj as Microsoft.Office.Interop.PowerPoint._Presentation;
            if (pptObjForeXml == null)
            {
                throw new IllegalMarkParamException("PptParseParamOfTransitionCom", "不是要求的MSPowerPoint._Presentation类型！");
            }
            // Starts as NotSupport, so a key that fails to parse ends in the same error answer as
            // an explicit NotSupport.
            PptTransitionEnum propEnu = PptTransitionEnum.NotSupport;
            try
            {
                // Parsing ignores case, so a key of "layout" matches Layout; any exception from
                // Enum.Parse is swallowed and leaves NotSupport.
                propEnu = (PptTransitionEnum)Enum.Parse(typeof(PptTransitionEnum),this.OpvbKey.PropKey,true);
            }
            catch (Exception) { propEnu = QuestPropKey.PptTransitionEnum.NotSupport;}
            KsAnswerOfString outPut = new KsAnswerOfString();
            if (propEnu == PptTransitionEnum.NotSupport)
            {
                outPut.ErrInfo = "不支持的属性类型！";
                return outPut;
            }
            //如果是幻灯片级属性
            if((propEnu == PptTransitionEnum.Layout)||(propEnu== PptTransitionEnum.CustomLayout) ||(propEnu == PptTransitionEnum.FillType)
            ||(propEnu == PptTransitionEnum.FillTransparency)||(propEnu == PptTransitionEnum.GradientColorType)||(propEnu == PptTransitionEnum.Show_EntryEffect)||(propEnu == PptTransitionEnum.PresetTexture)||(propEnu == PptTransitionEnum.PresetGradientType)
            ||(propEnu == PptTransitionEnum.BackgroundStyle)
            )
            {
                // Slides is indexed from 1, so with 3 slides a SlideNum of 3 is read and a
                // SlideNum of 4 returns this error.
                if (pptObjForeXml.Slides.Count < SlideNum)
                {
                    outPut.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return outPut;
                }
                Microsoft.Office.Interop.PowerPoint.Slide slide = pptObjForeXml.Slides[SlideNum];
                if (propEnu == PptTransitionEnum.Layout)
                {
                    // The answer text is the layout's numeric value, while the description keeps
                    // its enum name.
                    outPut.KsAnswerTxt = ((int)slide.Layout).ToString();
                    outPut.KsAnswerDescription = slide.Layout.ToString();
                }
                else if (propEnu == PptTransitionEnum.CustomLayout)
                {
                    // A custom layout is answered by its name, and any built-in layout falls back
                    // to its numeric value, as for Layout.
                    if (slide.Layout == PpSlideLayout.ppLayoutCustom)
                    {
                        outPut.KsAnswerTxt = slide.CustomLayout.Name;
                    }
                    else
                    {
                        outPut.KsAnswerTxt = ((int)slide.Layout).ToString();
                    }
                    return outPut;
                }
                else if (propEnu == PptTransitionEnum.FillType)
                {
                    outPut.KsAnswerTxt = slide.Background.Fill.Type.ToString();
                }
                else if (propEnu == PptTransitionEnum.FillTransparency)
                {
                    // Transparency is scaled by 100, so a fill at 0.5 answers "50".
                    outPut.KsAnswerTxt = (slide.Background.Fill.Transparency * 100).ToString();
                }
                else if (propEnu == PptTransitionEnum.GradientColorType)
                {
                    outPut.KsAnswerTxt = slide.Background.Fill.GradientColorType.ToString();
                }
                else if (propEnu == PptTransitionEnum.PresetGradientType)
                {
                    // The preset gradient is read only for a gradient fill; any other fill type
                    // returns an error instead of a value.
                    if (slide.Background.Fill.Type != Microsoft.Office.Core.MsoFillType.msoFillGradient)
                    {
                        outPut.ErrInfo = "没有设置渐变填充预设颜色";
                        return outPut;
                    }
                    outPut.KsAnswerTxt = slide.Background.Fill.PresetGradientType.ToString();
                }
                else if (propEnu == PptTransitionEnum.PresetTexture)
                {
                    //这货用C#操作com组件好像有问题---先用UI操作存存xml，再用xml进行操作
                    throw new Exception("PresetTexture用COM解析有问题，可以改用XML解析");
                }
                else if (propEnu == PptTransitionEnum.Show_EntryEffect)
                {
                    outPut.KsAnswerTxt = slide.SlideShowTransition.EntryEffect.ToString();
                }
                else if (propEnu == PptTransitionEnum.BackgroundStyle)
                {
                    outPut.KsAnswerTxt = slide.BackgroundStyle.ToString();
                }
            }
            else if (propEnu == PptTransitionEnum.TemplateName)
            {
                // TemplateName belongs to the presentation, so no slide count is checked for it.
                outPut.KsAnswerTxt = pptObjForeXml.TemplateName;
            }
            // A key that parsed but is neither slide-level nor TemplateName arrives here with no
            // answer text and no ErrInfo.
            return outPut;
        }
    }
}
