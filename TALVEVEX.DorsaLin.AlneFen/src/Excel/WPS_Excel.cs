/*
 * Declares a COM binding to a spreadsheet application's object model. The enums carry the type
 * library's constant values, and the interfaces use GUIDs and dispatch IDs to tie each member to
 * the server's own. A caller goes from the application's Workbooks to Open, which yields a
 * workbook, then through Worksheets to the Sheets indexer, which returns a late-bound dynamic
 * sheet. Range exposes cell properties as VARIANT-backed objects. Nothing here keeps state; each
 * call goes to the COM server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Each number passes unchanged to the server, so only the values count and declaration order
    /// does not.
    /// </summary>
    public enum XlBordersIndex
    {
        xlInsideHorizontal = 12,
        xlInsideVertical = 11,
        xlDiagonalDown = 5,
        xlDiagonalUp = 6,
        xlEdgeBottom = 9,
        xlEdgeLeft = 7,
        xlEdgeRight = 10,
        xlEdgeTop = 8,
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1,
        /// <summary>
        /// The negative value is the type library's own constant; the number, not the name, is what
        /// crosses to the server.
        /// </summary>
        xlR1C1 = -4150,
    }

    [ComImport, Guid("000208D7-0000-0000-C000-000000000046")]
    public partial interface Sheets : IEnumerable
    {
        /// <summary>
        /// Without an InterfaceType attribute this interface is treated as dual, so early-bound
        /// calls go through vtable slots in declaration order and reordering members changes which
        /// server method is reached.
        /// </summary>
        int Count { [DispId(118)] get; }
        /// <summary>
        /// Dispatch ID -4 is the standard new-enumerator member; the custom marshaler wraps the
        /// returned IEnumVARIANT as an IEnumerator so foreach can walk the sheets, and new hides
        /// the inherited IEnumerable.GetEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Dispatch ID 0 marks the default member. Index is marshaled as a VARIANT, so either a
        /// number or a string can be passed, and the IDispatch result is typed dynamic, so every
        /// member used on it binds at run time.
        /// </summary>
        [IndexerName("_Default")]
        dynamic this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)][return: MarshalAs(UnmanagedType.IDispatch)]get; }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020846-0000-0000-C000-000000000046")]
    public partial interface Range : IEnumerable
    {
        /// <summary>
        /// Range is dispatch-only, so each member is reached through IDispatch by its DispId;
        /// member order does not matter, but each DispId must match the server's. This indexer is
        /// the parameterized Address property. Omitted object arguments go as missing so the server
        /// applies its defaults, and ReferenceStyle defaults to xlA1 (1).
        /// </summary>
        [IndexerName("Address")]
        string this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowAbsolute, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnAbsolute, [In, Optional, DefaultParameterValue(XlReferenceStyle.xlA1)] XlReferenceStyle ReferenceStyle, [In, Optional, MarshalAs(UnmanagedType.Struct)] object External, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RelativeTo]{ [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xec)][return: MarshalAs(UnmanagedType.BStr)]get; }

        Borders Borders { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x1b3)][return: MarshalAs(UnmanagedType.Interface)]get; }
        /// <summary>
        /// These properties are typed object because they carry VARIANTs, so callers must convert
        /// whatever type the server placed in them.
        /// </summary>
        object ColumnWidth { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xf2)][return: MarshalAs(UnmanagedType.Struct)]get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xf2)][param: In, MarshalAs(UnmanagedType.Struct)]set; }
        Font Font { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x92)][return: MarshalAs(UnmanagedType.Interface)]get; }
        object FormulaLocal { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x107)][return: MarshalAs(UnmanagedType.Struct)]get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x107)][param: In, MarshalAs(UnmanagedType.Struct)]set; }
        /// <summary>
        /// HasFormula is get-only and typed object rather than bool, so a caller must not assume a
        /// boolean comes back.
        /// </summary>
        object HasFormula { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x10b)][return: MarshalAs(UnmanagedType.Struct)]get; }
        object HorizontalAlignment { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x88)][return: MarshalAs(UnmanagedType.Struct)]get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x88)][param: In, MarshalAs(UnmanagedType.Struct)]set; }
        Interior Interior { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x81)][return: MarshalAs(UnmanagedType.Interface)]get; }
        object MergeCells { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xd0)][return: MarshalAs(UnmanagedType.Struct)]get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xd0)][param: In, MarshalAs(UnmanagedType.Struct)]set; }
        object NumberFormat { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xc1)][return: MarshalAs(UnmanagedType.Struct)]get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0xc1)][param: In, MarshalAs(UnmanagedType.Struct)]set; }
        object RowHeight { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x110)][return: MarshalAs(UnmanagedType.Struct)]get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x110)][param: In, MarshalAs(UnmanagedType.Struct)]set; }
        object Text { [MethodImpl(MethodImplOptions.PreserveSig), DispId(138)][return: MarshalAs(UnmanagedType.Struct)]get; }
        object Value2 { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x56c)][return: MarshalAs(UnmanagedType.Struct)]get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x56c)][param: In, MarshalAs(UnmanagedType.Struct)]set; }
        object VerticalAlignment { [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x89)][return: MarshalAs(UnmanagedType.Struct)]get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x89)][param: In, MarshalAs(UnmanagedType.Struct)]set; }
    }

    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default")]
    public partial interface Workbooks : IEnumerable
    {
        /// <summary>
        /// LCIDConversion(15) means the unmanaged method takes a locale ID at zero-based position
        /// 15. Filename and the fourteen optional arguments fill positions 0 to 14, so the runtime
        /// appends the current culture's LCID after CorruptLoad.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [LCIDConversion(15), DispId(0x783)]
        Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Origin, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Delimiter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Editable, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Notify, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
    public partial interface _Workbook
    {
        /// <summary>
        /// SaveChanges, Filename and RouteWorkbook fill positions 0 to 2, so LCIDConversion(3) puts
        /// the locale ID after them.
        /// </summary>
        [DispId(0x115)]
        [LCIDConversion(3)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);

        Sheets Worksheets { [DispId(494)][return: MarshalAs(UnmanagedType.Interface)]get; }
    }

    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), DefaultMember("_Default")]
    public partial interface _Application
    {
        Workbooks Workbooks { [DispId(0x23c)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// Quit returns nothing, so a failing HRESULT reaches the caller only as an exception from
        /// the call.
        /// </summary>
        [DispId(0x12e)]
        void Quit();
    }
}
