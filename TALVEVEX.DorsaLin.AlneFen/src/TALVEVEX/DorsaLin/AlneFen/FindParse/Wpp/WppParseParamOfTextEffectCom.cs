/*
 * Reads the WordArt text, font name or font size of one shape on one slide of a presentation
 * reached through COM, and returns it as text for scoring. GetKsAnswer checks the object type and
 * parses the property key. It then checks that the slide and shape numbers fit the presentation
 * before reading the shape's TextEffect.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using Microsoft.Office.Interop.PowerPoint;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.CommonUtils;


namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp
{
    /// <summary>
    /// 判断 艺术字 属性。
    /// </summary>
    public class WppParseParamOfTextEffectCom : AbstractFindParseParam
    {
        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp.WppParseParamOfTextEffectCom");
        /// <summary>
        /// The defaults point at the first shape of the first slide; both numbers are 1-based,
        /// matching the Slides and Shapes collections they index.
        /// </summary>
        public WppParseParamOfTextEffectCom()
        {
            //幻灯片编号
            SlideNum = 1;

            //对象的索引编号
            ShapeNum = 1;
        }

        //幻灯片编号
        private int _SlideNum;
        public int SlideNum
        {
            get { return _SlideNum; }
            set { _SlideNum = value; }
        }
        
        //对象的索引编号
        private int _ShapeNum;
        public int ShapeNum
        {
            get { return _ShapeNum; }
            set { _ShapeNum = value; }
        }

        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            PowerPoint._Presentation fndPresentation = obj as PowerPoint._Presentation;
            if (fndPresentation == null)
            {
                throw new IllegalMarkParamException("WppParseParamOfSlideFindCom", "不是要求的WPP._Presentation类型！");
            }

            KsWppTextEffectEnum KsTextEffectEnum = KsWppTextEffectEnum.NotSupport;
            try
            {
                // Parsing ignores case, and any failure, such as an unknown or null key, falls
                // back to NotSupport, so the method reports an error instead of throwing.
                KsTextEffectEnum = (KsWppTextEffectEnum)Enum.Parse(typeof(KsWppTextEffectEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                KsTextEffectEnum = KsWppTextEffectEnum.NotSupport;
            }

            DorsaLinRule.KsAnswer.KsAnswerOfString KsAnswerOfString = new DorsaLinRule.KsAnswer.KsAnswerOfString();

            if (KsTextEffectEnum == KsWppTextEffectEnum.NotSupport)
            {
                KsAnswerOfString.ErrInfo = "不支持的属性类型！";
                return KsAnswerOfString;
            }

            #region 判断参数范围
            // Only the upper bound is compared: with 3 slides, a SlideNum of 4 returns this error,
            // while 3 goes on to index the third slide.
            if (fndPresentation.Slides.Count < this.SlideNum)
            {
                KsAnswerOfString.ErrInfo = "考生幻灯片个数小于指定的参数！";
                KsAnswerOfString.KsAnswerDescription = "指定的第" + SlideNum + "幻灯片在文档中未找到。";
                return KsAnswerOfString;
            }

            //对幻灯片页进行指定。
            Slide swSlide = fndPresentation.Slides[this.SlideNum] as Slide;
            // The shape number gets the same bound check, against the shapes on the chosen slide.
            if (swSlide.Shapes.Count < ShapeNum)
            {
                KsAnswerOfString.ErrInfo = "指定的第" + ShapeNum + "在文档中未找到！";
                KsAnswerOfString.KsAnswerDescription = "指定的第" + ShapeNum + "在文档中未找到。";
                return KsAnswerOfString;
            }

            //对幻灯片页中对象进行制定。
            Shape fndShape = swSlide.Shapes[ShapeNum] as Shape;
            #endregion
            // A parsed key other than these three leaves KsAnswerTxt unset, while ErrInfo stays
            // empty.
            if (KsTextEffectEnum == KsWppTextEffectEnum.TextEffectContent)
            {
                KsAnswerOfString.KsAnswerTxt = fndShape.TextEffect.Text; ;
            }
            else if (KsTextEffectEnum == KsWppTextEffectEnum.TextEffectFont)
            {
                // FontName and FontSize are turned into text with ToString, so a font size of 24
                // becomes "24".
                KsAnswerOfString.KsAnswerTxt = fndShape.TextEffect.FontName.ToString(); ;
            }
            else if (KsTextEffectEnum == KsWppTextEffectEnum.TextEffectPoints)
            {
                KsAnswerOfString.KsAnswerTxt = fndShape.TextEffect.FontSize.ToString(); ;
            }

            return KsAnswerOfString;
        }
    }
}
