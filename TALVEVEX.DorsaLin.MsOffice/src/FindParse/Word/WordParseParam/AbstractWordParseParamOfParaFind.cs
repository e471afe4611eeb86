using System;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    /// <summary>
    /// Word基于段落位置进行解析的解析参数抽象，主要用于满足正则表达式解析
    /// </summary>
    public abstract class AbstractWordParseParamOfParaFind : AbstractFindParseParam
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public AbstractWordParseParamOfParaFind()
        {
            // Defaults target paragraph 1 and a count of 1, so a parameter with only Find set
            // still has a usable position.
            this.Para = 1;
            this.Count = 1;
        }
        // 对象信息 --- Start
        #region 扩展属性
        /// <summary>
        /// 匹配的正则表达式
        /// </summary>
        private String find;
        /// <summary>
        /// 匹配的段落
        /// </summary>
        private int para;
        /// <summary>
        /// 返回匹配发生几次的结果值
        /// </summary>
        private int count;
        /// <summary>
        /// 段落数目
        /// </summary>
        private int sectionsNum;

        /// <summary>
        /// 匹配的正则表达式
        /// </summary>
        public String Find
        {
            // Find holds a regular expression. Para and Count are left to the caller to keep
            // within the document's paragraph range.
            get { return this.find; }
            set { this.find = value; }
        }
        /// <summary>
        /// 匹配的段落
        /// </summary>
        public int Para
        {
            get { return this.para; }
            set { this.para = value; }
        }
        /// <summary>
        /// 返回匹配发生几次的结果值
        /// </summary>
        public int Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        /// <summary>
        /// 段落数目
        /// </summary>
        public int SectionsNum
        {
            get { return this.sectionsNum; }
            set { this.sectionsNum = value; }
        }
        #endregion
        // 对象信息 --- End
    }
}
