/*
 * Extracts text and formatting values from PowerPoint interop shapes for slide checks.
 * GetShapeText collects a shape's text. GetShapeTextProp walks groups depth-first and hands each
 * leaf shape to GetSimpleShapeTextProp. That method finds the first text containing the search
 * string, ignoring case, and returns the property chosen by PptSlideFindEnum as a string. A
 * shape's own text frame is tried before its table cells, and the first non-empty result ends the
 * search. An empty string means no match or a property key with no branch.
 */
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using TALVEVEX.DorsaLin.Log;
using System.Text;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon
{
    /// <summary>
    /// Holds only static helpers and keeps no state between calls.
    /// </summary>
    public class MsOfficePptFind
    {
        /// <summary>
        /// 是否有文字框并将文件内容写入内存文件中
        /// </summary>
        /// <param name="shape"></param>
        /// <returns>The text frame's text, then each table cell's text, one per line.</returns>
        public static string GetShapeText(Shape shape)
        {
            StringBuilder builder = new StringBuilder();
            // The HasText check skips an empty frame, so it adds no blank line.
            if (shape.HasTextFrame == MsoTriState.msoTrue)
            {
                if (shape.TextFrame.HasText == MsoTriState.msoTrue)
                {
                    builder.AppendLine(shape.TextFrame.TextRange.Text);
                }
            }

            if (shape.HasTable == MsoTriState.msoTrue)
            {
                // Interop tables are 1-based, so cells are read row by row. For example, a 2x3
                // table gives at most six lines in the order (1,1), (1,2), (1,3), (2,1), (2,2),
                // (2,3).
                int columnsCount = shape.Table.Columns.Count;
                int rowsCount = shape.Table.Rows.Count;
                for (int i = 1; i <= rowsCount; i++)
                {
                    for (int j = 1; j <= columnsCount; j++)
                    {
                        if (shape.Table.Cell(i, j).Shape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            if (shape.Table.Cell(i, j).Shape.TextFrame.HasText == MsoTriState.msoTrue)
                            {
                                string tempStr = shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Text;
                                builder.AppendLine(tempStr);
                            }
                        }
                    }
                }
            }
            // Each piece ends with AppendLine's line break. A shape with neither frame text nor
            // table text gives an empty string.
            return builder.ToString();
        }

        public static string GetShapeTextProp(Shape shape, string findText, PptSlideFindEnum pptEnu)
        {
            // For a group, each member in GroupItems order is searched, nesting included. The
            // first non-empty value wins. A property that is itself an empty string, such as a
            // blank font name, looks the same as no match, so the search moves on.
            if (shape.Type == MsoShapeType.msoGroup)
            {
                string propStr;
                foreach (Shape shapeChild in shape.GroupItems)
                {
                    propStr = GetShapeTextProp(shapeChild, findText, pptEnu);
                    if (!string.IsNullOrEmpty(propStr))
                    {
                        return propStr;
                    }
                }
            }
            else
            {
                return GetSimpleShapeTextProp(shape, findText, pptEnu);
            }
            // Reached only for a group in which no member gave a value.
            return string.Empty;
        }

        private static string GetSimpleShapeTextProp(Shape shape, string findText, PptSlideFindEnum pptEnu)
        {
            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame.HasText == MsoTriState.msoTrue)
            {
                // Both sides are lowered, so matching ignores case: findText "Title" matches frame
                // text "MAIN TITLE". An empty findText matches any text.
                if (shape.TextFrame.TextRange.Text.ToLower().Contains(findText.ToLower()))
                {
                    // Keys without "Part" read the whole text range, so mixed formatting gives the
                    // range-level value. "Part" keys and the paragraph keys call Find from
                    // position 0 with MatchCase and WholeWords off, and read the first occurrence
                    // only.
                    if (pptEnu == PptSlideFindEnum.SlideFontSize)
                    {
                        return shape.TextFrame.TextRange.Font.Size.ToString();
                    }
                    else if (pptEnu == PptSlideFindEnum.SlidePartFontSize)
                    {
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Size.ToString();
                    }
                    else if (pptEnu == PptSlideFindEnum.SlideFontName)
                    {
                        return shape.TextFrame.TextRange.Font.Name;
                    }
                    else if (pptEnu == PptSlideFindEnum.Spacing)
                    {
                        // Spacing is read through TextFrame2 because that is the object this code
                        // reads spacing from; TextFrame is not used for it.
                        return shape.TextFrame2.TextRange.Font.Spacing.ToString();
                    }
                    else if (pptEnu == PptSlideFindEnum.SlideFontName_FarEast)
                    {
                        return shape.TextFrame.TextRange.Font.NameFarEast;
                    }
                    else if (pptEnu == PptSlideFindEnum.FontOrientation)
                    {
                        return shape.TextFrame.Orientation.ToString();
                    }
                    else if (pptEnu == PptSlideFindEnum.SlidePartFontName)
                    {
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Name;
                    }
                    else if (pptEnu == PptSlideFindEnum.SlidePartFontName_FarEast)
                    {
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.NameFarEast;
                    }
                    else if (pptEnu == PptSlideFindEnum.SlidePartFontBold)
                    {
                        // The result is "true" only for msoTrue; any other tri-state value,
                        // including mixed, gives "false".
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                    }
                    else if (pptEnu == PptSlideFindEnum.SlideFontColor)
                    {
                        // The color's RGB integer is returned as a decimal string.
                        return shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                    }
                    else if (pptEnu == PptSlideFindEnum.SlidePartFontColor)
                    {
                        return shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Color.RGB.ToString();
                    }
                    else if (pptEnu == PptSlideFindEnum.SlideParaAlignment)
                    {
                        return shape.TextFrame.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.Alignment.ToString();
                    }
                    else if (pptEnu == PptSlideFindEnum.SlideFontBold)
                    {
                        return shape.TextFrame.TextRange.Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                    }
                    else if (pptEnu == PptSlideFindEnum.SlideParaIndentLevel)
                    {
                        // Reports the IndentLevel of the Paragraphs() range taken from the found
                        // text.
                        return shape.TextFrame.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Paragraphs().IndentLevel.ToString();
                    }
                }
            }

            // Reached when the frame has no text, lacks findText, or pptEnu matched no branch
            // above. Table cells then get the same lookup.
            if (shape.HasTable == MsoTriState.msoTrue)
            {
                int columnsCount = shape.Table.Columns.Count;
                int rowsCount = shape.Table.Rows.Count;
                for (int i = 1; i <= rowsCount; i++)
                {
                    for (int j = 1; j <= columnsCount; j++)
                    {
                        // Unlike GetShapeText, HasText is not checked here. An empty cell's text
                        // is still read and fails Contains, unless findText is empty.
                        if (shape.Table.Cell(i, j).Shape.HasTextFrame == MsoTriState.msoTrue)
                        {
                            string tempStr = shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Text;
                            // Cells are scanned in row-major order. A matching cell whose key has
                            // no branch below lets the scan continue to later cells.
                            if (tempStr.ToLower().Contains(findText.ToLower()))
                            {
                                // The same keys and Find rules as for the text frame, applied to
                                // the matching cell's own text range.
                                if (pptEnu == PptSlideFindEnum.SlideFontSize)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Size.ToString();
                                }
                                if (pptEnu == PptSlideFindEnum.SlidePartFontSize)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Size.ToString();
                                }
                                if (pptEnu == PptSlideFindEnum.SlideFontName)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Name;
                                }
                                if (pptEnu == PptSlideFindEnum.Spacing)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame2.TextRange.Font.Spacing.ToString();
                                }
                                if (pptEnu == PptSlideFindEnum.SlideFontName_FarEast)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.NameFarEast;
                                }
                                if (pptEnu == PptSlideFindEnum.FontOrientation)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.Orientation.ToString();
                                }
                                if (pptEnu == PptSlideFindEnum.SlidePartFontName)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Name;
                                }
                                if (pptEnu == PptSlideFindEnum.SlidePartFontName_FarEast)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.NameFarEast;
                                }
                                if (pptEnu == PptSlideFindEnum.SlidePartFontBold)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                                }
                                if (pptEnu == PptSlideFindEnum.SlideFontColor)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Color.RGB.ToString();
                                }
                                if (pptEnu == PptSlideFindEnum.SlidePartFontColor)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText, 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Font.Color.RGB.ToString();
                                }
                                if (pptEnu == PptSlideFindEnum.SlideParaAlignment)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).ParagraphFormat.Alignment.ToString();
                                }
                                if (pptEnu == PptSlideFindEnum.SlideFontBold)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Font.Bold.Equals(MsoTriState.msoTrue) ? "true" : "false";
                                }
                                if (pptEnu == PptSlideFindEnum.SlideParaIndentLevel)
                                {
                                    return shape.Table.Cell(i, j).Shape.TextFrame.TextRange.Find(findText.ToLower(), 0, MsoTriState.msoFalse, MsoTriState.msoFalse).Paragraphs().IndentLevel.ToString();
                                }
                            }
                        }
                    }
                }
            }
            // No text frame or cell matched with a handled key.
            return string.Empty;
        }

    }
}
