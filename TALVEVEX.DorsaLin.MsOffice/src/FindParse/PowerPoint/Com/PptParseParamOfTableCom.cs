/*
 * Reads one table-related property from a slide of an open PowerPoint presentation through COM
 * Interop and returns it as a string answer for scoring. GetKsAnswer checks the input object, maps
 * the configured property key to PptTableEnum, checks slide and shape bounds, then runs the branch
 * for that property. Most branches walk the slide's shapes in order, counting tables until they
 * reach the TableNum-th one. SlideNum, TableNum, Row, Col, CellsType and LinkedExcelName are
 * instance state from the base class, and the GetLinkedOLEObjectName branch can rewrite TableNum.
 * The Cell property is delegated to findPptTableCellContent, which repeats the slide and table
 * search on its own.
 */
using System;
using System.Linq;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using CommonUtils = TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using System.Runtime.InteropServices;


namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// 获得考生表类型的信息，ComWay6模式
    /// </summary>
    public class PptParseParamOfTableCom : TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam.AbstractPptParseParamOfTable
    {
        /// <summary>
        /// 抽象方法
        /// </summary>
        /// <param name="obj">考生文件</param>
        /// <param name="scoringResourcePath">相关路径（标准文件夹、评分点对象存储的位置）</param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(Object obj, string scoringResourcePath)
        {
            // Only a live Interop presentation is accepted; any other object is a parameter error,
            // not a scoring answer.
            if (!(obj is Microsoft.Office.Interop.PowerPoint._Presentation))
            {
                // Throwing here, rather than setting ErrInfo, makes the wrong object type reach
                // the caller as a parameter failure instead of as a scored answer.
                throw new CommonUtils.IllegalMarkParamException("PptParseParamOfTableCom", "不是要求的MSPowerPoint._Presentation类型！");
            }
            // obj has already passed the type test above, so this cast cannot yield null.
            Microsoft.Office.Interop.PowerPoint._Presentation objPres = obj as Microsoft.Office.Interop.PowerPoint._Presentation;

            PptTableEnum propType = PptTableEnum.NotSupport;
            // Enum.Parse also accepts a numeric string and converts it to that underlying value,
            // so a key such as a bare number does not go to the catch.
            try
            {
                // The property key is parsed case-insensitively; an unknown or null key becomes
                // NotSupport instead of throwing.
                propType = (PptTableEnum)Enum.Parse(typeof(PptTableEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                propType = PptTableEnum.NotSupport;
            }
            // Every exit returns this one instance, carrying whichever of KsAnswerTxt,
            // KsAnswerDescription or ErrInfo the branch set.
            TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.KsAnswerOfString ksAnswer = new KsAnswerOfString();

            // An unsupported key returns before any slide is read, so no further COM calls are
            // made.
            if (propType == PptTableEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            //判断数据范围是否合法
            if (objPres.Slides.Count < this.SlideNum)
            {
                // The test above lets SlideNum equal Slides.Count because Interop collections are
                // 1-based; with 3 slides, SlideNum 3 passes and 4 lands here.
                ksAnswer.ErrInfo = "考生幻灯片个数小于指定的参数！";
                return ksAnswer;
            }

            // The slide is indexed with the same 1-based position that the check above bounded.
            Microsoft.Office.Interop.PowerPoint.Slide objSld = objPres.Slides[this.SlideNum];

            // shpCount is read once and reused as the loop bound in most branches below.
            int shpCount = objSld.Shapes.Count;
            // A cheap early exit: there cannot be more tables than shapes, but passing this check
            // does not prove the table exists.
            if (this.TableNum > shpCount)
            {
                // A TableNum of -1 always passes this guard, and some later branches rely on that
                // for their first-table and first-link cases.
                ksAnswer.ErrInfo = "未在指定的位置找到表格！";
                return ksAnswer;
            }
            // msg and cellContentTxt are filled only by the Cell branch.
            string msg = string.Empty;
            string cellContentTxt = string.Empty;
            // intTable is the running count of tables seen so far. Only one branch runs per call,
            // so whichever loop runs starts it from zero.
            int intTable = 0;
            int i;
            if (propType == PptTableEnum.HasTable)
            {
                // Tables are numbered in shape z-order, skipping non-table shapes.
                for (i = 1; i <= shpCount; i++)
                {
                    // HasTable is an MsoTriState, so it is compared with msoTrue instead of being
                    // used as a bool.
                    if (Microsoft.Office.Core.MsoTriState.msoTrue == objSld.Shapes[i].HasTable)
                    {
                        intTable++;
                        // With shapes [text, table, picture, table] and TableNum 2, intTable
                        // reaches 2 at shape 4, which is the table read here.
                        if (intTable == this.TableNum)
                        {
                            Microsoft.Office.Interop.PowerPoint.Table table = objSld.Shapes[i].Table;
                            // Rows.Count and Columns.Count give the table's full size, which the
                            // description reports as rows*columns, for example '3*4'.
                            int tblRow = table.Rows.Count;
                            int tblCol = table.Columns.Count;
                            // Returns "true" only when the table is at least Row by Col, so Row
                            // and Col act as minimum size here.
                            if (this.Row <= tblRow && this.Col <= tblCol)
                            {
                                ksAnswer.KsAnswerDescription = "找到表格,表格行列数为:'" + tblRow + "*" + tblCol + "'。";
                                // The answer is the literal text "true" or "false", because
                                // KsAnswerOfString carries text.
                                ksAnswer.KsAnswerTxt = "true";
                            }
                            else
                            {
                                ksAnswer.KsAnswerDescription = "找到表格但不符合要求,表格行列数为:'" + tblRow + "*" + tblCol + "'。";
                                ksAnswer.KsAnswerTxt = "false";
                            }
                            return ksAnswer;
                        }
                    }
                }
                // Reached when the slide holds fewer than TableNum tables. KsAnswerTxt stays
                // unset, so only the error text is seen.
                ksAnswer.ErrInfo = "未在指定的位置找到表格！";
            }
            else if (propType == PptTableEnum.Cell)
            {
                // Reopens the slide itself; an empty answer with an empty message means the table
                // or cell was not found or has no text frame.
                cellContentTxt = this.findPptTableCellContent(objPres, this.SlideNum, this.TableNum, this.Row, this.Col, out msg);
                // The helper's message goes into the description, not ErrInfo, so lookup failures
                // in this branch never set ErrInfo.
                ksAnswer.KsAnswerTxt = cellContentTxt;
                ksAnswer.KsAnswerDescription = msg;
                return ksAnswer;
            }
            else if (propType == PptTableEnum.Cell_LineStyleVisible)
            {
                for (i = 1; i <= shpCount; i++)
                {
                    if (Microsoft.Office.Core.MsoTriState.msoTrue == objSld.Shapes[i].HasTable)
                    {
                        intTable++;
                        if (intTable == this.TableNum)
                        {
                            // Cell is called with Row and Col without a prior range check, so an
                            // out-of-range cell throws a COM exception out of this method.
                            // CellsType picks the border passed to _Index.
                            Microsoft.Office.Interop.PowerPoint.Table table = objSld.Shapes[i].Table;
                            // Visible is an MsoTriState where true is -1, so multiplying by -1
                            // gives "1" for visible and "0" for hidden.
                            ksAnswer.KsAnswerTxt =
                                ((int)table.Cell(Row, Col).Borders._Index(CellsType).Visible * -1).ToString();
                            return ksAnswer;
                        }
                    }
                }
                // Reached only when fewer than TableNum tables exist on the slide.
                ksAnswer.ErrInfo = "未找到指定表格!";
            }
            else if (propType == PptTableEnum.IsSameOfCellStyle_Bevel)
            {
                for (i = 1; i <= shpCount; i++)
                {
                    if (Microsoft.Office.Core.MsoTriState.msoTrue == objSld.Shapes[i].HasTable)
                    {
                        intTable++;
                        if (intTable == this.TableNum)
                        {
                            Microsoft.Office.Interop.PowerPoint.Table table = objSld.Shapes[i].Table;
                            int tblRow = table.Rows.Count;
                            int tblCol = table.Columns.Count;
                            // tblcount is the number either tally must reach for a true answer.
                            // Both tallies include the reference cell itself.
                            int tblcount = tblRow * tblCol;
                            int countbevelbottom = 0;
                            int countbevelTop = 0;
                            // msoBevelNone is only a placeholder until the first cell with a text
                            // frame replaces it.
                            Microsoft.Office.Core.MsoBevelType beveltop = Microsoft.Office.Core.MsoBevelType.msoBevelNone;
                            Microsoft.Office.Core.MsoBevelType bevelbottom = Microsoft.Office.Core.MsoBevelType.msoBevelNone;

                            // Cells are walked row by row from 1, so the reference is the first
                            // text-framed cell in reading order, which is cell (1,1) when every
                            // cell has a text frame.
                            for (int j = 1; j <= tblRow; j++)
                            {
                                for (int n = 1; n <= tblCol; n++)
                                {
                                    // table.Cell takes the row first and then the column, both
                                    // 1-based.
                                    Microsoft.Office.Interop.PowerPoint.Cell cell = table.Cell(j, n);
                                    if (Microsoft.Office.Core.MsoTriState.msoTrue == cell.Shape.HasTextFrame)
                                    {
                                        // The first cell with a text frame sets the reference top
                                        // and bottom bevel types; later cells are compared against
                                        // them.
                                        if (countbevelbottom == 0 || countbevelTop == 0)
                                        {
                                            // Both counters become 1 here and are never reset, so
                                            // this reference step runs only once per table.
                                            bevelbottom = cell.Shape.TextFrame2.ThreeD.BevelBottomType;
                                            beveltop = cell.Shape.TextFrame2.ThreeD.BevelTopType;
                                            countbevelbottom++;
                                            countbevelTop++;
                                        }
                                        else
                                        {
                                            // Each tally counts the cells that match its own
                                            // reference bevel, independently of the other.
                                            if (beveltop.Equals(cell.Shape.TextFrame2.ThreeD.BevelTopType))
                                            {
                                                countbevelTop++;
                                            }
                                            if (bevelbottom.Equals(cell.Shape.TextFrame2.ThreeD.BevelBottomType))
                                            {
                                                countbevelbottom++;
                                            }
                                        }

                                    }
                                }
                            }

                            // Every cell must be counted, so cells without a text frame make the
                            // result "false"; for example a 2*3 table needs a count of 6.
                            if (countbevelTop == tblcount || countbevelbottom == tblcount)
                            {
                                // One matching tally is enough. In a 2*2 table whose cell (2,2)
                                // differs only in its top bevel, countbevelTop ends at 3 and
                                // countbevelbottom at 4, so the answer is still true.
                                ksAnswer.KsAnswerTxt = "true";
                            }
                            else
                            {
                                ksAnswer.KsAnswerTxt = "false";
                            }
                            return ksAnswer;
                        }
                    }
                }
                // Same not-found path as the other table branches, with KsAnswerTxt left unset.
                ksAnswer.ErrInfo = "未找到指定表格!";
            }
            else if (propType == PptTableEnum.TableCellBevelBottomStyle || propType == PptTableEnum.TableCellBevelTopStyle)
            {
                for (i = 1; i <= shpCount; i++)
                {
                    if (Microsoft.Office.Core.MsoTriState.msoTrue == objSld.Shapes[i].HasTable)
                    {
                        intTable++;
                        if (intTable == this.TableNum)
                        {
                            Microsoft.Office.Interop.PowerPoint.Table table = objSld.Shapes[i].Table;
                            int tblRow = table.Rows.Count;
                            int tblCol = table.Columns.Count;
                            // Row and Col are checked before Cell is called, since an out-of-range
                            // Cell call throws a COM exception.
                            if (this.Row > tblRow || this.Col > tblCol)
                            {
                                // The message reports the real size, for example '2*3' when Row 4
                                // was requested.
                                ksAnswer.ErrInfo = "未找到指定表格!表格行列数为:'" + tblRow + "*" + tblCol + "'。";
                                return ksAnswer;
                            }


                            // HasTextFrame is checked before TextFrame2 is read, so a cell without
                            // a text frame takes the ErrInfo path below instead.
                            if (Microsoft.Office.Core.MsoTriState.msoTrue == table.Cell(this.Row, this.Col).Shape.HasTextFrame)
                            {
                                // The bevel enum is returned by name, for example
                                // "msoBevelCircle", so expected answers must use the enum names.
                                if (propType == PptTableEnum.TableCellBevelBottomStyle)
                                {
                                    // The value is read through TextFrame2.ThreeD, the same source
                                    // that the IsSameOfCellStyle_Bevel branch compares.
                                    ksAnswer.KsAnswerTxt =
                                        table.Cell(this.Row, this.Col).Shape.TextFrame2.ThreeD.BevelBottomType.ToString();
                                }
                                else if (propType == PptTableEnum.TableCellBevelTopStyle)
                                {
                                    ksAnswer.KsAnswerTxt =
                                        table.Cell(this.Row, this.Col).Shape.TextFrame2.ThreeD.BevelTopType.ToString();
                                }
                            }
                            else
                            {
                                // KsAnswerTxt stays unset here, so the caller sees only this error
                                // text.
                                ksAnswer.ErrInfo = "未得到单元格的凹凸效果值";
                            }
                            return ksAnswer;
                        }
                    }
                }
                ksAnswer.ErrInfo = "未找到指定表格!";
            }
            else if (propType == PptTableEnum.IsExistsLinkedOleExcelTable)
            {
                // Uses the live shape count, not shpCount, though both read the same slide.
                for (i = 1; i <= objSld.Shapes.Count; i++)
                {
                    // Linked and embedded OLE shapes are tested in one pass, and the first match
                    // of either kind returns true.
                    if (objSld.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoLinkedOLEObject)
                    {
                        // LinkFormat is checked for null before SourceFullName is read from it.
                        if (objSld.Shapes[i].LinkFormat != null)
                        {
                            // LinkedExcelName is matched case-sensitively here, unlike the
                            // case-insensitive ProgID check below.
                            if (objSld.Shapes[i].LinkFormat.SourceFullName.Contains(this.LinkedExcelName))
                            {
                                // Only presence is reported; which shape matched is not recorded
                                // in the answer.
                                ksAnswer.KsAnswerTxt = "true";
                                ksAnswer.KsAnswerDescription = "找到链接的OLE表格";
                                return ksAnswer;
                            }
                        }
                    }
                    else if (objSld.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoEmbeddedOLEObject)
                    {
                        //ProgId :  Excel.Sheet.12
                        if (objSld.Shapes[i].OLEFormat != null)
                        {
                            if (!string.IsNullOrEmpty(objSld.Shapes[i].OLEFormat.ProgID))
                            {
                                // Lower-casing both sides makes the ProgID check ignore case, so
                                // any Excel.Sheet version matches.
                                if (objSld.Shapes[i].OLEFormat.ProgID.ToLower().Contains("Excel.Sheet".ToLower()))
                                {
                                    // Embedded objects match on ProgID alone, and LinkedExcelName
                                    // is not consulted for them.
                                    ksAnswer.KsAnswerTxt = "true";
                                    ksAnswer.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的表格";
                                    return ksAnswer;
                                }
                            }
                        }
                    }
                }
            }
            else if (propType == PptTableEnum.GetLinkedOLEObjectName)
            {
                // For link names, -1 is treated as the first linked OLE object; this changes
                // TableNum on the instance for later calls.
                if (this.TableNum == -1)
                {
                    this.TableNum = 1;
                }
                //符合要求的链接OLE对象
                int shp = 0;
                for (i = 1; i <= objSld.Shapes.Count; i++)
                {
                    if (objSld.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoLinkedOLEObject)
                    {
                        // For example, with TableNum 2, the first linked OLE shape is passed over
                        // and the second is read.
                        shp++;
                        // Only linked OLE shapes are counted, so TableNum here indexes linked
                        // objects, not tables.
                        if (shp != this.TableNum)
                            continue;
                        //获得链接OLE对象的路径
                        if (objSld.Shapes[i].LinkFormat != null)
                        {
                            // SourceFullName is the link's source path as stored in the shape. If
                            // the TableNum-th linked shape has no LinkFormat, later shapes fail
                            // the count test above, so the answer ends empty.
                            ksAnswer.KsAnswerTxt = objSld.Shapes[i].LinkFormat.SourceFullName;
                            return ksAnswer;
                        }
                    }
                }
            }
            else if (propType == PptTableEnum.TableCellHorizontalAlign ||
                propType == PptTableEnum.TableCellVerticalAlign ||
                propType == PptTableEnum.TableStyle ||
                propType == PptTableEnum.TableStyleOptions_BandedRows ||
                propType == PptTableEnum.TableStyleOptions_BandedColumns ||
                propType == PptTableEnum.TableStyleOptions_HeaderRow ||
                propType == PptTableEnum.CellSize ||
                propType == PptTableEnum.RowHeight ||
                propType == PptTableEnum.TableBackgroundFillType)
            {
                // These properties share one table search, and the chain inside picks the single
                // value to read.
                for (i = 1; i <= shpCount; i++)
                {
                    if (Microsoft.Office.Core.MsoTriState.msoTrue == objSld.Shapes[i].HasTable)
                    {
                        intTable++;
                        // With TableNum -1 the first table found is used.
                        if (intTable == this.TableNum || this.TableNum == -1)
                        {
                            Microsoft.Office.Interop.PowerPoint.Table table = objSld.Shapes[i].Table;
                            if (propType == PptTableEnum.TableCellHorizontalAlign)
                            {
                                // Row and Col are not range-checked here; an out-of-range cell
                                // makes the COM call throw out of this method.
                                ksAnswer.KsAnswerTxt = table.Cell(this.Row, this.Col).Shape.TextFrame.TextRange.ParagraphFormat.Alignment.ToString();
                            }
                            else if (propType == PptTableEnum.TableCellVerticalAlign)
                            {
                                // VerticalAnchor is an enum, so the answer is its member name,
                                // such as msoAnchorMiddle.
                                ksAnswer.KsAnswerTxt = table.Cell(this.Row, this.Col).Shape.TextFrame.VerticalAnchor.ToString();
                            }
                            else if (propType == PptTableEnum.TableStyle)
                            {
                                // The answer is the style's display name.
                                ksAnswer.KsAnswerTxt = table.Style.Name;
                            }
                            else if (propType == PptTableEnum.CellSize)
                            {
                                // CellSize reads the font size of the cell's whole text range, in
                                // points.
                                ksAnswer.KsAnswerTxt = table.Cell(this.Row, this.Col).Shape.TextFrame.TextRange.Font.Size.ToString();
                            }
                            else if (propType == PptTableEnum.RowHeight)
                            {
                                // Row height is returned in points as the float's default string
                                // form, so the decimal format follows the current culture.
                                ksAnswer.KsAnswerTxt = table.Rows[this.Row].Height.ToString();
                            }
                            else if (propType == PptTableEnum.TableStyleOptions_BandedRows)
                            {
                                // HorizBanding, VertBanding and FirstRow are booleans, so these
                                // answers are "True" or "False" with a capital letter, unlike the
                                // lowercase "true" written by other branches.
                                ksAnswer.KsAnswerTxt = table.HorizBanding.ToString();
                            }
                            else if (propType == PptTableEnum.TableStyleOptions_BandedColumns)
                            {
                                ksAnswer.KsAnswerTxt = table.VertBanding.ToString();
                            }
                            else if (propType == PptTableEnum.TableStyleOptions_HeaderRow)
                            {
                                ksAnswer.KsAnswerTxt = table.FirstRow.ToString();
                            }
                            else if (propType == PptTableEnum.TableBackgroundFillType)
                            {
                                // The fill type is returned by its MsoFillType member name, for
                                // example msoFillSolid.
                                ksAnswer.KsAnswerTxt = table.Background.Fill.Type.ToString();
                            }
                            return ksAnswer;
                        }
                    }
                }
                // Reached when no TableNum-th table exists, or, with TableNum -1, only when the
                // slide has no table at all.
                ksAnswer.ErrInfo = "未找到指定表格!";
            }

            // When no branch sets a value, for example no matching OLE object, the answer has
            // neither text nor an error message.
            return ksAnswer;
        }

        /// <summary>
        /// Repeats the slide and shape-count checks of GetKsAnswer with its own messages, then
        /// counts tables in shape order as the HasTable branch does, and returns the text of cell
        /// (tblRow, tblCol) from the tableNum-th table.
        /// </summary>
        private string findPptTableCellContent(
             Microsoft.Office.Interop.PowerPoint._Presentation objPres,
             int slideNum, int tableNum, int tblRow, int tblCol, out string msg)
        {
            // msg is assigned first because an out parameter must be set on every return path.
            msg = string.Empty;
            string cellContentTxt = string.Empty;
            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数，未找到表格";
                return cellContentTxt;
            }
            Microsoft.Office.Interop.PowerPoint.Slide objSld = objPres.Slides[slideNum];
            int shpCount = objSld.Shapes.Count;

            // Only a table number above the shape count is rejected here. A tableNum of -1 passes,
            // but intTable starts counting at 1, so it never matches and the result is empty.
            if (tableNum > shpCount)
            {
                msg = "未在指定的位置找到表格";
                return cellContentTxt;
            }
            int intTable = 0;
            for (int i = 1; i <= shpCount; i++)
            {
                if (Microsoft.Office.Core.MsoTriState.msoTrue == objSld.Shapes[i].HasTable)
                {
                    intTable++;
                    if (intTable == tableNum)
                    {
                        Microsoft.Office.Interop.PowerPoint.Table table = objSld.Shapes[i].Table;
                        int rows = table.Rows.Count;
                        int clos = table.Columns.Count;
                        // An out-of-range cell gives an empty string rather than an exception.
                        if (tblRow <= rows && tblCol <= clos)
                        {
                            if (Microsoft.Office.Core.MsoTriState.msoTrue == table.Cell(tblRow, tblCol).Shape.HasTextFrame)
                            {
                                // The first matching cell returns its whole text at once, with msg
                                // still empty.
                                cellContentTxt = table.Cell(tblRow, tblCol).Shape.TextFrame.TextRange.Text;
                                return cellContentTxt;
                            }
                        }
                    }
                }
            }
            // Reached when the table is missing, the cell is out of range, or the cell has no text
            // frame. msg stays empty in all three cases.
            return cellContentTxt;
        }
    }
}
