/*
 * Abstract base for Word text-frame queries: the text to search for, plus frame, count, paragraph
 * and drop-cap selectors; WordParseParamOfTextFrameFindXml reads only Find.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    public abstract class AbstractWordParseParamOfTextFrameFind : AbstractFindParseParam
    {
        /// <summary>
        /// Every selector starts at 1 except Para, which starts at -1.
        /// </summary>
        public AbstractWordParseParamOfTextFrameFind()
        {
            Find_TextFrameNum = 1;
            Count = 1;
            Para = -1;
            DropCapNum = 1;
        }
        /// <summary>
        /// 要查找的内容字符
        /// </summary>
        public string Find { get; set; }
        /// <summary>
        /// 默认文本框BodyText()第一个
        /// </summary>
        public int Find_TextFrameNum { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// 段落号
        /// </summary>
        public int Para { get; set; }
        /// <summary>
        /// 首字母下沉 1 低的
        /// </summary>
        public int DropCapNum { get; set; }
        /// <summary>
        /// 文本框的相对值
        /// </summary>
        public string RelativeObj { get; set; }
    }
}
