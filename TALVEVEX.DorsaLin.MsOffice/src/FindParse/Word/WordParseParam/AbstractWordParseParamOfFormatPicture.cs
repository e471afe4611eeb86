/*
 * Abstract base that locates a picture in a Word document for picture-format queries, by
 * paragraph, row, column and name.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam
{
    public abstract class AbstractWordParseParamOfFormatPicture : AbstractFindParseParam
    {
        /// <summary>
        /// All three positions default to 1, so a rule that sets none of them targets the first
        /// paragraph, row and column.
        /// </summary>
        public AbstractWordParseParamOfFormatPicture()
        {
            Para = 1;
            Row = 1;
            Col = 1;
        }
        /// <summary>
        /// 图片所在段落，默认１
        /// </summary>
        public int Para { get; set; }
        /// <summary>
        /// 图片所在行，默认１
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// 图片所在列，默认1
        /// </summary>
        public int Col { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public String Pic_Name { get; set; }
    }
}
