/*
 * Declares two Office COM interfaces for interop: a color format whose RGB value is its default
 * member, and a fill format whose foreground color is a ColorFormat. Both extend _IMsoDispObj and
 * bind their members by DispId.
 */
namespace Microsoft.Office.Core
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [ComImport, Guid("000C0312-0000-0000-C000-000000000046"), DefaultMember("RGB")]
    public partial interface ColorFormat : _IMsoDispObj
    {
        /// <summary>
        /// DispId 0 makes RGB the default property, matching the DefaultMember("RGB") attribute.
        /// </summary>
        int RGB { [DispId(0)] get; [DispId(0)] [param: In] set; }
    }

    [ComImport, Guid("000C0314-0000-0000-C000-000000000046")]
    public partial interface FillFormat : _IMsoDispObj
    {
        /// <summary>
        /// The getter returns a COM interface pointer wrapped as ColorFormat, and the setter takes
        /// one.
        /// </summary>
        ColorFormat ForeColor { [DispId(101)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(101)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
