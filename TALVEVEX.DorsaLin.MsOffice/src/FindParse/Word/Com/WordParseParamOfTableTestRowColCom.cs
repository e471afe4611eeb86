/*
 * Reads one formatting or content property of a table, cell, row or column in a Word document
 * reached through Office interop and returns it as a string answer for scoring. GetKsAnswer parses
 * the property key from OpvbKey.PropKey into WordTableTestRowColEnum and then runs the one branch
 * that value selects. The selectors TableNo, Row, Col, Find, Count, CellsType, ColsToBeCompared
 * and LinkedExcelName come from the base class. Some branches index doc.Tables directly by
 * TableNo; others walk every table, numbering from 1, and take TableNo -1 (or 999 in the text
 * searches) as any table. Results go into KsAnswerTxt, and failures are reported through ErrInfo.
 */
using System;
using Microsoft.Office.Interop.Word;

using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.WordParseParam;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using System.Text.RegularExpressions;


namespace TALVEVEX.DorsaLin.MsOffice.FindParse.Word.Com {
    /// <summary>
    /// Interop-backed implementation of the table row/column property check. All the work happens
    /// in GetKsAnswer, which reads the document; the only changes it makes are the selection moves
    /// in a few branches.
    /// </summary>
    public class WordParseParamOfTableTestRowColCom : AbstractWordParseParamOfTableTestRowCol {
        /// <summary>
        /// Logger named after this class, used only for debug traces of the selectors and of counts
        /// read from the document.
        /// </summary>
        private ILogger log = TALVEVEX.DorsaLin.Log.LoggerClient.GetLogger("WordParseParamOfTableTestRowColCom");

        /// <summary>
        /// Expects obj to be a Word _Document; any other object, including null, raises
        /// IllegalMarkParamException before anything is read. scoringResourcePath is not used in
        /// this method. COM errors from out-of-range indexes are not caught, except where a branch
        /// wraps them in try/catch, so they leave the method.
        /// </summary>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath) {

            // as yields null instead of throwing on a wrong type, so the null check below covers
            // both a null argument and a non-document object.
            _Document doc = obj as _Document;

            if (doc == null) {
                throw new IllegalMarkParamException("WordParseParamOfTableTestRowColCom", "不是要求的MSWord._Document类型");
            }

            WordTableTestRowColEnum oTestProp = WordTableTestRowColEnum.NotSupport;
            try {
                // Parse ignores case, so a key such as 'tab_style' selects Tab_Style. A null,
                // empty or unknown key throws inside Parse, and the catch maps it to NotSupport.
                oTestProp = (WordTableTestRowColEnum)Enum.Parse(typeof(WordTableTestRowColEnum), OpvbKey.PropKey, true);
            } catch (Exception) {
                oTestProp = WordTableTestRowColEnum.NotSupport;
            }
            // The trace is written before the NotSupport check, so unsupported keys still appear
            // in the log with their selectors.
            log.Debug("TableNo=" + TableNo + ";Row=" + Row + ";Col=" + Col + ";key='" + OpvbKey.PropKey + "'");
            KsAnswerOfString oText = new KsAnswerOfString();
            // Unsupported keys end here with an error and no answer text, before any table is
            // touched.
            if (oTestProp == WordTableTestRowColEnum.NotSupport) {
                oText.ErrInfo = "不支持的属性类型！";
                return oText;
            }



            //是否存在链接的 OLE excel表格  说明是按 InlineShapes 遍历
            if (oTestProp == WordTableTestRowColEnum.IsExistsLinkedOleExcelTable) {

                // Only inline shapes are scanned, so an OLE object placed as a floating shape is
                // not seen. This branch runs before the table-count check, so it works on
                // documents with no tables and ignores TableNo, Row and Col. The first qualifying
                // shape returns 'true'.
                foreach (InlineShape it in doc.InlineShapes) {

                    if (it.Type == WdInlineShapeType.wdInlineShapeLinkedOLEObject) {
                        // Linked objects qualify when their source name contains LinkedExcelName.
                        // string.Contains is ordinal and case-sensitive, so the casing of the name
                        // must match.
                        if (it.LinkFormat != null) {
                            //如果包含了关键字
                            if (it.LinkFormat.SourceName.Contains(LinkedExcelName)) {
                                oText.KsAnswerTxt = "true";
                                oText.KsAnswerDescription = "找到链接的OLE表格";
                                return oText;
                            }
                        }
                    } else if (it.Type == WdInlineShapeType.wdInlineShapeEmbeddedOLEObject) {

                        if (it.OLEFormat != null) {
                            if (!string.IsNullOrEmpty(it.OLEFormat.ProgID)) {
                                // ProgID is lowercased and compared against 'excel.sheet', so
                                // versioned IDs such as Excel.Sheet.12 match in any casing; other
                                // ProgIDs, such as a chart's, do not.
                                if (it.OLEFormat.ProgID.ToLower().Contains("Excel.Sheet".ToLower())) {
                                    oText.KsAnswerTxt = "true";
                                    oText.KsAnswerDescription = "找到wdInlineShapeEmbeddedOLEObject类型的表格";
                                    return oText;
                                }
                            }
                        }
                    }
                }

                // Reached only when no inline shape matched; unlike the success paths, no
                // description is set.
                oText.KsAnswerTxt = "false";
                return oText;
            }

            // Branches from here that index doc.Tables directly use this number as given. Word
            // collections start at 1, so 1 is the first table.
            int liTableNo = this.TableNo;
            int liTableCount = doc.Tables.Count;
            log.Debug("表格个数:'" + liTableCount + "'");
            // Rejects numbers past the last table, except 999, the all-tables marker used by
            // FindTableText and FindTableTextLst. Example: with 2 tables, TableNo 3 returns this
            // error, while 999 passes on. TableNo -1, which the loop branches take as any table,
            // also passes, because only the upper bound is checked.
            if (liTableNo > liTableCount && liTableNo != 999) {
                oText.ErrInfo = "指定的第" + liTableNo + "个表格在文档中未找到！";
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.HasTab_Style) {
                // Table.Style comes back as a late-bound object, so it goes through dynamic before
                // the cast to Style that allows NameLocal to be read.
                dynamic si = doc.Tables[liTableNo].Style;
                Style oStyle = (Style)si;
                // NameLocal gives the style name in the document's UI language, so the cases below
                // must match that localized spelling exactly.
                string lsStyleName = oStyle.NameLocal;
                log.Debug("表格样式为:'" + lsStyleName + "'");
                string lsRes = "";

                // The two listed names yield a message instead of 'true'; any other style name
                // yields 'true'.
                switch (lsStyleName) {
                    case "普通表格":
                    case "网格型":
                        lsRes = "未内置表格样式。";
                        break;
                    default:
                        lsRes = "true";
                        break;
                }

                oText.KsAnswerTxt = lsRes;
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.BaseLineAlignment) {
                // Reads the baseline alignment from the paragraph format that spans the whole
                // table range. Concatenating with "" turns the enum into its member name, or into
                // its number when the value has no named member.
                string lsRes = doc.Tables[liTableNo].Range.ParagraphFormat.BaseLineAlignment + "";
                oText.KsAnswerTxt = lsRes;
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.Tab_Style) {
                dynamic si = doc.Tables[liTableNo].Style;
                Style oStyle = (Style)si;
                // Returns the raw localized style name with no mapping, unlike HasTab_Style.
                oText.KsAnswerTxt = oStyle.NameLocal;
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.OutsideLineStyle) {
                // Border enums become member names through the string concatenation; a single
                // line, for example, reads as wdLineStyleSingle, so expected answers must use
                // those names.
                oText.KsAnswerTxt = doc.Tables[liTableNo].Borders.OutsideLineStyle + "";
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.OutsideLineWidth) {
                // Width is a WdLineWidth, so the answer is a name such as wdLineWidth050pt rather
                // than a number of points.
                oText.KsAnswerTxt = doc.Tables[liTableNo].Borders.OutsideLineWidth + "";
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.OutsideLineColor) {
                // OutsideColor is a WdColor. Named colors give member names, while a custom RGB
                // with no named member gives its integer value.
                oText.KsAnswerTxt = doc.Tables[liTableNo].Borders.OutsideColor + "";
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.InsideLineStyle) {
                // Inside borders are the lines between cells; the same enum-to-name conversion
                // applies.
                oText.KsAnswerTxt = doc.Tables[liTableNo].Borders.InsideLineStyle + "";
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.InsideLineWidth) {
                oText.KsAnswerTxt = doc.Tables[liTableNo].Borders.InsideLineWidth + "";
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.InsideLineColor) {
                oText.KsAnswerTxt = doc.Tables[liTableNo].Borders.InsideColor + "";
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.FindCellText) {
                // This pattern is shared by most branches below. TableId numbers the tables from 1
                // as the loop walks them. TableNo -1 accepts every table, so the first table of at
                // least Row by Col answers; any other TableNo matches only that table. If no table
                // qualifies, the answer text keeps the value the new KsAnswerOfString was given
                // and no error is set. Example: TableNo -1, Row 3, Col 2, with tables of 2x2 and
                // 4x2: the first is skipped and the second answers.
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // In Word, cell range text ends with the end-of-cell marker
                            // characters, and they are returned as they are.
                            oText.KsAnswerTxt = table.Cell(Row, Col).Range.Text;
                            break;
                        }
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.FindCellTextOrientation) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Orientation is read from the window selection, so the cell is
                            // selected first. This moves the user's selection and relies on the
                            // document having an active window.
                            table.Cell(Row, Col).Range.Select();
                            oText.KsAnswerTxt = doc.ActiveWindow.Selection.Orientation + "";
                            break;
                        }
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.AllowAutoFit) {
                // bool.ToString gives 'True' or 'False', capitalized.
                string resAscii = doc.Tables[liTableNo].AllowAutoFit.ToString();
                oText.KsAnswerTxt = resAscii;
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.PreferredWidth) {
                // PreferredWidth is returned raw. Its unit depends on PreferredWidthType (points
                // or percent), which this branch does not report.
                string resAscii = doc.Tables[liTableNo].PreferredWidth + "";
                oText.KsAnswerTxt = resAscii;
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.TotalColumnsWidth_CM) {
                // Sums the widths of all columns in points, then scales by 0.03527, which converts
                // points to centimeters because one point is 1/72 inch. Example: three columns of
                // 100 pt give 300 × 0.03527 = 10.581, rounded to 10.58.
                float liInchsToMeters = 0;
                foreach (Column r in doc.Tables[liTableNo].Columns) {
                    liInchsToMeters += r.Width;
                }
                oText.KsAnswerTxt = Math.Round(liInchsToMeters * 0.03527, 2).ToString();
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.FindCellVerticalAlignment) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // VerticalAlignment is a WdCellVerticalAlignment and is reported by
                            // member name.
                            oText.KsAnswerTxt = table.Cell(Row, Col).VerticalAlignment + "";
                            break;
                        }
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.LineSpacing) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Line spacing of the cell's paragraphs in points; the spacing rule is
                            // not included.
                            oText.KsAnswerTxt = (table.Cell(Row, Col).Range.Paragraphs.LineSpacing) + "";
                            break;
                        }
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.FindCellParagraphFormatAlignment) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Horizontal alignment of the paragraphs in the cell, reported as a
                            // WdParagraphAlignment name.
                            oText.KsAnswerTxt = (table.Cell(Row, Col).Range.ParagraphFormat.Alignment) + "";
                            break;
                        }
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.ParaNumberStyle) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // A cell without list formatting has no ListTemplate. That case sets
                            // ErrInfo and still breaks, so with TableNo -1 no later table is
                            // tried.
                            if (table.Cell(Row, Col).Range.ListFormat.ListTemplate != null) {
                                // Always reads level 1 of the template, whatever list level the
                                // cell's paragraph is at.
                                oText.KsAnswerTxt = (table.Cell(Row, Col).Range.ListFormat.ListTemplate.ListLevels[1].NumberStyle) + "";
                            } else {
                                oText.ErrInfo = "没有设置自动编号";
                            }
                            break;
                        }
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.ParaNumberText) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            if (table.Cell(Row, Col).Range.ListFormat.ListTemplate != null) {
                                // ListString is the rendered number or bullet text shown before
                                // the paragraph, not the numbering format.
                                oText.KsAnswerTxt = table.Cell(Row, Col).Range.ListFormat.ListString + "";
                            } else {
                                oText.ErrInfo = "没有设置自动编号";
                            }
                            break;
                        }
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.ParaNumberStyleAlignment) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            if (table.Cell(Row, Col).Range.ListFormat.ListTemplate != null) {
                                // Alignment of the level 1 number within the list template, as a
                                // WdListLevelAlignment name.
                                oText.KsAnswerTxt = table.Cell(Row, Col).Range.ListFormat.ListTemplate.ListLevels[1].Alignment + "";
                            } else {
                                oText.ErrInfo = "没有设置自动编号";
                            }
                            break;
                        }
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.FindCellTextFontName) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Font name of the whole cell range, returned without conversion.
                            oText.KsAnswerTxt = table.Cell(Row, Col).Range.Font.Name;
                            break;
                        }
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.Table_Shading_BackColor) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Table-level branches skip the size check, so with TableNo -1 the first
                        // table answers whatever Row and Col are.
                        oText.KsAnswerTxt = table.Range.Shading.BackgroundPatternColor + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.Table_Shading_Texture) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Texture is a WdTextureIndex and is reported by member name.
                        oText.KsAnswerTxt = table.Range.Shading.Texture + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.Cell_Shading_BackColor) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Shading of the cell itself, separate from the character shading read
                            // by the next branch.
                            oText.KsAnswerTxt = table.Cell(Row, Col).Shading.BackgroundPatternColor + "";
                            break;
                        }
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.Cell_Shading_BackColor_Characters) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Here Find only switches modes; its text is never matched. With Find
                            // set, each character's background color is collected once, in order
                            // of first appearance, between semicolons: colors 255, 255, 65535 give
                            // ';255;65535;'. The leading ';' seed lets each check search for
                            // ';value;', so 255 is not found inside 65535.
                            string color = ";";
                            if (!string.IsNullOrWhiteSpace(Find)) {
                                foreach (Microsoft.Office.Interop.Word.Range c in table.Cell(Row, Col).Range.Characters) {
                                    if (!color.Contains(";" + c.Shading.BackgroundPatternColor + ";")) {
                                        color = color + c.Shading.BackgroundPatternColor + ";";
                                    }
                                }
                            } else {
                                // Without Find, only the first character's color is returned, with
                                // no separators; Characters is 1-based.
                                color = table.Cell(Row, Col).Range.Characters[1].Shading.BackgroundPatternColor + "";
                            }
                            oText.KsAnswerTxt = color;
                            break;
                        }
                    }
                }

                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.Cell_Shading_Texture) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Cell texture as a WdTextureIndex name, from the first matching table
                            // large enough for (Row, Col).
                            oText.KsAnswerTxt = table.Cell(Row, Col).Shading.Texture + "";
                            break;
                        }
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.FindCellTextFontSize) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Font size of the cell range in points.
                            oText.KsAnswerTxt = table.Cell(Row, Col).Range.Font.Size + "";
                            break;
                        }
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.FindCellTextFontBold) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Word reports a true Bold as -1, so multiplying by -1 turns it into 1
                            // and leaves 0 as 0.
                            oText.KsAnswerTxt = (table.Cell(Row, Col).Range.Font.Bold * -1) + "";
                            break;
                        }
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.FindTableAlignmentInDoc) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Rows.Alignment gives how the table's rows sit between the margins, as a
                        // WdRowAlignment name.
                        oText.KsAnswerTxt = table.Rows.Alignment + "";
                        break;
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.HorizontalPositionRelativeToPage) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // get_Information returns an object, so it goes through dynamic for
                            // the arithmetic. The horizontal position in points is scaled by
                            // 0.03527 to centimeters without rounding. Example: 90 pt gives
                            // 3.1743.
                            oText.KsAnswerTxt = ((dynamic)table.Cell(Row, Col).Range.get_Information(WdInformation.wdHorizontalPositionRelativeToPage) * 0.03527).ToString();
                            break;
                        }
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.HeadingFormat) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        try {
                            // HeadingFormat follows the same -1/0 convention as Bold, so -1
                            // becomes 1 for a repeated header row.
                            oText.KsAnswerTxt = (table.Rows[Row].HeadingFormat * -1) + "";
                        } catch {
                            //提供的不是 row 那么这样取试试
                            table.Cell(Row, 1).Select();
                            // Selects a cell in column 1, widens the selection to its row, then
                            // reads HeadingFormat from the selection. This moves the user's
                            // selection, and if Cell(Row, 1) also throws, the exception leaves the
                            // method.
                            doc.ActiveWindow.Selection.SelectRow();
                            oText.KsAnswerTxt = (doc.ActiveWindow.Selection.Rows.HeadingFormat * -1) + "";
                        }
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.IsRowBorderTopVisible) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Rows[Row] has no bounds check here, so a Row beyond the table throws out
                        // of this method. Visible reads as 'True' or 'False'.
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderTop].Visible + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.IsRowBorderBottomVisible) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Same check as the top border, on the bottom edge of the row; the four
                        // visibility branches differ only in the WdBorderType passed.
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderBottom].Visible + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.IsRowBorderLeftVisible) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderLeft].Visible + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.IsRowBorderRightVisible) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderRight].Visible + "";
                        break;
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.RowBorderRightWidth) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // LineWidth is a WdLineWidth and comes back as its member name, not a
                        // number of points.
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderRight].LineWidth + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.RowBorderLeftWidth) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderLeft].LineWidth + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.RowBorderTopWidth) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderTop].LineWidth + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.RowBorderBottomWidth) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderBottom].LineWidth + "";
                        break;
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.RowBorderBottomStyle) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Line style of the bottom border as a WdLineStyle name; wdLineStyleNone
                        // appears when no line is set.
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderBottom].LineStyle + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.RowBorderBottomColor) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Color of the bottom border as a WdColor name, or a raw integer for
                        // custom colors.
                        oText.KsAnswerTxt = table.Rows[Row].Borders[WdBorderType.wdBorderBottom].Color + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.ColumnBorderRightColor) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Column branches index Columns[Col] with no bounds check, so an
                        // out-of-range Col throws out of this method.
                        oText.KsAnswerTxt = table.Columns[Col].Borders[WdBorderType.wdBorderRight].Color + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.ColumnBorderRightStyle) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        oText.KsAnswerTxt = table.Columns[Col].Borders[WdBorderType.wdBorderRight].LineStyle + "";
                        break;
                    }
                }
                return oText;
            }
            if (oTestProp == WordTableTestRowColEnum.ColumnBorderRightWidth) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        oText.KsAnswerTxt = table.Columns[Col].Borders[WdBorderType.wdBorderRight].LineWidth + "";
                        break;
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.FindCellFieldData) {
                //遍历所有的表
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    //如果是要找的
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // With no fields in the cell, the loop body never runs and the answer
                            // text stays unset. With Find blank, the codes of all the cell's
                            // fields are concatenated in order.
                            foreach (Field item in table.Cell(Row, Col).Range.Fields) {
                                if (string.IsNullOrWhiteSpace(Find)) {
                                    oText.KsAnswerTxt += item.Code.Text;
                                }
                                else {

                                    // Reset to 'false' for each field, so only a single field that
                                    // meets Count on its own yields 'true'; matches are not summed
                                    // across fields.
                                    oText.KsAnswerTxt = "false";
                                    oText.KsAnswerDescription = string.Format("表{0} Cell({1},{2})域是否包含{3}", TableNo, Row, Col, Find);

                                    // Find is used as a regex matched case-insensitively after
                                    // dropping spaces, on both sides. Regex metacharacters in Find
                                    // therefore act as pattern syntax.
                                    Regex oReg = new Regex(Find.Replace(" ", ""), RegexOptions.IgnoreCase); //关键字
                                    // The field code is uppercased and stripped of spaces before
                                    // matching; with IgnoreCase, Find matches in either casing.
                                    int liCount = oReg.Matches(item.Code.Text.ToUpper().Replace(" ", "")).Count;
                                    // Count is a minimum: Count 2 needs at least two matches
                                    // within the same field code.
                                    if (liCount >= this.Count) {
                                        oText.KsAnswerTxt = "true";
                                        // Leaves only the field loop; the break after it then
                                        // leaves the table loop.
                                        break;
                                    }
                                }
                            }

                            break;
                        }
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.IsExistsTable) {
                int liRow = this.Row;
                // The next four branches index doc.Tables[liTableNo] directly, so TableNo must be
                // a real 1-based table number here.
                int liRows = doc.Tables[liTableNo].Rows.Count;
                log.Debug("表格行数:'" + liRows + "'");
                if (liRow > liRows) {
                    oText.ErrInfo = "指定的第" + liRow + "行未在第" + liTableNo + "个表格中找到！";
                    // A Row that is too large returns at once with an error; the column check
                    // below runs only after the row passes.
                    return oText;
                }

                int liCol = this.Col;
                // Compares the column with the cell count of that particular row, which can differ
                // from Columns.Count when rows hold different numbers of cells.
                int liCols = doc.Tables[liTableNo].Rows[liRow].Cells.Count;
                log.Debug("表格列数:'" + liCols + "'");
                if (liCol > liCols) {
                    oText.ErrInfo = "指定的第" + liRow + "行,第" + liCol + "未在第" + liTableNo + "个表格中找到！";
                } else {
                    // Success sets 'true' and falls through the else-if chain to the final return.
                    oText.KsAnswerTxt = "true";
                }
            } else if (oTestProp == WordTableTestRowColEnum.IsExistsTableWithRowsColumnsCount) {
                int liRow = this.Row;
                int liRows = doc.Tables[liTableNo].Rows.Count;
                log.Debug("表格行数:'" + liRows + "'");
                if (liRow > liRows) {
                    oText.ErrInfo = "指定的第" + liRow + "行未在第" + liTableNo + "个表格中找到！";
                    return oText;
                }

                int liCol = this.Col;
                // Uses the table-wide Columns.Count rather than the row's cell count.
                int liCols = doc.Tables[liTableNo].Columns.Count;
                log.Debug("表格列数:'" + liCols + "'");
                if (liCol > liCols) {
                    oText.ErrInfo = "第" + liCol + "列未在第" + liTableNo + "个表格中找到！";
                } else {
                    oText.KsAnswerTxt = "true";
                }
            } else if (oTestProp == WordTableTestRowColEnum.TableSectionNumber) {
                int liRow = this.Row;
                int liRows = doc.Tables[liTableNo].Rows.Count;
                log.Debug("表格行数:'" + liRows + "'");
                if (liRow > liRows) {
                    oText.ErrInfo = "指定的第" + liRow + "行未在第" + liTableNo + "个表格中找到！";
                    return oText;
                }

                int liCol = this.Col;
                int liCols = doc.Tables[liTableNo].Columns.Count;
                log.Debug("表格列数:'" + liCols + "'");
                if (liCol > liCols) {
                    oText.ErrInfo = "第" + liCol + "列未在第" + liTableNo + "个表格中找到！";
                } else {
                    // wdActiveEndSectionNumber gives the number of the section in which the
                    // table's range ends. Row and Col are only validated, not used in the answer.
                    oText.KsAnswerTxt = doc.Tables[liTableNo].Range.get_Information(WdInformation.wdActiveEndSectionNumber) + "";
                }
            } else if (oTestProp == WordTableTestRowColEnum.RowHeight) {
                int liRow = this.Row;
                int liRows = doc.Tables[liTableNo].Rows.Count;
                log.Debug("表格行数:'" + liRows + "'");
                if (liRow > liRows) {
                    oText.ErrInfo = "指定的第" + liRow + "行未在第" + liTableNo + "个表格中找到！";
                    return oText;
                }

                // Height is reported only when the row's height rule is not auto; with the auto
                // rule an error is returned instead. Example: 20 pt × 0.03527 = 0.7054, rounded to
                // 0.71.
                if (doc.Tables[liTableNo].Rows[this.Row].HeightRule != WdRowHeightRule.wdRowHeightAuto) {
                    oText.KsAnswerTxt = Math.Round(doc.Tables[liTableNo].Rows[this.Row].Height * 0.03527, 2) + "";
                } else {
                    oText.ErrInfo = "此行行高被设置为自动";
                }
            } else if (oTestProp == WordTableTestRowColEnum.ColumnWidth) {
                int liCol = this.Col;
                // TableNo and liTableNo hold the same number, so the count and the width come from
                // the same table.
                int liCols = doc.Tables[TableNo].Columns.Count;
                log.Debug("表格列数:'" + liCols + "'");
                if (liCol > liCols) {
                    oText.ErrInfo = "指定的第" + liCol + "列未在第" + liTableNo + "个表格中找到！";
                    return oText;
                }
                oText.KsAnswerTxt = Math.Round(doc.Tables[liTableNo].Columns[this.Col].Width * 0.03527, 2) + "";
            } else if (oTestProp == WordTableTestRowColEnum.CellWidth) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            oText.KsAnswerTxt = Math.Round(table.Cell(Row, Col).Width * 0.03527, 2) + "";
                            break;
                        }
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.IsCellWidthEqual) {
                int TableId = 0;
                // This loop has no break, so with TableNo -1 every table is compared and the last
                // one decides the answer. The branch then falls through to the final return.
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // ColsToBeCompared is a comma list of 1-based column numbers. Empty
                        // entries are dropped, so '1,,3' compares columns 1 and 3. A non-numeric
                        // entry makes Convert.ToInt32 throw.
                        var cloms = this.ColsToBeCompared.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                        // A width of 0 means no reference yet. The first readable cell sets it,
                        // and each later cell must be within 1 point of the previous one, not of
                        // the first. Example: widths 100, 100.8, 101.5 give 'true', since each
                        // step is under 1 point.
                        float width = 0;
                        foreach (var clomsV in cloms) {
                            // Set to 'true' on every column, so only a break ends with 'false'; a
                            // missing row or column also gives 'false'.
                            oText.KsAnswerTxt = "true";
                            int liCol = System.Convert.ToInt32(clomsV);
                            if (table.Rows.Count >= Row && table.Columns.Count >= liCol) {
                                float widthNew = table.Cell(Row, liCol).Width;
                                if (width != 0 && Math.Abs(widthNew - width) > 1) {
                                    oText.KsAnswerTxt = "false";
                                    break;
                                }
                                width = widthNew;
                            }
                            else {
                                oText.KsAnswerTxt = "false";
                                break;
                            }
                        }
                    }
                }
            }
            else if (oTestProp == WordTableTestRowColEnum.CellHeight) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Cell height in points, converted to centimeters and rounded to two
                            // places.
                            oText.KsAnswerTxt = Math.Round(table.Cell(Row, Col).Height * 0.03527, 2) + "";
                            break;
                        }
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.CellLeftPadding) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Padding values are in points and are converted the same way; 5.4 pt
                            // gives 0.19.
                            oText.KsAnswerTxt = Math.Round(table.Cell(Row, Col).LeftPadding * 0.03527, 2) + "";
                            break;
                        }
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.CellRightPadding) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            oText.KsAnswerTxt = Math.Round(table.Cell(Row, Col).RightPadding * 0.03527, 2) + "";
                            break;
                        }
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.CellNotExistMayBeCellIsMerge) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        //如果能找到相应的行和列
                        try {
                            oText.KsAnswerTxt = "false";
                            // Cell throws when no cell sits at (Row, Col), for instance where
                            // cells were merged away or the position lies past the table; that
                            // throw turns the answer to 'true'. Because of the break, only the
                            // first matching table is tested.
                            Microsoft.Office.Interop.Word.Cell tcell = table.Cell(Row, Col);
                        } catch {
                            oText.KsAnswerTxt = "true";
                        }
                        break;
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.TableRowCount) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // Row count of the first table matching TableNo.
                        oText.KsAnswerTxt = table.Rows.Count + "";
                        break;
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.Cell_LineStyle ||
                       oTestProp == WordTableTestRowColEnum.Cell_LineWidth ||
                       oTestProp == WordTableTestRowColEnum.Cell_Color ||
                       oTestProp == WordTableTestRowColEnum.Cell_ColorIndex ||
                       oTestProp == WordTableTestRowColEnum.Tab_LineSpacing) {
                int TableId = 0;
                //遍历所有的表
                foreach (Table table in doc.Tables) {
                    TableId++;
                    //如果表从1开始      this.Row>=1
                    //如果表从1开始      this.Col>=1
                    //如果是要找的 的表
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        //如果行号或者列号比表格实际行列总数还要大，那么就认为没找到，也就是为找到空白的表格
                        if (this.Row > table.Rows.Count || this.Col > table.Columns.Count) {
                            // Unlike the other loops, a table too small for (Row, Col) ends the
                            // method with an error, so with TableNo -1 only the first table is
                            // ever checked.
                            oText.ErrInfo = "按考试要求未找到要求的表格。要求的表格为(" + this.Row + "," + this.Col + ")";
                            return oText;
                        }
                        //如果是要判断单元格的线宽和线样式和线颜色
                        if (oTestProp == WordTableTestRowColEnum.Cell_LineStyle) {
                            // CellsType is parsed as an integer and cast to WdBorderType, whose
                            // members are negative: '-1' is the top border and '-3' the bottom. A
                            // non-numeric CellsType makes int.Parse throw.
                            oText.KsAnswerTxt = table.Cell(Row, Col).Borders[(Microsoft.Office.Interop.Word.WdBorderType)(int.Parse(this.CellsType))].LineStyle + "";
                        } else if (oTestProp == WordTableTestRowColEnum.Cell_LineWidth) {
                            oText.KsAnswerTxt = table.Cell(Row, Col).Borders[(Microsoft.Office.Interop.Word.WdBorderType)(int.Parse(this.CellsType))].LineWidth + "";
                        } else if (oTestProp == WordTableTestRowColEnum.Cell_ColorIndex) {
                            oText.KsAnswerTxt = table.Cell(Row, Col).Borders[(Microsoft.Office.Interop.Word.WdBorderType)(int.Parse(this.CellsType))].ColorIndex + "";
                        } else if (oTestProp == WordTableTestRowColEnum.Cell_Color) {//线颜色需要特殊处理一下

                            WdColor borderColor = table.Cell(Row, Col).Borders[(Microsoft.Office.Interop.Word.WdBorderType)(int.Parse(this.CellsType))].Color;
                            int res = (int)borderColor;
                            // wdColorAutomatic is itself negative, so it is excluded. Any other
                            // negative value is reported as a theme color in ErrInfo, and the
                            // number is still returned as the answer.
                            if (borderColor != WdColor.wdColorAutomatic && res.ToString().StartsWith("-")) {
                                oText.ErrInfo = "边框颜色设置了主题颜色，而题目要求标准色或其他颜色";
                            }
                            oText.KsAnswerTxt = res + "";
                        } else if (oTestProp == WordTableTestRowColEnum.Tab_LineSpacing) {
                            // Reports the cell height through ScoringConst.PointsToCm_Mm_Inch with
                            // a unit name, not a line spacing value.
                            oText.KsAnswerTxt = ScoringConst.PointsToCm_Mm_Inch(table.Cell(Row, Col).Height, "厘米") + "";
                        }
                        break;
                    }
                }
                return oText;
            }

            if (oTestProp == WordTableTestRowColEnum.Tab_AutoFormatType) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        // AutoFormatType of the first matching table, as its number.
                        oText.KsAnswerTxt = table.AutoFormatType + "";
                        break;
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.AutoFitContent) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        //自动调整文字为true
                        if (table.AllowAutoFit) {
                            //根据内容调整表格被选中   
                            if (table.PreferredWidthType != WdPreferredWidthType.wdPreferredWidthPercent) {
                                // AllowAutoFit true with a preferred width type other than percent
                                // gives '1'. Otherwise the message goes into KsAnswerTxt rather
                                // than ErrInfo, so it is reported as answer text rather than as an
                                // error.
                                oText.KsAnswerTxt = "1";
                            } else {
                                oText.KsAnswerTxt = "没有根据内容调整表格，而题目要求这样操作";
                            }
                        } else {
                            oText.KsAnswerTxt = "没有根据内容调整表格，而题目要求这样操作";
                        }

                        break;
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.CellTopPadding) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            // Top padding in points, converted to centimeters and rounded to two
                            // places like the other paddings.
                            oText.KsAnswerTxt = Math.Round(table.Cell(Row, Col).TopPadding * 0.03527, 2) + "";
                            break;
                        }
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.CellBottomPadding) {
                int TableId = 0;
                foreach (Table table in doc.Tables) {
                    TableId++;
                    if (this.TableNo == -1 || this.TableNo == TableId) {
                        if (table.Rows.Count >= Row && table.Columns.Count >= Col) {
                            oText.KsAnswerTxt = Math.Round(table.Cell(Row, Col).BottomPadding * 0.03527, 2) + "";
                            break;
                        }
                    }
                }
                return oText;
            } else if (oTestProp == WordTableTestRowColEnum.FindTableText) //用于看文档中包含的表格数目，以及其中文字
            {
                int TableId = 0;

                foreach (Table table in doc.Tables) {
                    TableId++;
                    // Here 999, not -1, selects every table. There is no break, so each matching
                    // table overwrites the answer, and the last table's count alone decides 'true'
                    // or 'false'.
                    if (this.TableNo == 999 || this.TableNo == TableId) //如果要找的是所有表格
                    {
                        // Only square brackets and parentheses in Find are escaped. Other regex
                        // characters such as '.', '*' or '+' keep their pattern meaning, and
                        // spaces are kept, unlike FindTableTextLst. A null Find makes Replace
                        // throw.
                        Regex oReg = new Regex(Find.Replace("[", "\\[").Replace("]", "\\]").Replace("(", "\\(").Replace(")", "\\)"), RegexOptions.IgnoreCase); //关键字
                        //遍历所有的单元格的 Characters 即使是换行符也会在 characters 中出现!!!!

                        int liCount = oReg.Matches(table.Range.Text.ToUpper()).Count;

                        // Example: Find 'total', Count 2 and a table text with three occurrences
                        // give 'true'.
                        if (liCount >= this.Count) {
                            oText.KsAnswerTxt = "true";
                        } else {
                            oText.KsAnswerTxt = "false";
                        }
                        string liTable = this.TableNo + "";
                        // For 999, the first Replace yields the all-tables wording and the second
                        // finds nothing to replace. For a number such as 2, the first does nothing
                        // and the second prefixes the number.
                        oText.KsAnswerDescription = "在" + liTable.Replace("999", "所有表").Replace(liTable, "表" + liTable) + "中查找'" + this.Find + "'" + this.Count + "处,表格中共有" + liCount + "处";
                    }
                }
                return oText;
            }
            else if (oTestProp == WordTableTestRowColEnum.FindTableTextLst)
            {
                //用于看文档中包含的表格数目，以及其中文字
                int TableId = 0;
                Regex oReg = null;
                // Starts as 'false', so a search that matches in no table still leaves a definite
                // answer.
                oText.KsAnswerTxt = "false";
                foreach (Table table in doc.Tables)
                {
                    TableId++;
                    int liCount = 0;
                    if (this.TableNo == 999 || this.TableNo == TableId) //如果要找的是所有表格
                    {

                        // An exactly empty Find returns the whole text of the first matching
                        // table, as it is, instead of true or false.
                        if (this.Find == "") { oText.KsAnswerTxt = table.Range.Text; break; }

                        // Spaces are removed from both the pattern and the table text before
                        // matching, so Find 'a b' matches 'ab' and 'a  b'.
                        oReg = new Regex(Find.Replace(" ", ""), RegexOptions.IgnoreCase); //关键字
                        //遍历所有的单元格的 Characters 即使是换行符也会在 characters 中出现!!!!
                        liCount = oReg.Matches(table.Range.Text.ToUpper().Replace(" ", "")).Count;

                        // The first table that reaches Count wins and stops the loop, so with 999
                        // the earliest qualifying table is the one reported.
                        if (liCount >= this.Count)
                        {
                            oText.KsAnswerTxt = "true";
                            oText.KsAnswerDescription = string.Format("----查找结果在第{0}张表", TableId);
                            break;
                        }
                    }
                }

                string liTable = this.TableNo + "";
                // The final description wraps whatever the loop set, so the found table, if any,
                // is appended at the end. The table label is shaped by the same pair of Replace
                // calls as in FindTableText.
                oText.KsAnswerDescription = string.Format("在{0}中查找'{1}'{2}处(.+ 表示任意字符 .*表示空或者任意字符){3}", liTable.Replace("999", "所有表").Replace(liTable, "表" + liTable), Find,Count,oText.KsAnswerDescription);
                return oText;
            }

            // Reached by branches that set their result without returning, and by enum values that
            // match no branch; the latter return the answer unset.
            return oText;
        }
    }

}
