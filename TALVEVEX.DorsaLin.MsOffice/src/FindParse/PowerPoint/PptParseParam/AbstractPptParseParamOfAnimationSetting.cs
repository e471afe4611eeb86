/*
 * Abstract base holding the slide and shape locators for animation-setting queries; the Open XML
 * reader uses SlideNum and TextFrame as 1-based indexes into the slide list and the slide's
 * graphic frames.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    public abstract class AbstractPptParseParamOfAnimationSetting : AbstractFindParseParam
    {
        /// <summary>
        /// 目标文件中的第几张幻灯片，从1开始算起
        /// </summary>
        public int SlideNum { get; set; }
        /// <summary>
        /// Shape中文本框序号
        /// </summary>
        public int TextFrame { get; set; }
        /// <summary>
        /// 指定对动画序列列为主序列的序号
        /// </summary>
        public int MainSequenceIndex { get; set; }
        public string AnimEffect { get; set; }
    }
}
