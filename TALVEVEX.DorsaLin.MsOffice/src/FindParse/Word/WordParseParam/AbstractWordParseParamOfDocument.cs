/*
 * Base class for document-level Word grading queries, holding the search text, target page,
 * paragraph range, count and section settings that subclasses read.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    public abstract class AbstractWordParseParamOfDocument : AbstractFindParseParam
    {

        public AbstractWordParseParamOfDocument()
        {
            // Defaults to 1, so a page-restricted search with no page given looks on the first
            // page; the COM subclass passes this value to FindTextOfAllDoc for PageFind.
            this.PageIndex = 1;//默认为1
        }

        #region 属性

        public int Para { get; set; }

        /// <summary>
        /// 范围起始段落
        /// </summary>
        public int BeginPara { get; set; }

        /// <summary>
        /// 范围结束段落
        /// </summary>
        public int EndPara { get; set; }

        /// <summary>
        /// 页号
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 查找文本
        /// </summary>
        public string Find { get; set; }

        /// <summary>
        /// 次数
        /// </summary>
        public int Count { get; set; }

        public string ExtendDefine { get; set; }

        public string Find_Result { get; set; }

        /// <summary>
        /// 表示Word文档中的节的数量
        /// </summary>
        public int SectionsNum { get; set; }

        #endregion

    }
}
