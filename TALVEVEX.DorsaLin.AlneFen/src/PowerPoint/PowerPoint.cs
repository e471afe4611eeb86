/*
 * Declares the PowerPoint automation interfaces that .NET code uses to drive a running PowerPoint
 * instance through COM. The runtime binds each interface to its COM counterpart by the Guid
 * attribute, and each member call is routed to PowerPoint by its DispId. Control flows from
 * _Application.Presentations through Open to a presentation, then through Slides and Shapes down
 * to a single Shape. From there, TextFrame leads to TextRange for text and Table leads to rows and
 * cells. Yes/no values use MsoTriState from Microsoft.Office.Core rather than bool, and Close and
 * Quit end the presentation and the application.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Core;

    [ComImport, Guid("91493462-5A91-11CF-8700-00AA0060263B"), DefaultMember("Item")]
    public partial interface Presentations : Collection, IEnumerable
    {
        /// <summary>
        /// FileName is passed as a BSTR; the default tri-state arguments open the file read-write,
        /// titled and in a visible window.
        /// </summary>
        [DispId(0x7d5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Open([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] MsoTriState ReadOnly = MsoTriState.msoFalse, [In] MsoTriState Untitled = MsoTriState.msoFalse, [In] MsoTriState WithWindow = MsoTriState.msoTrue);
    }

    [ComImport, Guid("914934C6-5A91-11CF-8700-00AA0060263B")]
    public partial interface Rows : Collection, IEnumerable
    {
        /// <summary>
        /// Shares DispId 11 with Sequence.Count, since both are Count on PowerPoint collections.
        /// </summary>
        int Count { [DispId(11)] get; }
    }

    [ComImport, Guid("914934DE-5A91-11CF-8700-00AA0060263B")]
    public partial interface Sequence : Collection, IEnumerable
    {
        int Count { [DispId(11)] get; }
        /// <summary>
        /// The getter carries DispId 0, the default member, so it is what late-bound callers reach
        /// when they index the collection directly.
        /// </summary>
        Effect this[[In] int Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("91493479-5A91-11CF-8700-00AA0060263B")]
    public partial interface Shape
    {
        float Height { [DispId(0x6d)] get; [param: In] [DispId(0x6d)] set; }
        float Left { [DispId(0x6f)] get; [param: In] [DispId(0x6f)] set; }
        /// <summary>
        /// When on, setting Height also rescales the width so the shape keeps its proportions.
        /// </summary>
        MsoTriState LockAspectRatio { [DispId(0x71)] get; [param: In] [DispId(0x71)] set; }
        PowerPoint.TextEffectFormat TextEffect { [DispId(120)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        PowerPoint.TextFrame TextFrame { [DispId(0x79)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        float Top { [param: In] [DispId(0x7b)] set; [DispId(0x7b)] get; }
        /// <summary>
        /// Only some shape kinds carry OLEFormat, LinkFormat, PlaceholderFormat or Table, so
        /// callers check Type, HasTable or HasTextFrame before reading those.
        /// </summary>
        MsoShapeType Type { [DispId(0x7c)] get; }
        /// <summary>
        /// Stacking position on the slide; a higher value is drawn in front of a lower one.
        /// </summary>
        int ZOrderPosition { [DispId(0x81)] get; }
        PowerPoint.OLEFormat OLEFormat { [DispId(0x7d3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        PowerPoint.LinkFormat LinkFormat { [DispId(0x7d4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        PowerPoint.PlaceholderFormat PlaceholderFormat { [DispId(0x7d5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        MsoTriState HasTextFrame { [DispId(0x7de)] get; }
        MsoTriState HasTable { [DispId(0x7e0)] get; }
        PowerPoint.Table Table { [DispId(0x7e1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The values are the ones PowerPoint expects and are not in declaration order; for example,
    /// ppSlideSizeOnScreen16x10 is 0x10, which is 16, right after ppSlideSizeOnScreen16x9 at 15.
    /// </summary>
    [Guid("3724E368-DD02-4F14-A8B5-FF234A727CCC")]
    public enum PpSlideSizeType
    {
        ppSlideSize35MM = 4,
        ppSlideSizeA3Paper = 9,
        ppSlideSizeA4Paper = 3,
        ppSlideSizeB4ISOPaper = 10,
        ppSlideSizeB4JISPaper = 12,
        ppSlideSizeB5ISOPaper = 11,
        ppSlideSizeB5JISPaper = 13,
        ppSlideSizeBanner = 6,
        ppSlideSizeCustom = 7,
        ppSlideSizeHagakiCard = 14,
        ppSlideSizeLedgerPaper = 8,
        ppSlideSizeLetterPaper = 2,
        ppSlideSizeOnScreen = 1,
        ppSlideSizeOnScreen16x10 = 0x10,
        ppSlideSizeOnScreen16x9 = 15,
        ppSlideSizeOverhead = 5
    }

    [ComImport, Guid("91493475-5A91-11CF-8700-00AA0060263B")]
    public partial interface Shapes : IEnumerable
    {
        int Count { [DispId(2)] get; }
        /// <summary>
        /// Index is marshalled as a VARIANT (UnmanagedType.Struct), so either a number or a shape
        /// name can be passed.
        /// </summary>
        PowerPoint.Shape this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }
        /// <summary>
        /// DispId -4 is the standard COM enumerator id; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so foreach works over shapes.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }

    [ComImport, Guid("91493471-5A91-11CF-8700-00AA0060263B")]
    public partial interface SlideShowTransition
    {
        PpEntryEffect EntryEffect { [DispId(0x7d6)] get; [DispId(0x7d6)] [param: In] set; }
    }

    [ComImport, Guid("91493469-5A91-11CF-8700-00AA0060263B")]
    public partial interface Slides : Collection, IEnumerable
    {
        int Count { [DispId(11)] get; }
        /// <summary>
        /// Like Shapes, Index goes across as a VARIANT, so a position or a slide name is accepted.
        /// </summary>
        Slide this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }
    }

    [ComImport, Guid("914934C3-5A91-11CF-8700-00AA0060263B")]
    public partial interface Table
    {
        PowerPoint.Columns Columns { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x7d3)] get; }
        PowerPoint.Rows Rows { [DispId(0x7d4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Returns one cell by row and column number.
        /// </summary>
        [DispId(0x7d5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PowerPoint.Cell Cell([In] int Row, [In] int Column);
        PowerPoint.TableStyle Style { [DispId(0x7de)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("914934F5-5A91-11CF-8700-00AA0060263B")]
    public partial interface TableStyle
    {
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x7d1)] get; }
    }

    [ComImport, Guid("91493482-5A91-11CF-8700-00AA0060263B")]
    public partial interface TextEffectFormat
    {
        string FontName { [DispId(0x67)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [DispId(0x67)] set; }
        float FontSize { [DispId(0x68)] get; [param: In] [DispId(0x68)] set; }
        string Text { [DispId(110)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(110)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
    }

    [ComImport, Guid("91493484-5A91-11CF-8700-00AA0060263B")]
    public partial interface TextFrame
    {
        /// <summary>
        /// Read this before using TextRange so that frames without text are skipped.
        /// </summary>
        MsoTriState HasText { [DispId(0x7d3)] get; }
        TextRange TextRange { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x7d4)] get; }
        MsoVerticalAnchor VerticalAnchor { [DispId(0x7d7)] get; [param: In] [DispId(0x7d7)] set; }
    }

    [ComImport, Guid("9149348F-5A91-11CF-8700-00AA0060263B"), DefaultMember("Text")]
    public partial interface TextRange : Collection, IEnumerable
    {
        /// <summary>
        /// The -1 defaults ask for every paragraph; Paragraphs(2, 1), for example, returns just the
        /// second paragraph as its own TextRange.
        /// </summary>
        [DispId(0x7da)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextRange Paragraphs([In] int Start = -1, [In] int Length = -1);

        /// <summary>
        /// DispId 0 makes Text the default member named on the interface.
        /// </summary>
        string Text { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0)] set; }

        Font Font { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x7e6)] get; }

        ParagraphFormat ParagraphFormat { [DispId(0x7e7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        int IndentLevel { [DispId(0x7e8)] get; [DispId(0x7e8)] [param: In] set; }

        /// <summary>
        /// Searches from the character after position After, so the default of 0 starts at the
        /// beginning; when nothing matches, PowerPoint returns no range (null).
        /// </summary>
        [DispId(0x7f1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextRange Find([In, MarshalAs(UnmanagedType.BStr)] string FindWhat, [In] int After = 0, [In] MsoTriState MatchCase = MsoTriState.msoFalse, [In] MsoTriState WholeWords = MsoTriState.msoFalse);
    }

    [ComImport, Guid("914934DC-5A91-11CF-8700-00AA0060263B")]
    public partial interface TimeLine
    {
        /// <summary>
        /// The main animation sequence of a slide; its Count and indexer walk the effects in order.
        /// </summary>
        Sequence MainSequence { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x7d3)] get; }
    }

    [ComImport, Guid("91493442-5A91-11CF-8700-00AA0060263B"), DefaultMember("Name")]
    public partial interface _Application
    {
        Presentations Presentations { [DispId(0x7d1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Ends the PowerPoint process behind this application object.
        /// </summary>
        [DispId(0x7e5)]
        void Quit();
    }

    [Guid("9149349D-5A91-11CF-8700-00AA0060263B"), ComImport]
    public partial interface _Presentation
    {
        Slides Slides { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x7db)] get; }
        /// <summary>
        /// Gives the slide dimensions and size type, the latter as a PpSlideSizeType.
        /// </summary>
        PageSetup PageSetup { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x7dc)] get; }
        [DispId(0x7f7)]
        void Close();
    }
}
