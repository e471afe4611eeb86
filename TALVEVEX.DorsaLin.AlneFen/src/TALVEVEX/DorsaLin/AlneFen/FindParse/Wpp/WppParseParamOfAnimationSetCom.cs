/*
 * Reads an answer about slide animation from a PowerPoint presentation for scoring. GetKsAnswer
 * first checks that the object is a presentation and turns OpvbKey.PropKey into a
 * KsWppAnimationSetEnum value. It then checks SlideNum against the slide count and walks that
 * slide's main animation sequence. Effects are filtered by display name, by shape z-order position
 * and by occurrence number, all taken from properties set beforehand. The chosen effect's type
 * goes into a KsAnswerOfString as text, and failures are reported through ErrInfo or
 * KsAnswerDescription rather than by throwing, except for a wrong input type.
 */
using System;
using System.Linq;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System.ComponentModel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;


namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp
{
    public class WppParseParamOfAnimationSetCom : DorsaLinRule.BaseClass.AbstractFindParseParam
    {
        /// <summary>
        /// 动画效果、动画组合、幻灯片放映等
        /// </summary>

        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp.WppParseParamOfAnimationSetCom");


        /// <summary>
        /// The defaults point at the first slide and match only shapes whose z-order position is 1.
        /// ShapeType and ClassContent start as null and ShapeTypeNum starts as 0.
        /// </summary>
        public WppParseParamOfAnimationSetCom()
        {
            SlideNum = 1;
            TextFrame = 1;
        }

        int slideNum;
        /// <summary>
        /// 幻灯片编号
        /// </summary>
        public int SlideNum
        {
            get { return slideNum; }
            set { slideNum = value; }
        }

        /// <summary>
        /// Compared with the ZOrderPosition of each effect's shape, so it picks a shape by its
        /// stacking order on the slide, not by its index among text frames.
        /// </summary>
        int textFrame;
        /// <summary>
        /// TextFrame 0表示所有对象
        /// </summary>
        public int TextFrame
        {
            get { return textFrame; }
            set { textFrame = value; }
        }

        string classContent;
        /// <summary>
        /// 动画效果,动作路径
        /// </summary>
        public string ClassContent
        {
            get { return classContent; }
            set { classContent = value; }
        }

        string shapeType;
        /// <summary>
        /// 动作对象类型:文本框、图片、动作按钮、标注、表格等
        /// </summary>
        public string ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }

        /// <summary>
        /// Zero takes any matching effect. A positive n takes the n-th effect, in sequence order,
        /// that passes the name and z-order filters.
        /// </summary>
        int shapeTypeNum;
        /// <summary>
        /// 动作对象编号：1、2、。。。对象排序位置
        /// </summary>
        public int ShapeTypeNum
        {
            get { return shapeTypeNum; }
            set { shapeTypeNum = value; }
        }



        /// <summary>
        /// 根据参数返回相应的考生结果
        /// 说明：返回值为字符串，判断值为true、false的也返回TrueString或FalseString
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            PowerPoint._Presentation objPres = obj as PowerPoint._Presentation;
            if (objPres == null)
            {
                throw new CommonUtils.IllegalMarkParamException("WppParseParamOfAnimationSetCom", "不是要求的WPP._Presentation类型！");
            }
            ///判断属性字符串是否已知
            KsWppAnimationSetEnum propName = KsWppAnimationSetEnum.NotSupport;
            try
            {
                // The parse ignores case. An unknown, null or empty key throws, and the catch
                // turns it into NotSupport.
                propName = (KsWppAnimationSetEnum)Enum.Parse(typeof(KsWppAnimationSetEnum), OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                propName = KsWppAnimationSetEnum.NotSupport;
            }

            KsAnswerOfString ka = new KsAnswerOfString();
            if (propName == KsWppAnimationSetEnum.NotSupport)
            {
                ka.ErrInfo = "不支持的属性类型！";
                return ka;
            }

            //如果指定幻灯片不存在，则返回错误信息
            if (objPres.Slides.Count < SlideNum)//幻灯片个数不符合要求
            {
                ka.ErrInfo = "考生幻灯片个数小于指定的参数！";
                ka.KsAnswerDescription = "指定的第" + SlideNum + "在文档中未找到。";
                return ka;
            }

            PowerPoint.Slide objSlide = objPres.Slides[SlideNum];

            string str = "";

            //幻灯片动画效果        
            if (propName == KsWppAnimationSetEnum.AnimEffect)
            {
                int seqCount = objSlide.TimeLine.MainSequence.Count;
                int inum = 0;
                // MainSequence is 1-based, so the loop runs from 1 to Count inclusive. It never
                // breaks, so when several effects qualify the last one overwrites str. For
                // example, with ShapeTypeNum 0 and two matching effects, the second effect's type
                // is returned.
                for (int i = 1; i <= seqCount; i++)
                {
                    string
                        Name = objSlide.TimeLine.MainSequence[i].DisplayName.Trim();//动画名有时后会有空格所以要trim一次才能colmons   
                    if (!string.IsNullOrEmpty(Name))
                    {
                        // A case-sensitive substring test on the trimmed display name.
                        if (Name.Contains(ShapeType))
                        {

                            if (objSlide.TimeLine.MainSequence[i].Shape.ZOrderPosition == TextFrame || TextFrame == 0)
                            {

                                // The counter rises for every effect that passes the name and
                                // z-order filters, exit effects included. With ShapeTypeNum 2, if
                                // the second such effect is an exit effect, nothing is read from
                                // it.
                                if (ShapeTypeNum > 0) inum += 1;
                                if (ShapeTypeNum == 0 || ShapeTypeNum == inum)
                                {
                                    if (objSlide.TimeLine.MainSequence[i].Exit == Microsoft.Office.Core.MsoTriState.msoFalse)
                                    {
                                        if (string.IsNullOrEmpty(ClassContent))
                                        {
                                            str = objSlide.TimeLine.MainSequence[i].EffectType.ToString();
                                        }
                                        else
                                        {
                                            // Both branches read EffectType; this one binds the
                                            // member at run time instead of through the interop
                                            // type.
                                            str = ((dynamic)objSlide.TimeLine.MainSequence[i]).EffectType.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // An empty str means no effect qualified. KsAnswerTxt then stays unset and only a
            // description naming the slide and ClassContent is given, without ErrInfo.
            if (!string.IsNullOrEmpty(str))
            {
                ka.KsAnswerTxt = str;
            }
            else
            {
                ka.KsAnswerDescription = string.Format("在第{0}张幻灯片中未找到指定的{1}", SlideNum, ClassContent);
            }
            return ka;
        }
    }
}
