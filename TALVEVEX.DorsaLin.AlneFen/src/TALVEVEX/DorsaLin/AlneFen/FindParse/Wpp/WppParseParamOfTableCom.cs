/*
 * Reads a property of a table or OLE object on one slide of a PowerPoint presentation for scoring.
 * GetKsAnswer validates the input object, parses OpvbKey.PropKey into a KsWppTableEnum, and checks
 * SlideNum and TableNum against the slide. It then branches on the property: whether a table large
 * enough for Row and Col exists, a cell's text through findPptTableCellContent, a border's
 * visibility, linked or embedded Excel objects, a cell's alignment, or the table style. Tables are
 * located by counting shapes with HasTable in shape order, and every result or failure is written
 * into one KsAnswerOfString.
 */
using System;
using System.Linq;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp
{
    public class WppParseParamOfTableCom : DorsaLinRule.BaseClass.AbstractFindParseParam
    {

        /// <summary>
        /// 表格比较查找参数
        /// </summary>
        ILogger log = LoggerClient.GetLogger("TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp.WppParseParamOfTableCom");


        /// <summary>
        /// Only the slide defaults to 1; TableNum, Row, Col and CellsType start at 0. A TableNum of
        /// 0 matches nothing in the counting loops, because each counter is incremented before it
        /// is compared.
        /// </summary>
        public WppParseParamOfTableCom()
        {
            SlideNum = 1;
        }

        int slideNum;
        /// <summary>
        /// 幻灯片编号
        /// </summary>
        public int SlideNum
        {
            get { return slideNum; }
            set { slideNum = value; }
        }

        /// <summary>
        /// A 1-based position among the slide's table shapes in shape order. The alignment and
        /// style branches and the linked-name branch read -1 as the first one.
        /// </summary>
        int tableNum;
        /// <summary>
        /// 幻灯片下的表格编号
        /// </summary>
        public int TableNum
        {
            get { return tableNum; }
            set { tableNum = value; }
        }

        int row;
        /// <summary>
        /// 行号
        /// </summary>
        public int Row
        {
            get { return row; }
            set { row = value; }
        }

        int col;
        /// <summary>
        /// 列号
        /// </summary>
        public int Col
        {
            get { return col; }
            set { col = value; }
        }

        /// <summary>
        /// Passed as the index into the cell's Borders collection, choosing which border's
        /// visibility is read.
        /// </summary>
        int cellsType;
        /// <summary>
        /// 上下左右格式刷类型
        /// </summary>
        public int CellsType
        {
            get { return cellsType; }
            set { cellsType = value; }
        }

        /// <summary>
        /// Matched as a substring of a linked object's full source path, so a file name alone can
        /// match.
        /// </summary>
        string linkedExcelName;
        /// <summary>
        /// 链接表格名称
        /// </summary>
        public string LinkedExcelName
        {
            get { return linkedExcelName; }
            set { linkedExcelName = value; }
        }


        /// <summary>
        /// 根据参数返回相应的考生结果
        /// 说明：返回值为字符串，判断值为true、false的也返回TrueString或FalseString
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            PowerPoint._Presentation objPres = obj as PowerPoint._Presentation;
            if (objPres == null)
            {
                throw new CommonUtils.IllegalMarkParamException("WppParseParamOfTableCom", "不是要求的WPP._Presentation类型！");
            }
            ///判断属性字符串是否已知
            KsWppTableEnum propName = KsWppTableEnum.NotSupport;
            try
            {
                // The parse is case-insensitive. Unknown, null or empty keys throw, and the catch
                // turns them into NotSupport.
                propName = (KsWppTableEnum)Enum.Parse(typeof(KsWppTableEnum), OpvbKey.PropKey, true);
            }
            catch (Exception ex)
            {
                propName = KsWppTableEnum.NotSupport;
            }

            KsAnswerOfString ka = new KsAnswerOfString();
            if (propName == KsWppTableEnum.NotSupport)
            {
                ka.ErrInfo = "不支持的属性类型！";
                return ka;
            }

            //如果指定幻灯片不存在，则返回错误信息
            if (objPres.Slides.Count < SlideNum)//幻灯片个数不符合要求
            {
                ka.ErrInfo = "考生幻灯片个数小于指定的参数！";
                ka.KsAnswerDescription = "指定的第" + SlideNum + "在文档中未找到。";
                return ka;
            }

            PowerPoint.Slide objSlide = objPres.Slides[SlideNum];

            // This is a coarse bound: tables are a subset of the shapes, so a TableNum above the
            // shape count can never be found and is rejected before any scan. For example, 3
            // shapes and TableNum 4 fail here, while TableNum 3 with only one table passes this
            // check and fails later in the scan.
            int shapesNum = objSlide.Shapes.Count;
            //如果指定表格数大于指定幻灯片中的对象个数，则返回错误信息。
            if (TableNum > shapesNum)//表格个数不符合要求
            {
                ka.ErrInfo = "未在指定的位置找到表格！";
                return ka;
            }

            string msg = string.Empty;
            //表格是否存在
            if (propName == KsWppTableEnum.HasTable)
            {
                int curTablNum = 0;
                // Counts table shapes in order and stops at the TableNum-th. For example, a
                // picture, a table and a second table give table 2 at shape index 3.
                for (int i = 1; i <= shapesNum; i++)
                {
                    if (objSlide.Shapes[i].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        curTablNum = curTablNum + 1;

                        if (curTablNum == TableNum)
                        {
                            PowerPoint.Table shapeTbl = objSlide.Shapes[i].Table;
                            int rows = shapeTbl.Rows.Count;
                            int cols = shapeTbl.Columns.Count;

                            // Row and Col are checked only as upper bounds, so "true" means the
                            // table is at least that large. For example, a 3*4 table with Row 2
                            // and Col 5 gives "false", and the description records 3*4.
                            if (Row <= rows && Col <= cols)
                            {
                                ///找到表格，且给出的行号列号都在表格范围内
                                ka.KsAnswerDescription = "找到表格,表格行列数为:'" + rows + "*" + cols + "'。";
                                ka.KsAnswerTxt = "true";
                            }
                            else
                            {
                                ka.KsAnswerDescription = "找到表格但不符合要求,表格行列数为:'" + rows + "*" + cols + "'。";
                                ka.KsAnswerTxt = "false";
                            }

                            return ka;

                        }
                    }
                }

                // Reached only when the loop ended without returning, that is, when the slide
                // holds fewer than TableNum tables.
                ka.ErrInfo = "未在指定的位置找到表格！";
            }
            //否找到单元格内容
            else if (propName == TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey.KsWppTableEnum.Cell)
            {
                // The helper repeats the slide and shape-count checks and passes back its message.
                // That message is empty when the table is found but the cell is out of range or
                // has no text frame.
                string cellContent = findPptTableCellContent(objPres, SlideNum, TableNum, Row,
                                                Col, out msg);
                ka.KsAnswerTxt = cellContent;
                ka.KsAnswerDescription = msg;

            }
            //判断单元格边框线是否存在线型
            else if (propName == TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey.KsWppTableEnum.Cell_LineStyleVisible)
            {
                int curTablNum = 0;
                for (int i = 1; i <= shapesNum; i++)
                {
                    if (objSlide.Shapes[i].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        curTablNum = curTablNum + 1;
                        if (curTablNum == TableNum)
                        {
                            PowerPoint.Table shapeTbl = objSlide.Shapes[i].Table;
                            // Visible is an Office tri-state in which msoTrue is -1 and msoFalse
                            // is 0, so multiplying by -1 yields "1" for a visible border and "0"
                            // for a hidden one. The dynamic cast lets the border be fetched by
                            // CellsType through late binding.
                            ka.KsAnswerTxt = (((dynamic)shapeTbl.Cell(Row, Col).
                            Borders._Index(CellsType)).Visible * -1).ToString();
                            return ka;
                        }

                    }
                }

                ka.ErrInfo = "未找到指定表格!";
            }
            //"表格中的链接对象是否为指定链接文档"
            else if (propName == TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey.KsWppTableEnum.IsExistsLinkedOleExcelTable)
            {
                // Scans every shape and answers "true" at the first linked OLE object whose source
                // path contains LinkedExcelName, or at the first embedded OLE object whose ProgID
                // contains excel.sheet in any case. The embedded test ignores LinkedExcelName. If
                // neither is found, KsAnswerTxt and ErrInfo both stay unset.
                for (int i = 1; i <= objSlide.Shapes.Count; i++)
                {
                    if (objSlide.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoLinkedOLEObject)
                    {
                        if (objSlide.Shapes[i].LinkFormat != null)
                        {
                            if (objSlide.Shapes[i].LinkFormat.SourceFullName.Contains(LinkedExcelName))
                            {
                                ka.KsAnswerTxt = "true";
                                ka.KsAnswerDescription = "找到链接的OLE表格";
                                return ka;
                            }
                        }
                    }
                    else if (objSlide.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoEmbeddedOLEObject)
                    {
                        if (objSlide.Shapes[i].OLEFormat != null && !string.IsNullOrEmpty(objSlide.Shapes[i].OLEFormat.ProgID))
                        {
                            if (objSlide.Shapes[i].OLEFormat.ProgID.ToLower().Contains("Excel.Sheet".ToLower()))
                            {
                                ka.KsAnswerTxt = "true";
                                ka.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的表格";
                                return ka;
                            }
                        }
                    }
                }
            }
            else if (propName == TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey.KsWppTableEnum.GetLinkedOLEObjectName)
            {
                // Writes the property itself, so a -1 becomes 1 for this call and for any later
                // call on the same object.
                if (TableNum == -1) TableNum = 1;

                int num = 0;
                // Counts only linked OLE objects, so TableNum here is a position among those
                // objects rather than among tables. Nothing is set if that object is missing or
                // has no LinkFormat.
                for (int i = 1; i <= objSlide.Shapes.Count; i++)
                {
                    if (objSlide.Shapes[i].Type == Microsoft.Office.Core.MsoShapeType.msoLinkedOLEObject)
                    {
                        num++;
                        if (num == TableNum)
                        {
                            if (objSlide.Shapes[i].LinkFormat != null)
                            {
                                ka.KsAnswerTxt = objSlide.Shapes[i].LinkFormat.SourceFullName;
                                return ka;
                            }
                        }
                    }
                }
            }
            else if (propName == KsWppTableEnum.TableCellHorizontalAlign ||
            propName == KsWppTableEnum.TableCellVerticalAlign ||
                     propName == KsWppTableEnum.TableStyle)//表格样式
            {
                //表格水平对齐方式
                int curTablNum = 0;
                for (int i = 1; i <= shapesNum; i++)
                {
                    if (objSlide.Shapes[i].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        curTablNum = curTablNum + 1;
                        // A TableNum of -1 accepts the first table reached, since the branch
                        // returns on its first match.
                        if (curTablNum == TableNum || TableNum == -1)
                        {
                            PowerPoint.Table shapeTbl = objSlide.Shapes[i].Table;
                            if (propName == KsWppTableEnum.TableCellHorizontalAlign)
                            {
                                // ToString on the enum gives a member name, so the answer is the
                                // alignment's name rather than its number.
                                ka.KsAnswerTxt = shapeTbl.Cell(Row, Col).Shape.TextFrame.TextRange.ParagraphFormat.Alignment.ToString();
                            }//表格垂直对齐方式
                            else if (propName == KsWppTableEnum.TableCellVerticalAlign)
                            {
                                ka.KsAnswerTxt = shapeTbl.Cell(Row, Col).Shape.TextFrame.VerticalAnchor.ToString();
                            }
                            else if (propName == KsWppTableEnum.TableStyle)
                            {
                                ka.KsAnswerTxt = shapeTbl.Style.Name;
                            }

                            return ka;

                        }
                    }
                }

                ka.ErrInfo = "未找到指定表格!";
            }

            // Branches that did not return early arrive here with whatever they set, which for the
            // OLE branches may be nothing.
            return ka;

        }


        /// <summary>
        /// 查找幻灯片中给定位置表格的单元格内容
        /// </summary>
        /// <param name="objPres">演示文稿对象</param>
        /// <param name="slideNum">幻灯片数</param>
        /// <param name="tableNum">表格数</param>
        /// <param name="tblRow">表格行号</param>
        /// <param name="tblCol">表格列号</param>
        /// <param name="msg">输出信息</param>
        /// <returns></returns>
        private string findPptTableCellContent(PowerPoint._Presentation objPres,
                                        int slideNum,
                                        int tableNum,
                                        int tblRow,
                                        int tblCol,
                                        out string msg)
        {
            // Performs the same slide, shape-count and table-count search as GetKsAnswer, but
            // failures only set msg and return an empty string rather than touching ErrInfo.
            msg = string.Empty;
            string cellContent = string.Empty;

            if (objPres.Slides.Count < slideNum)
            {
                msg = "考生幻灯片个数小于给定参数，未找到表格";
                return cellContent;
            }

            PowerPoint.Slide objSlide = objPres.Slides[slideNum];

            int shapesNum = objSlide.Shapes.Count;
            //如果指定表格数大于指定幻灯片中的对象个数，则返回错误信息。
            if (tableNum > shapesNum)//表格个数不符合要求
            {
                msg = "未在指定的位置找到表格";
                return cellContent;
            }
            int curTablNum = 0;
            for (int i = 1; i <= shapesNum; i++)
            {
                if (objSlide.Shapes[i].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    curTablNum = curTablNum + 1;
                    if (curTablNum == tableNum)
                    {
                        PowerPoint.Table shapeTbl = objSlide.Shapes[i].Table;
                        int rows = shapeTbl.Rows.Count;
                        int cols = shapeTbl.Columns.Count;
                        // An out-of-range row or column, like a table that is not found, falls
                        // through to the empty result with msg still empty.
                        if (tblRow <= rows && tblCol <= cols)
                        {

                            // Text is read only when the cell's shape has a text frame; otherwise
                            // the empty string is returned.
                            if (shapeTbl.Cell(tblRow, tblCol).Shape.HasTextFrame
                                == Microsoft.Office.Core.MsoTriState.msoTrue)
                            {
                                return shapeTbl.Cell(tblRow, tblCol).Shape.TextFrame.TextRange.Text;
                            }

                        }

                    }
                }
            }

            return cellContent;
        }
    }
}
