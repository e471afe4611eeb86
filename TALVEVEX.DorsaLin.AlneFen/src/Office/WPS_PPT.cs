/*
 * Declares shared Office enums with explicit type-library values, together with a set of
 * PowerPoint COM interfaces bound by GUID and dispatch ID. Enum values are exchanged with the
 * server as plain integers, so each one must match the server's numbering exactly. From a Cell a
 * caller reaches its Shape or its Borders. Borders._Index returns a late-bound dynamic border,
 * ColorFormat carries a packed RGB integer and Columns reports a count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// These Office enums keep the shared Office type library values. Mixed (-2) is what comes back when a selection holds differing values.
    /// </summary>
    public enum MsoColorType
    {
        msoColorTypeMixed = -2,
        msoColorTypeRGB = 1,
        msoColorTypeScheme = 2,
        msoColorTypeCMYK = 3,
        msoColorTypeCMS = 4,
        msoColorTypeInk = 5,
    }

    public enum MsoFillType
    {
        msoFillMixed = -2,
        msoFillSolid = 1,
        msoFillPatterned = 2,
        msoFillGradient = 3,
        msoFillTextured = 4,
        msoFillBackground = 5,
        msoFillPicture = 6,
    }

    public enum MsoTriState
    {
        /// <summary>
        /// msoTrue is -1 and msoCTrue is 1, so they are distinct values and an equality test
        /// against one does not match the other.
        /// </summary>
        msoTrue = -1,
        msoFalse = 0,
        msoCTrue = 1,
        msoTriStateToggle = -3,
        msoTriStateMixed = -2,
    }

    public enum MsoReflectionType
    {
        msoReflectionTypeMixed = -2,
        msoReflectionTypeNone = 0,
        msoReflectionType1 = 1,
        msoReflectionType2 = 2,
        msoReflectionType3 = 3,
        msoReflectionType4 = 4,
        msoReflectionType5 = 5,
        msoReflectionType6 = 6,
        msoReflectionType7 = 7,
        msoReflectionType8 = 8,
        msoReflectionType9 = 9,
    }

    public enum MsoShapeType
    {
        /// <summary>
        /// Values run 1 to 26 without gaps after the mixed value; they are fixed by the type
        /// library, not by position.
        /// </summary>
        msoShapeTypeMixed = -2,
        msoAutoShape = 1,
        msoCallout = 2,
        msoChart = 3,
        msoComment = 4,
        msoFreeform = 5,
        msoGroup = 6,
        msoEmbeddedOLEObject = 7,
        msoFormControl = 8,
        msoLine = 9,
        msoLinkedOLEObject = 10,
        msoLinkedPicture = 11,
        msoOLEControlObject = 12,
        msoPicture = 13,
        msoPlaceholder = 14,
        msoTextEffect = 15,
        msoMedia = 16,
        msoTextBox = 17,
        msoScriptAnchor = 18,
        msoTable = 19,
        msoCanvas = 20,
        msoDiagram = 21,
        msoInk = 22,
        msoInkComment = 23,
        msoSmartArt = 24,
        msoSlicer = 25,
        msoWebVideo = 26,
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport, Guid("914934CA-5A91-11CF-8700-00AA0060263B"), DefaultMember("Item")]
    public partial interface Borders : Collection, IEnumerable
    {
        /// <summary>
        /// _Index takes an int and returns the border as dynamic, so members used on it bind at run
        /// time; lacking an InterfaceType attribute, this interface is treated as dual.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(10)]
        dynamic _Index([In] int Index);
    }

    [ComImport, DefaultMember("Visible"), Guid("91493497-5A91-11CF-8700-00AA0060263B")]
    public partial interface BulletFormat
    {
        PpBulletType Type { [DispId(0x7d8)]get; [DispId(0x7d8)][param: In]set; }
        PpNumberedBulletStyle Style { [DispId(0x7d9)]get; [param: In]
            [DispId(0x7d9)]
            set; }
    }

    [ComImport, Guid("914934C9-5A91-11CF-8700-00AA0060263B")]
    public partial interface Cell
    {
        Shape Shape { [DispId(0x7d3)][return: MarshalAs(UnmanagedType.Interface)]get; }
        Borders Borders { [DispId(0x7d4)][return: MarshalAs(UnmanagedType.Interface)]get; }
    }
    [ComImport, Guid("91493452-5A91-11CF-8700-00AA0060263B"), DefaultMember("RGB")]
    public partial interface ColorFormat
    {
        /// <summary>
        /// RGB is the default member at DispId 0 and packs red in the low byte: value = R + 256*G +
        /// 65536*B, so pure red is 255 and pure blue is 16711680.
        /// </summary>
        int RGB { [DispId(0)]get; [DispId(0)][param: In()]set; }
    }

    [ComImport, DefaultMember("Item"), Guid("914934C4-5A91-11CF-8700-00AA0060263B")]
    public partial interface Columns : Collection, IEnumerable
    {
        int Count { [DispId(11)]get; }
    }
}
