/*
 * Reads one cell of a table in an open Word document and returns its text, its bold flag or its
 * paragraph alignment as a string, chosen by OpvbKey.PropKey. TableNo, Row and Col are 1-based
 * Word indexes shared by all three branches. In the bold and alignment branches, Find is tested
 * against the cell text before the property is read. In those branches, a table, row or cell index
 * above its count is logged and explained in KsAnswerDescription, and the answer text is left
 * empty. FindCellText simply leaves the answer empty; a wrong document type throws, and an unknown
 * key sets ErrInfo.
 */
using System;
using System.Linq;

using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using SpecialOperType = TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey.KsWpsTableSelectRowColEnum;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com
{
    ///<summary>文档表格单元格相关属性</summary> 
    public class WpsParseParamOfTableSelectRowColCom : AbstractFindParseParam
    {
        #region 实例化
        public int TableNo { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
        /// <summary>
        /// Used only by the Bold and Cell_Alignment branches, as a case-insensitive substring of
        /// the cell text; FindCellText ignores it.
        /// </summary>
        public string Find { get; set; }

        #region 默认构造函数
        /// <summary>
        /// The defaults point at the first cell of the first table, so a rule that omits these
        /// values reads that cell.
        /// </summary>
        public WpsParseParamOfTableSelectRowColCom()
        {
            this.TableNo = 1;
            this.Row = 1;
            this.Col = 1;
        }
        #endregion
        #endregion 实例化

        #region BaseScorePoint 成员
        /// <summary>
        /// Each out-of-range table, row or cell in the Bold and Cell_Alignment branches is written
        /// here at Info level as well as into the answer description.
        /// </summary>
        Log.ILogger log = Log.LoggerClient.GetLogger(" TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com.WpsParseParamOfTableSelectRowColCom");
        public override IKsAnswer GetKsAnswer(Object obj, string scoringResourcePath)
        {
            Microsoft.Office.Interop.Word._Document _document = obj as Microsoft.Office.Interop.Word._Document;
            if (null == _document)
            {
                throw new IllegalMarkParamException("WpsParseParamOfTableTestCom", "不是要求的WPS._Document类型");
            }

            SpecialOperType specialOper = SpecialOperType.NotSupport;
            try
            {
                // The property key is parsed ignoring case; a key that does not parse falls back
                // to NotSupport.
                specialOper = (SpecialOperType)Enum.Parse(typeof(SpecialOperType), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                specialOper = SpecialOperType.NotSupport;
            }

            KsAnswerOfString result = new KsAnswerOfString();

            if (specialOper == SpecialOperType.NotSupport)
            {
                result.ErrInfo = "不支持的属性类型！";
                return result;
            }

            // Parsed keys that have no case here are skipped, so the answer is returned with
            // neither text nor error set.
            switch (specialOper)
            {
                #region 找单元格内容
                case SpecialOperType.FindCellText:
                    {
                        // Only the table numbered TableNo is read, if it is large enough to hold
                        // the cell. The text keeps Word's end-of-cell marker characters.
                        int tableIndex = 0;
                        foreach (Microsoft.Office.Interop.Word.Table table in _document.Tables)
                        {
                            tableIndex++;
                            // Tables are counted from 1 in document order, so TableNo = 2 matches
                            // on the second pass; if that table is absent or too small,
                            // KsAnswerTxt stays unset.
                            if (tableIndex == this.TableNo && table.Rows.Count >= Row && table.Columns.Count >= Col)
                            {
                                result.KsAnswerTxt = (table.Cell(Row, Col).Range.Text);
                            }
                        }

                        break;
                    }
                #endregion

                #region 找单元格文本中是否包含某个字符,返回加粗
                case SpecialOperType.Bold:
                    {
                        int tblCount = _document.Tables.Count;
                        // Each index is checked before use, because indexing a Word collection out
                        // of range throws a COM error.
                        if (this.TableNo > tblCount)
                        {
                            log.Info("在文档中未找到第" + this.TableNo + "个表格。");
                            result.KsAnswerDescription = "在文档中未找到第" + this.TableNo + "个表格。";
                            // Breaking here leaves KsAnswerTxt empty, so the miss reads as no
                            // answer while the description names the index that was out of range.
                            break;
                        }

                        // Reached only when TableNo is at most the table count, so Tables[TableNo]
                        // is in range for any positive TableNo.
                        int tblRowcount = _document.Tables[this.TableNo].Rows.Count;
                        if (this.Row > tblRowcount)
                        {
                            log.Info("文档中第" + this.TableNo + "个表格的第" + this.Row + "行没有找到。");
                            result.KsAnswerDescription = "文档中第" + this.TableNo + "个表格的第" + this.Row + "行没有找到。";
                            break;
                        }

                        // Cells are counted within the row, so merged rows with fewer cells are
                        // handled.
                        int tblCellcount = _document.Tables[this.TableNo].Rows[this.Row].Cells.Count;
                        if (this.Col > tblCellcount)
                        {
                            log.Info("文档中第" + this.TableNo + "个表格的第" + this.Row + "行中没有找到第" + this.Col + "列");
                            result.KsAnswerDescription = "文档中第" + this.TableNo + "个表格的第" + this.Row + "行中没有找到第" + this.Col + "列";
                            break;
                        }

                        // The text includes Word's end-of-cell marker, which does not affect the
                        // substring test that follows.
                        string _tempCellText = _document.Tables[this.TableNo].Rows[this.Row].Cells[this.Col].Range.Text;
                        // Find is matched ignoring case; a null Find throws here and the exception
                        // reaches the caller.
                        if (_tempCellText.ToLower().Contains(this.Find.ToLower()))
                        {
                            // Word reports bold as -1 when true, so negating gives "1" for bold
                            // and "0" for not bold. A mixed range gives its own value, negated the
                            // same way.
                            result.KsAnswerTxt = (_document.Tables[this.TableNo].Rows[this.Row].Cells[this.Col].Range.Font.Bold * -1).ToString();
                        }

                        // If the cell text lacks Find, KsAnswerTxt stays empty and no description
                        // is set, so an absent word and an empty answer look the same.
                        break;
                    }
                #endregion

                #region 找单元格文本中是否包含某个字符,返回段落对齐方式
                // Uses the same index checks and Find test as the Bold branch; only the value read
                // differs.
                case SpecialOperType.Cell_Alignment:
                    {
                        int tblCount = _document.Tables.Count;
                        if (this.TableNo > tblCount)
                        {
                            log.Info("在文档中未找到第" + this.TableNo + "个表格。");
                            result.KsAnswerDescription = "在文档中未找到第" + this.TableNo + "个表格。";
                            break;
                        }

                        int tblRowcount = _document.Tables[this.TableNo].Rows.Count;
                        if (this.Row > tblRowcount)
                        {
                            log.Info("文档中第" + this.TableNo + "个表格的第" + this.Row + "行没有找到。");
                            result.KsAnswerDescription = "文档中第" + this.TableNo + "个表格的第" + this.Row + "行没有找到。";
                            break;
                        }

                        int tblCellcount = _document.Tables[this.TableNo].Rows[this.Row].Cells.Count;
                        if (this.Col > tblCellcount)
                        {
                            log.Info("文档中第" + this.TableNo + "个表格的第" + this.Row + "行中没有找到第" + this.Col + "列");
                            result.KsAnswerDescription = "文档中第" + this.TableNo + "个表格的第" + this.Row + "行中没有找到第" + this.Col + "列";
                            break;
                        }

                        // For example, Find = "ab" matches a cell reading "xABy", because both
                        // sides are lower-cased before the comparison.
                        string _tempCellText = _document.Tables[TableNo].Rows[Row].Cells[Col].Range.Text;
                        if (_tempCellText.ToLower().Contains(this.Find.ToLower()))
                        {
                            // Yields the alignment enum name; a mixed range gives whatever value
                            // Word returns for mixed formatting.
                            result.KsAnswerTxt = _document.Tables[TableNo].Rows[Row].Cells[Col].Range.Paragraphs.Alignment.ToString();
                        }

                        // When the cell text lacks Find, the answer is left empty, as in the Bold
                        // branch.
                        break;
                    }
                #endregion
            }

            // The result carries at most one of KsAnswerTxt, KsAnswerDescription or ErrInfo,
            // depending on which branch ran.
            return result;
        }

        #endregion

    }
}
