/*
 * Reads one property of a PowerPoint presentation, picked by the scoring rule's property key, and
 * returns it as a string answer. The object is cast to a Presentation and the key is parsed into
 * an enum. Layout, entry effect and design name are read from the slide at SlideNum after a
 * slide-count check. Slide size is read from the presentation's page setup. SlideNum should be set
 * before GetKsAnswer is called.
 */
using System;
using System.Linq;

using Microsoft.Office.Interop.PowerPoint;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;


using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.Log;



namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp
{
    /// <summary>
    /// Reads slide layout, entry transition effect, design name and the presentation's slide size.
    /// </summary>
    public class WppParseParamOfTransitionCom : AbstractFindParseParam
    {
        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp.WppParseParamOfTransitionCom");

        public WppParseParamOfTransitionCom()
        {
            // SlideNum indexes the 1-based Slides collection, so the default of 1 is the first
            // slide.
            this.SlideNum = 1;
        }

        private int slideNum;
        /// <summary>
        /// 幻灯片位置
        /// </summary>
        public int SlideNum
        {
            get { return slideNum; }
            set { slideNum = value; }
        }


        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The as cast gives null for a null object or any other type, which is then rejected
            // with an exception rather than an answer.
            Microsoft.Office.Interop.PowerPoint.Presentation wpp = (obj as Microsoft.Office.Interop.PowerPoint.Presentation);
            if (wpp == null)
            {
                throw new CommonUtils.IllegalMarkParamException("PptParseParamOfTransitionCom",
                            "不是要求的WPP._Presentation类型！");
            }
            KsWppTransitioneEnum giveEnum = KsWppTransitioneEnum.NotSupport;
            try
            {
                // Matching ignores case. An unknown or null key throws here and is caught below as
                // NotSupport.
                giveEnum = (KsWppTransitioneEnum)Enum.Parse(typeof(KsWppTransitioneEnum), base.OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                giveEnum = KsWppTransitioneEnum.NotSupport;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // Unsupported keys return before the presentation is touched.
            if (giveEnum == KsWppTransitioneEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            //每个功能块的属性和方法都不相同，因此假设功能块中属性值个数为m
            if (giveEnum == KsWppTransitioneEnum.Layout || giveEnum == KsWppTransitioneEnum.Show_EntryEffect ||
                 giveEnum == KsWppTransitioneEnum.TemplateName)
            {
                // Returning here keeps the indexer below within range for a SlideNum above the
                // slide count.
                if (wpp.Slides.Count < SlideNum)
                {
                    ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    return ksAnswer;
                }
                PowerPoint.Slide slide = wpp.Slides[SlideNum];
                if (giveEnum == KsWppTransitioneEnum.Layout)
                {
                    // The layout is recorded as its numeric value for comparison. Its enum name
                    // goes into the description.
                    ksAnswer.KsAnswerTxt = ((int)slide.Layout).ToString();
                    ksAnswer.KsAnswerDescription = slide.Layout.ToString();
                }
                else if (giveEnum == KsWppTransitioneEnum.Show_EntryEffect)
                {
                    // Unlike Layout, the entry effect is stored as its enum member name rather
                    // than its number.
                    ksAnswer.KsAnswerTxt = slide.SlideShowTransition.EntryEffect.ToString();
                }
                else if (giveEnum == KsWppTransitioneEnum.TemplateName)
                {
                    // The design name identifies the template applied to this slide.
                    ksAnswer.KsAnswerTxt = slide.Design.Name.ToString();
                }
            }
            //组中属性方法数量统一
            else
            {
                // Any other supported key reaching this branch gets an answer with neither text
                // nor error set.
                if (giveEnum == KsWppTransitioneEnum.SlideSize)
                {
                    // Slide size is stored as its integer enum value, so the expected answer must
                    // be numeric too.
                    ksAnswer.KsAnswerTxt = Convert.ToInt32(wpp.PageSetup.SlideSize).ToString();
                }
            }

            return ksAnswer;
        }




    }
}
