/*
 * Holds the position a PowerPoint shape check needs, on top of the shared find-parse parameter
 * base. It carries a slide number and a shape number, both starting at 1, plus a free-form Find
 * string.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    public abstract class AbstractPptParseParamOfShape : TALVEVEX.DorsaLin.DorsaLinRule.BaseClass.AbstractFindParseParam
    {

        private int m_slidNum = 1;

        /// <summary>
        /// 幻灯片编号
        /// </summary>
        public int SlideNum
        {
            get { return this.m_slidNum; }
            set { this.m_slidNum = value; }
        }

        private int m_shapeNum = 1;

        /// <summary>
        /// 形状序号（文本框 自选图形等）
        /// </summary>
        public int ShapeNum
        {
            get { return this.m_shapeNum; }
            set { this.m_shapeNum = value; }
        }

        /// <summary>
        /// This field has no initializer, so Find stays null until a caller sets it.
        /// </summary>
        private string m_fnd;

        /// <summary>
        /// 相关联的对象对OLE对象链接的查找
        /// </summary>
        public string Find
        {
            get { return this.m_fnd; }
            set { this.m_fnd = value; }
        }
    }
}
