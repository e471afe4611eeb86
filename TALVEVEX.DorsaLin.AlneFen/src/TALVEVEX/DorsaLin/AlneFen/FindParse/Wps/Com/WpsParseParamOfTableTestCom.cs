/*
 * Reads one property of a table, or of a cell in a table, from a Word interop document and returns
 * it as text in a KsAnswerOfString. Problems are reported in ErrInfo rather than thrown; the one
 * exception is a wrong document type. The property comes from the inherited OpvbKey.PropKey.
 * TableNo, Row and Col pick the table and cell, and ConversionUnit sets the length unit.
 * GetKsAnswer checks the document and the table number, turns TableNo -1 into a concrete table,
 * then branches once on the property. Some branches read the chosen table directly; others scan
 * every table for the first one that fits.
 */
using System;



using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;

using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

using TALVEVEX.DorsaLin.CommonUtils;

using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;



namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com

{
    /// <summary>
    /// Holds the table and cell coordinates plus the unit used by GetKsAnswer. All of them are
    /// plain settable properties with defaults from the constructor, so one instance can be reused
    /// by changing them before each call.
    /// </summary>
    public class WpsParseParamOfTableTestCom : AbstractFindParseParam

    {

        /// <summary>
        /// Logger named after this class; it is used for debug output of table sizes and for an
        /// info message when a parsed property has no branch.
        /// </summary>
        private TALVEVEX.DorsaLin.Log.ILogger log = TALVEVEX.DorsaLin.Log.LoggerClient.GetLogger(" TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com.WpsParseParamOfTableTestCom");



        /// <summary>
        /// Defaults point at the first cell of the first table and report lengths in millimetres.
        /// TableNo, Row and Col are 1-based, matching the Word interop collections they index.
        /// </summary>
        public WpsParseParamOfTableTestCom()

        {

            this.TableNo = 1;

            this.Row = 1;

            this.Col = 1;

            this.ConversionUnit = "毫米";

            this.Count = 1;

        }



        /// <summary>

        /// 指定的表格位置

        /// </summary>

        private int _tableno;



        /// <summary>

        /// 指定的表格位置

        /// </summary>

        public int TableNo

        {

            get { return _tableno; }

            set { _tableno = value; }

        }



        /// <summary>

        /// 指定单元格的行数

        /// </summary>

        private int _row;



        /// <summary>

        /// 指定单元格的行数

        /// </summary>

        public int Row

        {

            get { return _row; }

            set { _row = value; }

        }



        /// <summary>

        /// 指定单元格的列数

        /// </summary>

        private int _col;



        /// <summary>

        /// 指定单元格的列数

        /// </summary>

        public int Col

        {

            get { return _col; }

            set { _col = value; }

        }



        /// <summary>

        /// 尺寸比较的时候统一用的单位转换,这个值由系统在分析XML的时候设置,默认值为"毫米"

        /// </summary>

        private string _conversionunit;



        /// <summary>

        /// 尺寸比较的时候统一用的单位转换,这个值由系统在分析XML的时候设置,默认值为"毫米"

        /// </summary>

        public string ConversionUnit

        {

            get { return _conversionunit; }

            set { _conversionunit = value; }

        }



        /// <summary>

        /// 字符数量的计数方式

        /// </summary>

        private int _count;



        /// <summary>

        /// 字符数量的计数方式

        /// </summary>

        public int Count

        {

            get { return _count; }

            set { _count = value; }

        }



        /// <summary>
        /// Returns a new KsAnswerOfString on every call. On success KsAnswerTxt holds the value; on
        /// a handled failure ErrInfo holds a message and KsAnswerTxt is left as the constructor
        /// made it. Anything other than a Word._Document throws IllegalMarkParamException, and COM
        /// errors outside the merge test are not caught.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)

        {

            // The `as` cast yields null for both a null argument and a wrong type, so one check
            // covers both.
            Word._Document docOfWPS = obj as Word._Document;

            if (docOfWPS == null)

            {

                throw new TALVEVEX.DorsaLin.CommonUtils.IllegalMarkParamException("WpsParseParamOfTableTestCom", "不是要求的WPS._Document类型");

            }



            // Enum.Parse throws on an unknown or empty name. Starting at NotSupport and resetting
            // it in the catch maps every parse failure to that single value, which the check below
            // turns into an error answer.
            FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum pKey = FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.NotSupport;

            try

            {

                // The final true makes the match case-insensitive, so "bold" and "Bold" select the
                // same member.
                pKey = (FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum)Enum.Parse(typeof(FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum), base.OpvbKey.PropKey, true);

            }

            catch (Exception)

            {

                pKey = FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.NotSupport;

            }



            KsAnswerOfString retAnswerOfString = new KsAnswerOfString();



            if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.NotSupport)

            {

                retAnswerOfString.ErrInfo = "不支持的属性类型！";

                return retAnswerOfString;

            }



            // m_no keeps the TableNo as configured, including -1, and it is only used in error
            // messages; the tables are read through m_tno below.
            int m_no = this.TableNo;

            int m_tablecount = docOfWPS.Tables.Count;

            log.Debug("表格个数:'" + m_tablecount.ToString() + "'");

            // TableNo is 1-based, and -1 means any table, so only the upper bound is compared
            // here; a document without tables has no table for -1 either.
            if (m_no > m_tablecount || m_tablecount == 0)

            {

                // The message shows TableNo as given, so a TableNo of -1 on a document with no
                // tables reports table -1.
                retAnswerOfString.ErrInfo = "指定的第" + m_no + "个表格" + "在文档中未找到！";

                return retAnswerOfString;

            }



            // The branches that read one table take, for TableNo -1, the first table that is large
            // enough for the cell, as the per-cell loops below do, or else the first table.
            int m_tno = this.TableNo;

            if (m_tno == -1)

            {

                m_tno = 1;

                // m_i counts tables from 1 in enumeration order, so the stored value can index
                // docOfWPS.Tables directly.
                int m_i = 0;

                foreach (Table mtable in docOfWPS.Tables)

                {

                    m_i++;

                    // For example, with Row 3 and Col 2, a 2x5 table is skipped and a following
                    // 4x2 table is chosen.
                    if (mtable.Rows.Count >= this.Row && mtable.Columns.Count >= this.Col)

                    {

                        m_tno = m_i;

                        break;

                    }

                }

            }



            #region

            if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.IsExistsTable)//判定单元格在表格里是否存在

            {

                int m_row = this.Row;

                int m_rows = docOfWPS.Tables[m_tno].Rows.Count;

                log.Debug("表格行数:'" + m_rows.ToString() + "'");

                if (m_row > m_rows)

                {

                    retAnswerOfString.ErrInfo = "指定的第" + m_row + "行未在第" + m_no + "个表格中找到！";

                    return retAnswerOfString;

                }



                int m_col = this.Col;

                // The column limit here is the number of cells in the chosen row, not
                // Columns.Count. A row whose cells were merged therefore has fewer positions; for
                // example, a row of 2 merged cells fails Col 3 even in a 4-column table.
                int m_cols = docOfWPS.Tables[m_tno].Rows[m_row].Cells.Count;

                log.Debug("表格列数:'" + m_cols.ToString() + "'");

                if (m_col > m_cols)

                {

                    // Success only sets "true"; a failing row or column check returns at once with
                    // ErrInfo and no answer text.
                    retAnswerOfString.ErrInfo = "指定的第" + m_row + "行," + "第" + m_col + "未在第" + m_no + "个表格中找到！";

                    return retAnswerOfString;

                }



                retAnswerOfString.KsAnswerTxt = "true";

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.IsExistsTableWithRowsColumnsCount)//判定指定行列数的表格是否存在

            {

                int m_row = this.Row;

                int m_rows = docOfWPS.Tables[m_tno].Rows.Count;

                log.Debug("表格行数:'" + m_rows.ToString() + "'");

                if (m_row > m_rows)

                {

                    retAnswerOfString.ErrInfo = "指定的第" + m_row + "行未在第" + m_no + "个表格中找到！";

                    return retAnswerOfString;

                }



                int m_col = this.Col;

                // Unlike IsExistsTable, the limit is the table-wide Columns.Count, so the answer
                // is "true" whenever the table has at least Row rows and Col columns.
                int m_cols = docOfWPS.Tables[m_tno].Columns.Count;

                log.Debug("表格列数:'" + m_cols.ToString() + "'");

                if (m_col > m_cols)

                {

                    retAnswerOfString.ErrInfo = "第" + m_col + "列未在第" + m_no + "个表格中找到！";

                    return retAnswerOfString;

                }



                retAnswerOfString.KsAnswerTxt = "true";

            }

            #endregion

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Table_InsideLineStyle)

            {

                // Each border branch returns the chosen table's Borders value converted with
                // ToString. Enum values give their member name, and colours and widths give their
                // value as text.
                retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Borders.InsideLineStyle.ToString();

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Table_OutsideLineStyle)

            {

                retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Borders.OutsideLineStyle.ToString();

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Table_OutsideLineWidth)

            {

                retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Borders.OutsideLineWidth.ToString();

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Table_OutsideColor)

            {

                retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Borders.OutsideColor.ToString();

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Table_InsideLineWidth)

            {

                retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Borders.InsideLineWidth.ToString();

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Table_InsideColor)

            {

                retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Borders.InsideColor.ToString();

            }



                //表格对齐方式

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Table_Alignment)

            {

                // Alignment is read from the whole Rows collection of the chosen table, so it
                // describes the table's horizontal placement rather than the text inside cells.
                retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Rows.Alignment.ToString();

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Points)

            {

                // The font branches here and below scan every table instead of using m_tno. With
                // TableNo -1 they reach the same first large-enough table. With a fixed TableNo
                // only that table is tried, and if it is too small for the cell no text and no
                // ErrInfo are set.
                int m_tableno = 0;

                foreach (Table mtable in docOfWPS.Tables)

                {

                    m_tableno++;

                    if (TableNo == -1 || TableNo == m_tableno)

                    {

                        if (mtable.Rows.Count >= this.Row && mtable.Columns.Count >= this.Col)

                        {

                            // Size is read from the cell's range, converted to a string, then
                            // passed by reference to Wps_FontNumb, which may rewrite it before it
                            // becomes the answer.
                            string fontsize = mtable.Cell(Row, Col).Range.Font.Size.ToString();



                            AlneFenCommon.PublicFuncOfAlneFen.Wps_FontNumb(ref fontsize);



                            retAnswerOfString.KsAnswerTxt = fontsize;

                            break;

                        }

                    }

                }



                // These returns give the same result as falling through to the final return, since
                // nothing runs after the if chain.
                return retAnswerOfString;

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Font)

            {

                int m_tableno = 0;

                foreach (Table mtable in docOfWPS.Tables)

                {

                    m_tableno++;

                    if (TableNo == -1 || TableNo == m_tableno)

                    {

                        if (mtable.Rows.Count >= this.Row && mtable.Columns.Count >= this.Col)

                        {

                            retAnswerOfString.KsAnswerTxt = mtable.Cell(Row, Col).Range.Font.Name;

                            break;

                        }

                    }

                }

                return retAnswerOfString;

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Bold)

            {

                int m_tableno = 0;

                foreach (Table mtable in docOfWPS.Tables)

                {

                    m_tableno++;

                    if (TableNo == -1 || TableNo == m_tableno)

                    {

                        if (mtable.Rows.Count >= this.Row && mtable.Columns.Count >= this.Col)

                        {

                            // Word reports True as -1 and False as 0 for Font.Bold. Multiplying by
                            // -1 turns a bold cell into "1" and a plain one into "0".
                            retAnswerOfString.KsAnswerTxt = (mtable.Cell(Row, Col).Range.Font.Bold * -1).ToString();

                            break;

                        }

                    }

                }

                return retAnswerOfString;

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Color)

            {

                int m_tableno = 0;

                foreach (Table mtable in docOfWPS.Tables)

                {

                    m_tableno++;

                    if (TableNo == -1 || TableNo == m_tableno)

                    {

                        if (mtable.Rows.Count >= this.Row && mtable.Columns.Count >= this.Col)

                        {

                            retAnswerOfString.KsAnswerTxt = mtable.Cell(Row, Col).Range.Font.Color.ToString();

                            break;

                        }

                    }

                }

                return retAnswerOfString;

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.FindCellText)

            {

                int m_tableno = 0;

                foreach (Table mtable in docOfWPS.Tables)

                {

                    m_tableno++;

                    // Same selection rule as the font branches, with the table and size tests
                    // folded into one condition.
                    if ((TableNo == -1 || TableNo == m_tableno) && mtable.Rows.Count >= this.Row && mtable.Columns.Count >= this.Col)

                    {

                        // Range.Text of a Word cell includes the end-of-cell characters after the
                        // visible text, so the answer carries them too.
                        retAnswerOfString.KsAnswerTxt = mtable.Cell(Row, Col).Range.Text;

                        break;

                    }

                }

            }

            else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.CellWidth ||

                       pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.CellHeight ||

                       pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Cell_Shading_BackColor ||

                       pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Cell_Alignment ||

                       pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Cell_VAlignment ||

                       pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.CellNotExistMayBeCellIsMerge ||

                       pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.ColumnWidth ||

                       pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.RowHeight)

            {

                // The size and alignment properties share one row check on the table chosen by
                // m_tno. A row beyond the table returns ErrInfo before any cell is touched.
                int m_row = this.Row;

                int m_rows = docOfWPS.Tables[m_tno].Rows.Count;

                log.Debug("表格行数:'" + m_rows.ToString() + "'");

                if (m_row > m_rows)

                {

                    retAnswerOfString.ErrInfo = "指定的第" + m_row + "行未在第" + m_no + "个表格中找到！";

                    return retAnswerOfString;

                }



                // m_cols is only logged. Col goes straight into Cell() or Columns[], so an
                // out-of-range or merged position surfaces as a COM exception from those calls.
                int m_col = this.Col;

                int m_cols = docOfWPS.Tables[m_tno].Columns.Count;

                log.Debug("表格列数:'" + m_cols.ToString() + "'");



                if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.CellWidth)

                {

                    // Width comes from Word in points and is handed to PointsToCm_Mm_Inch with
                    // ConversionUnit, and the result is converted to a string. The height, row
                    // height and column width branches below use the same path.
                    retAnswerOfString.KsAnswerTxt = DorsaLin.CommonUtils.ScoringConst.PointsToCm_Mm_Inch(docOfWPS.Tables[m_tno].Cell(m_row, m_col).Width, this.ConversionUnit).ToString();

                }

                else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.CellHeight)

                {

                    retAnswerOfString.KsAnswerTxt = DorsaLin.CommonUtils.ScoringConst.PointsToCm_Mm_Inch(docOfWPS.Tables[m_tno].Cell(m_row, m_col).Height, this.ConversionUnit).ToString();

                }

                else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.RowHeight)

                {

                    // A row set to automatic height has no fixed value to report, so ErrInfo is
                    // returned instead of a number.
                    if (docOfWPS.Tables[m_tno].Rows[this.Row].HeightRule != Word.WdRowHeightRule.wdRowHeightAuto)

                    {

                        retAnswerOfString.KsAnswerTxt = DorsaLin.CommonUtils.ScoringConst.PointsToCm_Mm_Inch(docOfWPS.Tables[m_tno].Rows[this.Row].Height, this.ConversionUnit).ToString();

                    }

                    else

                    {

                        retAnswerOfString.ErrInfo = "此行行高被设置为自动";

                    }

                }

                else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.ColumnWidth)

                {

                    // Columns[m_col] can fail on tables whose columns are not uniform, for example
                    // after cells are merged. Such a failure is not caught here.
                    retAnswerOfString.KsAnswerTxt = TALVEVEX.DorsaLin.CommonUtils.ScoringConst.PointsToCm_Mm_Inch(docOfWPS.Tables[m_tno].Columns[m_col].Width, this.ConversionUnit).ToString();

                }

                else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Cell_Shading_BackColor)

                {

                    retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Cell(m_row, m_col).Shading.BackgroundPatternColor.ToString();

                }

                else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Cell_Alignment)

                {

                    retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Cell(m_row, m_col).Range.Paragraphs.Alignment.ToString();

                }

                else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.Cell_VAlignment)

                {

                    retAnswerOfString.KsAnswerTxt = docOfWPS.Tables[m_tno].Cell(m_row, m_col).VerticalAlignment.ToString();

                }

                else if (pKey == FindParse.AlneFenQuestPropKey.KsWpsTableTestEnum.CellNotExistMayBeCellIsMerge)

                {

                    int m_tableno = 0;

                    foreach (Table mtable in docOfWPS.Tables)

                    {

                        // Only the table chosen above is tested, because the break runs whether
                        // or not the cell lookup threw.
                        m_tableno++;

                        if (m_tno == m_tableno)

                        {

                            try

                            {

                                // "false" is written before the lookup, so a lookup that succeeds
                                // leaves "false" and one that throws replaces it with "true". The
                                // answer therefore says whether the cell is missing, for example
                                // because it was merged.
                                retAnswerOfString.KsAnswerTxt = "false";

                                mtable.Cell(Row, Col);

                            }

                            catch

                            {

                                retAnswerOfString.KsAnswerTxt = "true";

                            }

                            break;

                        }

                    }



                    return retAnswerOfString;

                }

            }

            else

            {

                // This branch is reached by property names that parse but have no branch here. The
                // same text goes to the log and to ErrInfo, so the configured PropKey can be
                // checked.
                log.Info("查找的属性【" + pKey.ToString() + "】不存在,请检查在Xml中定义的PropKey值是否正确。");



                retAnswerOfString.ErrInfo = "查找的属性【" + pKey.ToString() + "】不存在,请检查在Xml中定义的PropKey值是否正确。";

            }



            return retAnswerOfString;

        }

    }

}
