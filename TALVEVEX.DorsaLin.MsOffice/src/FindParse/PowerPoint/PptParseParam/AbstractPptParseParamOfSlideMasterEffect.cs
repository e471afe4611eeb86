/*
 * Holds a shape number, replacement watermark text and an expected count for the parsers derived
 * from it. These are plain get/set properties on top of AbstractFindParseParam, with no checks and
 * no defaults beyond zero and null.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// 备注母版艺术效果
    /// </summary>
    public abstract class AbstractPptParseParamOfSlideMasterEffect : AbstractFindParseParam
    {
        /// <summary>
        /// 设置第几个形状
        /// 0:全部
        /// </summary>
        private int shapeNum;
        /// <summary>
        /// 替换的水印文本
        /// </summary>
        private string watermarkText;
        /// <summary>
        /// 问题指定的应该相同的值的个数
        /// </summary>
        private int count;

        public int ShapeNum
        {
            get { return shapeNum; }
            set { shapeNum = value; }
        }
        /// <summary>
        /// Stored as given; null until it is set.
        /// </summary>
        public string WatermarkText
        {
            get { return watermarkText; }
            set { watermarkText = value; }
        }
        /// <summary>
        /// 问题指定的应该相同的值的个数
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
    }
}
