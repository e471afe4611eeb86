/*
 * Abstract parameter holder for Word paragraph-format marks. It adds a paragraph index, a
 * paragraph count, a drop-cap ordinal and a search string to the base find-parse parameters.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    /// <summary>
    /// 出题人标记方法实现，用于获取Word文档的段落属性参数
    /// </summary>
    public abstract class AbstractWordParseParamOfFormatParaGraph : AbstractFindParseParam
    {
        public AbstractWordParseParamOfFormatParaGraph()
            : base()
        {
            // Para and DropCapNum default to the first paragraph and the first drop cap because
            // both serve as 1-based positions. Count keeps its default of 0, which the COM reader
            // treats as a single paragraph.
            Para = 1;

            DropCapNum = 1;
        }
        public int Para { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// 首字下沉，找的第几个首字下沉的参数
        /// </summary>
        public int DropCapNum
        {
            get;
            set;
        }

        public String FindWordString { get; set; }
    }
}
