/*
 * Declares the Word automation interfaces used to open documents and to read or format tables,
 * characters, colours, drop caps and canvas shapes through COM. As with the PowerPoint
 * declarations, the Guid attribute binds each interface and each DispId routes the member calls.
 * Documents.Open yields a document, and table cells expose a Range for their text along with
 * Shading, size and alignment. Collections use DispId 0 indexers or an Item method.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Office = Microsoft.Office.Core;

    [ComImport, Guid("0002093B-0000-0000-C000-000000000046"), DefaultMember("Visible")]
    public partial interface Border
    {
        /// <summary>
        /// DispId 0 makes Visible the default member, so setting the border object itself shows or
        /// hides it.
        /// </summary>
        bool Visible { [DispId(0)] get; [DispId(0)] [param: In] set; }
    }

    [ComImport, Guid("0002094E-0000-0000-C000-000000000046"), DefaultMember("Range")]
    public partial interface Cell
    {
        /// <summary>
        /// The cell's default member is its text range, so late-bound code that reads a cell
        /// directly gets the Range.
        /// </summary>
        Word.Range Range { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Width and Height are in points, as are other Word sizes.
        /// </summary>
        float Width { [DispId(6)] get; [DispId(6)] [param: In] set; }
        float Height { [DispId(7)] get; [DispId(7)] [param: In] set; }
        WdCellVerticalAlignment VerticalAlignment { [DispId(0x450)] get; [DispId(0x450)] [param: In] set; }
        Shading Shading { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x69)] get; }
    }

    [Guid("0002094A-0000-0000-C000-000000000046"), ComImport]
    public partial interface Cells : IEnumerable
    {
        int Count { [DispId(2)] get; }
        Word.Cell this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }
    }

    [ComImport, Guid("0002095D-0000-0000-C000-000000000046")]
    public partial interface Characters : IEnumerable
    {
        int Count { [DispId(2)] get; }
        /// <summary>
        /// Each item is a one-character Range, and Count gives how many there are.
        /// </summary>
        Word.Range this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }
    }

    [ComImport, Guid("000209C6-0000-0000-C000-000000000046"), DefaultMember("RGB")]
    public partial interface ColorFormat
    {
        /// <summary>
        /// Packs colour as red + green*256 + blue*65536, so pure red is 255 and pure blue is
        /// 0xFF0000.
        /// </summary>
        int RGB { [DispId(0)] get; [DispId(0)] [param: In] set; }
        /// <summary>
        /// Read-only; tells whether the colour is set from RGB or from a theme, so callers know
        /// whether RGB or ObjectThemeColor is meaningful.
        /// </summary>
        Office.MsoColorType Type { [DispId(0x65)] get; }
        WdThemeColorIndex ObjectThemeColor { [DispId(200)] get; [DispId(200)] [param: In] set; }
    }

    [Guid("0002094F-0000-0000-C000-000000000046"), ComImport]
    public partial interface Column
    {
        float Width { [DispId(3)] get; [DispId(3)] [param: In] set; }
    }

    [Guid("0002094B-0000-0000-C000-000000000046"), ComImport]
    public partial interface Columns : IEnumerable
    {
        int Count { [DispId(2)] get; }
        Word.Column this[[In] int Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [DefaultMember("Item"), Guid("0002096C-0000-0000-C000-000000000046"), ComImport]
    public partial interface Documents : IEnumerable
    {
        /// <summary>
        /// Every argument is a ref VARIANT; FileName is required, while the others can be omitted
        /// because they are marked Optional, or passed as System.Reflection.Missing.Value to keep
        /// Word's default.
        /// </summary>
        [DispId(0x13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([In, MarshalAs(UnmanagedType.Struct)] ref object FileName, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object ReadOnly, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object PasswordDocument, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object PasswordTemplate, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object Revert, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object WritePasswordDocument, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object WritePasswordTemplate, [Optional, MarshalAs(UnmanagedType.Struct), In] ref object Format, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Encoding, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Visible, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object OpenAndRepair, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object DocumentDirection, [Optional, MarshalAs(UnmanagedType.Struct), In] ref object NoEncodingDialog, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object XMLTransform);
    }

    [ComImport, Guid("00020956-0000-0000-C000-000000000046")]
    public partial interface DropCap
    {
        /// <summary>
        /// Setting Position switches the drop cap on, off or into the margin, and the other members
        /// shape it only when it is on.
        /// </summary>
        Word.WdDropPosition Position { [DispId(10)] get; [DispId(10)] [param: In] set; }
        string FontName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(11)] get; [DispId(11)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        int LinesToDrop { [DispId(12)] get; [DispId(12)] [param: In] set; }
        /// <summary>
        /// Gap between the drop cap and the paragraph text, in points.
        /// </summary>
        float DistanceFromText { [DispId(13)] get; [DispId(13)] [param: In] set; }
    }

    [ComImport, Guid("396F9073-F9FD-11D3-8EA0-0050049A1A01")]
    public partial interface CanvasShapes : IEnumerable
    {
        int Count { [DispId(2)] get; }
        /// <summary>
        /// Index goes by ref as a VARIANT, so either a number or a shape name can be passed.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Word.Shape Item([In, MarshalAs(UnmanagedType.Struct)] ref object Index);
    }
}
