/*
 * Carries the coordinates a PowerPoint table check needs (slide, table, row and column), plus a
 * cell border style code and an Excel file name, on top of the shared find-parse parameter base.
 * Every integer value defaults to 1, once through its field initializer and again in the
 * constructor. A fresh instance therefore points at the first cell of the first table on the first
 * slide. The setters only store values and do no range checks, so zero or negative numbers pass
 * through unchanged.
 */
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam
{
    /// <summary>
    /// 抽象类表类型获得模式。不同类型的考生文件解析方式应该根据文件的类型在不同的文档中实现本类。
    /// </summary>
    public abstract class AbstractPptParseParamOfTable : TALVEVEX.DorsaLin.DorsaLinRule.BaseClass.AbstractFindParseParam
    {
        private int m_slideNum = 1;

        /// <summary>
        /// 幻灯片编号
        /// </summary>
        public int SlideNum
        {
            get { return this.m_slideNum; }
            set { this.m_slideNum = value; }
        }

        private int m_tableNum = 1;

        /// <summary>
        /// 表格序号
        /// </summary>
        public int TableNum
        {
            get { return this.m_tableNum; }
            set { this.m_tableNum = value; }
        }

        private int m_Row = 1;

        /// <summary>
        /// 表格行
        /// </summary>
        public int Row
        {
            get { return this.m_Row; }
            set { this.m_Row = value; }
        }

        private int m_Col = 1;
        /// <summary>
        /// 表格列
        /// </summary>
        public int Col
        {
            get { return this.m_Col; }
            set { this.m_Col = value; }
        }
        private int m_CellsType = 1;
        /// <summary>
        /// 获取单元格线条边框样式
        /// </summary>
        public int CellsType
        {
            get { return this.m_CellsType; }
            set { this.m_CellsType = value; }
        }

        /// <summary>
        /// The constructor does not set this field and it has no initializer, so it stays null
        /// until assigned.
        /// </summary>
        private string m_linkedExcelName;
        /// <summary>
        /// 链接的Excel文件名
        /// （判断存在嵌入或者链接的Excel类型的OLEObject）
        /// </summary>
        public string LinkedExcelName
        {
            get { return this.m_linkedExcelName; }
            set { this.m_linkedExcelName = value; }
        }
        public AbstractPptParseParamOfTable()
        {
            this.SlideNum = 1;
            this.TableNum = 1;
            this.Row = 1;
            this.Col = 1;
            this.CellsType = 1;
        }
    }
}
