// Stand-in for Microsoft Office's Word interop assembly (Office is a host program these machines lack):
// only the types, members and enum names the scoring code calls, so that it compiles. Nothing here
// talks to Office; the code reaches these members only after an Office application was started.
namespace Microsoft.Office.Interop.Word
{
    public interface Application : _Application
    {
    }

    public interface Axis
    {
        /// <summary>
        /// Members here are mostly typed dynamic with both get and set, where Word's interop gives
        /// fixed types and leaves many, such as collection counts, read-only.
        /// </summary>
        dynamic MajorUnit { get; set; }
        dynamic MaximumScale { get; set; }
    }

    public partial interface Border
    {
        dynamic ArtStyle { get; set; }
        dynamic ArtWidth { get; set; }
        dynamic LineStyle { get; set; }
    }

    public interface Chart
    {
        dynamic Axes(params object[] args);
        dynamic ChartStyle { get; set; }
        dynamic ChartTitle { get; set; }
        dynamic ChartType { get; set; }
        dynamic HasTitle { get; set; }
        dynamic SeriesCollection(params object[] args);
    }

    public interface Document : _Document
    {
        dynamic Activate(params object[] args);
    }

    /// <summary>
    /// Empty here, as are Styles, TablesOfContents, TablesOfFigures and Templates below; Word's
    /// collections of these names carry members such as Count.
    /// </summary>
    public interface Endnotes
    {
    }

    public interface Field
    {
        dynamic Code { get; set; }
        dynamic OLEFormat { get; set; }
        dynamic Result { get; set; }
        dynamic Type { get; set; }
    }

    public interface Fields : System.Collections.IEnumerable
    {
    }

    public interface Footnote
    {
        Range Range { get; set; }
    }

    public interface Footnotes : System.Collections.IEnumerable
    {
    }

    public interface Index
    {
        dynamic HeadingSeparator { get; set; }
        dynamic IndexLanguage { get; set; }
        dynamic NumberOfColumns { get; set; }
        Range Range { get; set; }
        dynamic RightAlignPageNumbers { get; set; }
        dynamic SortBy { get; set; }
        dynamic TabLeader { get; set; }
        dynamic Type { get; set; }
    }

    public interface Indexes : System.Collections.IEnumerable
    {
        dynamic this[object index, object index2 = null] { get; }
        dynamic Count { get; set; }
    }

    public interface InlineShape
    {
        dynamic LinkFormat { get; set; }
        dynamic OLEFormat { get; set; }
        dynamic Type { get; set; }
    }

    public interface InlineShapes : System.Collections.IEnumerable
    {
        dynamic this[object index, object index2 = null] { get; }
        dynamic Count { get; set; }
    }

    public interface PageSetup
    {
        /// <summary>
        /// FirstSlideNumber and SlideWidth belong to PowerPoint's page setup; Word's PageSetup has
        /// neither.
        /// </summary>
        dynamic FirstSlideNumber { get; set; }
        dynamic LeftMargin { get; set; }
        dynamic PageWidth { get; set; }
        dynamic RightMargin { get; set; }
        dynamic SlideWidth { get; set; }
        TextColumns TextColumns { get; set; }
    }

    public interface Paragraph
    {
        dynamic Alignment { get; set; }
        DropCap DropCap { get; set; }
        dynamic LineSpacing { get; set; }
        dynamic LineSpacingRule { get; set; }
        Range Range { get; set; }
    }

    public interface Paragraphs : System.Collections.IEnumerable
    {
        dynamic this[object index, object index2 = null] { get; }
        dynamic Alignment { get; set; }
        dynamic CharacterUnitFirstLineIndent { get; set; }
        dynamic Count { get; set; }
        dynamic LineUnitAfter { get; set; }
        dynamic LineUnitBefore { get; set; }
        dynamic SpaceAfter { get; set; }
        dynamic SpaceBefore { get; set; }
        Style Style { get; set; }
    }

    public interface Point
    {
        dynamic SecondaryPlot { get; set; }
    }

    public interface Range
    {
        dynamic Find { get; set; }
        dynamic Font { get; set; }
        /// <summary>
        /// A plain property here; in Word's interop Information takes a WdInformation argument,
        /// which C# reaches through get_Information.
        /// </summary>
        dynamic Information { get; set; }
        dynamic ListFormat { get; set; }
        dynamic Orientation { get; set; }
        PageSetup PageSetup { get; set; }
        dynamic ParagraphFormat { get; set; }
        Paragraphs Paragraphs { get; set; }
        Sections Sections { get; set; }
        dynamic SetRange(params object[] args);
        Shading Shading { get; set; }
        dynamic Start { get; set; }
        dynamic Text { get; set; }
        dynamic get_Information(params object[] args);
    }

    public interface Sections
    {
        dynamic this[object index, object index2 = null] { get; }
        dynamic Count { get; set; }
    }

    public interface Selection
    {
        dynamic Orientation { get; set; }
        dynamic Rows { get; set; }
        dynamic SelectRow(params object[] args);
    }

    public interface Series
    {
        dynamic MarkerStyle { get; set; }
        dynamic Points(params object[] args);
        dynamic Values { get; set; }
        dynamic XValues { get; set; }
    }

    public interface Shading
    {
        dynamic BackgroundPatternColor { get; set; }
        dynamic Texture { get; set; }
    }

    public interface Shape
    {
        dynamic Fill { get; set; }
        dynamic Name { get; set; }
        dynamic Reflection { get; set; }
        dynamic Type { get; set; }
        dynamic WrapFormat { get; set; }
    }

    public interface ShapeRange
    {
        dynamic AutoShapeType { get; set; }
        dynamic CanvasItems { get; set; }
        dynamic Fill { get; set; }
        dynamic GroupItems { get; set; }
        dynamic Height { get; set; }
        dynamic Left { get; set; }
        dynamic Line { get; set; }
        dynamic RelativeHorizontalPosition { get; set; }
        dynamic TextFrame { get; set; }
        dynamic Type { get; set; }
        dynamic Width { get; set; }
        dynamic WrapFormat { get; set; }
    }

    public interface Shapes : System.Collections.IEnumerable
    {
        dynamic Count { get; set; }
        dynamic Range(ref object a0);
    }

    public interface Style
    {
        dynamic Borders { get; set; }
        dynamic Description { get; set; }
        dynamic Font { get; set; }
        dynamic ListTemplate { get; set; }
        dynamic NameLocal { get; set; }
        dynamic ParagraphFormat { get; set; }
        Shading Shading { get; set; }
    }

    public interface Styles : System.Collections.IEnumerable
    {
    }

    public interface Table
    {
        dynamic AllowAutoFit { get; set; }
        dynamic AutoFormatType { get; set; }
        dynamic Cell(params object[] args);
        dynamic Columns { get; set; }
        dynamic PreferredWidthType { get; set; }
        Range Range { get; set; }
        dynamic Rows { get; set; }
    }

    public interface Tables : System.Collections.IEnumerable
    {
        dynamic this[object index, object index2 = null] { get; }
        dynamic Count { get; set; }
    }

    public interface TablesOfContents
    {
    }

    public interface TablesOfFigures
    {
    }

    public interface Templates
    {
    }

    public interface TextColumns
    {
        dynamic Count { get; set; }
        dynamic LineBetween { get; set; }
        dynamic Width { get; set; }
    }

    public enum WdBorderType
    {
        wdBorderBottom = -3,
        wdBorderTop = -1,
        wdBorderLeft = -2,
        wdBorderRight = -4,
        wdBorderDiagonalUp = -8,
        wdBorderDiagonalDown = -7,
        wdBorderVertical = -6,
        wdBorderHorizontal = -5,
    }

    public enum WdCellVerticalAlignment
    {
        wdCellAlignVerticalTop = 0,
        wdCellAlignVerticalCenter = 1,
        wdCellAlignVerticalBottom = 3,
    }

    /// <summary>
    /// Four colors only; Word's enum names many more, and these four keep its values.
    /// </summary>
    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorBlack = 0,
        wdColorRed = 255,
        wdColorWhite = 16777215,
    }

    public enum WdDropPosition
    {
        wdDropNone = 0,
        wdDropNormal = 1,
        wdDropMargin = 2,
    }

    public enum WdFieldType
    {
        wdFieldRef = 3,
        wdFieldSequence = 12,
        wdFieldEmbed = 58,
        wdFieldLink = 56,
        wdFieldIndexEntry = 4,
    }

    public enum WdHeaderFooterIndex
    {
        wdHeaderFooterPrimary = 1,
        wdHeaderFooterFirstPage = 2,
        wdHeaderFooterEvenPages = 3,
    }

    public enum WdInformation
    {
        wdActiveEndPageNumber = 3,
        wdHorizontalPositionRelativeToPage = 5,
        wdActiveEndSectionNumber = 2,
    }

    public enum WdInlineShapeType
    {
        wdInlineShapeChart = 12,
        wdInlineShapeLinkedOLEObject = 2,
        wdInlineShapeEmbeddedOLEObject = 1,
        wdInlineShapePicture = 3,
    }

    public enum WdLineSpacing
    {
        wdLineSpaceMultiple = 5,
        wdLineSpaceSingle = 0,
        wdLineSpace1pt5 = 1,
        wdLineSpaceDouble = 2,
        wdLineSpaceAtLeast = 3,
        wdLineSpaceExactly = 4,
    }

    public enum WdPreferredWidthType
    {
        wdPreferredWidthPercent = 2,
        wdPreferredWidthAuto = 1,
        wdPreferredWidthPoints = 3,
    }

    /// <summary>
    /// Only the center position; Word's enum also has left, right, top, bottom, inside and outside
    /// positions.
    /// </summary>
    public enum WdShapePosition
    {
        wdShapeCenter = -999995,
    }

    public partial interface _Document
    {
        dynamic Content { get; set; }
    }

}
