/*
 * Reads an answer value from a PowerPoint presentation for one slide-body question. The property
 * key is parsed into KsWppBodyEnum and the slide number is checked before any value is read. Only
 * HyperlinkContent produces text: the sub-address of a hyperlink on the slide whose display text
 * contains Find. Every failure is reported through ErrInfo or KsAnswerDescription on the returned
 * answer; the only exception is thrown when the object is not a presentation.
 */
using System;
using System.Linq;

using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

using System.Diagnostics;

using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp
{
    public class WppParseParamOfBodyCom : AbstractFindParseParam
    {
        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp.WppParseParamOfBodyCom");

        public WppParseParamOfBodyCom()
        {
            // Slides are numbered from 1, so by default the first slide is read.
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

        private string find;

        public string Find
        {
            get { return find; }
            set { find = value; }
        }

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            Microsoft.Office.Interop.PowerPoint._Presentation wpp = (obj as Microsoft.Office.Interop.PowerPoint._Presentation);
            if (wpp == null)
            {
                throw new CommonUtils.IllegalMarkParamException("WppParseParamOfBodyCom",
                            "不是要求的WPP._Presentation类型！");
            }

            KsWppBodyEnum giveEnum = KsWppBodyEnum.NotSupport;
            try
            {
                // The parse ignores case. Any failure, such as a null key or a name that is not
                // defined, falls back to NotSupport and is reported below instead of being thrown.
                giveEnum = (KsWppBodyEnum)Enum.Parse(typeof(KsWppBodyEnum), base.OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                giveEnum = KsWppBodyEnum.NotSupport;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            if (giveEnum == KsWppBodyEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            // This returns early when the slide does not exist, so the indexer further down is
            // only reached with SlideNum at most Slides.Count.
            if (wpp.Slides.Count < this.SlideNum)
            {
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                ksAnswer.KsAnswerDescription = ("指定的第" + SlideNum + "在文档中未找到。");
                return ksAnswer;
            }
            if (giveEnum == KsWppBodyEnum.HyperlinkContent)
            {
                int slideCount = wpp.Slides.Count;
                if (slideCount < this.SlideNum)
                {
                    ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                    log.Debug("考生幻灯片个数为:" + slideCount.ToString());
                }
                PowerPoint.Slide slide = wpp.Slides[this.SlideNum];
                int hyperlinkCount = slide.Hyperlinks.Count;
                string subAddress = "";
                if (hyperlinkCount > 0)
                {
                    // Every hyperlink is checked and the last match wins. If two links contain
                    // Find, the later one's sub-address is returned.
                    foreach (PowerPoint.Hyperlink hyper in slide.Hyperlinks)
                    {
                        string displayText = hyper.TextToDisplay;
                        // IndexOf with an empty Find returns 0, so every hyperlink matches. A null
                        // Find makes IndexOf throw.
                        if (displayText.IndexOf(this.Find) > -1)
                        {
                            subAddress = hyper.SubAddress;

                        }
                    }
                }
                // An empty sub-address, whether no link matched or the matching link has none, is
                // reported the same way as not found.
                if (!String.IsNullOrEmpty(subAddress))
                {
                    ksAnswer.KsAnswerTxt = subAddress;
                }
                else
                {
                    ksAnswer.KsAnswerDescription = ("在第" + this.SlideNum + "张幻灯片中未找到超链接地址。");
                    log.Debug(ksAnswer.KsAnswerDescription);
                }
            }
            return ksAnswer;

        }
    }
}
