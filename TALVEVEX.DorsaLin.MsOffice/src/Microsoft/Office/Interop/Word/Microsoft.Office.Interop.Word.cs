/*
 * Declares Word enum types whose members carry explicit numeric values, and four COM interfaces
 * (Window, WrapFormat, _Application and _Document) that identify themselves to COM by the GUIDs in
 * their attributes. Through _Document a caller reaches a document's collections, page setup,
 * active window and protection state, and can act on the document with Close, Range,
 * ComputeStatistics, Unprotect and Activate. _Application exposes the Documents and Templates
 * collections and Quit. Optional arguments travel as ref object parameters marshaled as VARIANTs,
 * so enum or bool values passed to them are boxed into object first. The Xl-prefixed enums sit in
 * this same namespace beside the Wd ones.
 */
namespace Microsoft.Office.Interop.Word {

/// <summary>
/// These were embedded interop types (TypeIdentifier); they are compiled into the Word stand-in in
/// stubs/ as ordinary types, because a compiler ignores embedded types of a referenced assembly.
/// </summary>
public enum WdProtectionType {
    /// <summary>
    /// No protection is -1, not 0, so a default(WdProtectionType) or a zero result reads as
    /// wdAllowOnlyRevisions. Test against wdNoProtection rather than against zero.
    /// </summary>
    wdNoProtection = -1,
    wdAllowOnlyRevisions = 0,
    wdAllowOnlyComments = 1,
    wdAllowOnlyFormFields = 2,
    wdAllowOnlyReading = 3,
}

public enum WdRelativeHorizontalPosition {
    wdRelativeHorizontalPositionMargin = 0,
    wdRelativeHorizontalPositionPage = 1,
    wdRelativeHorizontalPositionColumn = 2,
    wdRelativeHorizontalPositionCharacter = 3,
    wdRelativeHorizontalPositionLeftMarginArea = 4,
    wdRelativeHorizontalPositionRightMarginArea = 5,
    wdRelativeHorizontalPositionInnerMarginArea = 6,
    wdRelativeHorizontalPositionOuterMarginArea = 7,
}

public enum WdRowAlignment {
    wdAlignRowLeft = 0,
    wdAlignRowCenter = 1,
    wdAlignRowRight = 2,
}

public enum WdRowHeightRule {
    wdRowHeightAuto = 0,
    wdRowHeightAtLeast = 1,
    wdRowHeightExactly = 2,
}

/// <summary>
/// Only wdDoNotSaveChanges is 0, while saving is -1 and prompting is -2. Converting true to int
/// gives 1, which matches no member. Close and Quit take this option through a ref object
/// parameter, so the value must be boxed into an object variable.
/// </summary>
public enum WdSaveOptions {
    wdDoNotSaveChanges = 0,
    wdSaveChanges = -1,
    wdPromptToSaveChanges = -2,
}

/// <summary>
/// These are the values the first parameter of ComputeStatistics accepts; that parameter is passed
/// by value, not as a ref object.
/// </summary>
public enum WdStatistic {
    wdStatisticWords = 0,
    wdStatisticLines = 1,
    wdStatisticPages = 2,
    wdStatisticCharacters = 3,
    wdStatisticParagraphs = 4,
    wdStatisticCharactersWithSpaces = 5,
    wdStatisticFarEastCharacters = 6,
}

public enum WdTabLeader {
    wdTabLeaderSpaces = 0,
    wdTabLeaderDots = 1,
    wdTabLeaderDashes = 2,
    wdTabLeaderLines = 3,
    wdTabLeaderHeavy = 4,
    wdTabLeaderMiddleDot = 5,
}

/// <summary>
/// Declaration order does not follow the values: wdTextOrientationVerticalFarEast is 1 even though
/// it is declared fourth. Any code that relies on numeric order must use the numbers, not the
/// listing.
/// </summary>
public enum WdTextOrientation {
    wdTextOrientationHorizontal = 0,
    wdTextOrientationUpward = 2,
    wdTextOrientationDownward = 3,
    wdTextOrientationVerticalFarEast = 1,
    wdTextOrientationHorizontalRotatedFarEast = 4,
    wdTextOrientationVertical = 5,
}

/// <summary>
/// Positive values hold the percentage in tenths, matching the names: wdTexture12Pt5Percent is 125
/// and wdTextureSolid is 1000. Only the range 0 to 1000 can be read as a percentage.
/// </summary>
public enum WdTextureIndex {
    wdTextureNone = 0,
    wdTexture2Pt5Percent = 25,
    wdTexture5Percent = 50,
    wdTexture7Pt5Percent = 75,
    wdTexture10Percent = 100,
    wdTexture12Pt5Percent = 125,
    wdTexture15Percent = 150,
    wdTexture17Pt5Percent = 175,
    wdTexture20Percent = 200,
    wdTexture22Pt5Percent = 225,
    wdTexture25Percent = 250,
    wdTexture27Pt5Percent = 275,
    wdTexture30Percent = 300,
    wdTexture32Pt5Percent = 325,
    wdTexture35Percent = 350,
    wdTexture37Pt5Percent = 375,
    wdTexture40Percent = 400,
    wdTexture42Pt5Percent = 425,
    wdTexture45Percent = 450,
    wdTexture47Pt5Percent = 475,
    wdTexture50Percent = 500,
    wdTexture52Pt5Percent = 525,
    wdTexture55Percent = 550,
    wdTexture57Pt5Percent = 575,
    wdTexture60Percent = 600,
    wdTexture62Pt5Percent = 625,
    wdTexture65Percent = 650,
    wdTexture67Pt5Percent = 675,
    wdTexture70Percent = 700,
    wdTexture72Pt5Percent = 725,
    wdTexture75Percent = 750,
    wdTexture77Pt5Percent = 775,
    wdTexture80Percent = 800,
    wdTexture82Pt5Percent = 825,
    wdTexture85Percent = 850,
    wdTexture87Pt5Percent = 875,
    wdTexture90Percent = 900,
    wdTexture92Pt5Percent = 925,
    wdTexture95Percent = 950,
    wdTexture97Pt5Percent = 975,
    wdTextureSolid = 1000,
    /// <summary>
    /// Values from -1 to -12 are named patterns rather than percentages, so arithmetic or range
    /// checks meant for the shading levels must exclude them.
    /// </summary>
    wdTextureDarkHorizontal = -1,
    wdTextureDarkVertical = -2,
    wdTextureDarkDiagonalDown = -3,
    wdTextureDarkDiagonalUp = -4,
    wdTextureDarkCross = -5,
    wdTextureDarkDiagonalCross = -6,
    wdTextureHorizontal = -7,
    wdTextureVertical = -8,
    wdTextureDiagonalDown = -9,
    wdTextureDiagonalUp = -10,
    wdTextureCross = -11,
    wdTextureDiagonalCross = -12,
}

/// <summary>
/// wdNotThemeColor is -1, so 0 is wdThemeColorMainDark1, and a default value is a real theme color
/// rather than the no-theme case.
/// </summary>
public enum WdThemeColorIndex {
    wdNotThemeColor = -1,
    wdThemeColorMainDark1 = 0,
    wdThemeColorMainLight1 = 1,
    wdThemeColorMainDark2 = 2,
    wdThemeColorMainLight2 = 3,
    wdThemeColorAccent1 = 4,
    wdThemeColorAccent2 = 5,
    wdThemeColorAccent3 = 6,
    wdThemeColorAccent4 = 7,
    wdThemeColorAccent5 = 8,
    wdThemeColorAccent6 = 9,
    wdThemeColorHyperlink = 10,
    wdThemeColorHyperlinkFollowed = 11,
    wdThemeColorBackground1 = 12,
    wdThemeColorText1 = 13,
    wdThemeColorBackground2 = 14,
    wdThemeColorText2 = 15,
}

public enum WdTofFormat {
    wdTOFTemplate = 0,
    wdTOFClassic = 1,
    wdTOFDistinctive = 2,
    wdTOFCentered = 3,
    wdTOFFormal = 4,
    wdTOFSimple = 5,
}

public enum WdVerticalAlignment {
    wdAlignVerticalTop = 0,
    wdAlignVerticalCenter = 1,
    wdAlignVerticalJustify = 2,
    wdAlignVerticalBottom = 3,
}

public enum WdWrapType {
    wdWrapSquare = 0,
    wdWrapTight = 1,
    wdWrapThrough = 2,
    wdWrapNone = 3,
    wdWrapTopBottom = 4,
    wdWrapBehind = 5,
    /// <summary>
    /// wdWrapFront shares the value 3 with wdWrapNone, and no member has the value 6. A switch
    /// therefore cannot use both as case labels, a value read back compares equal to both names,
    /// and ToString on 3 may return either of them.
    /// </summary>
    wdWrapFront = 3,
    wdWrapInline = 7,
}

[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("00020962-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Caption")]
public partial interface Window {
    /// <summary>
    /// Casting a COM object to this interface makes the runtime query it for the GUID above.
    /// Selection is read through dispatch ID 4 and comes back as an interface pointer wrapped for
    /// .NET. DefaultMember names Caption as the default member for late-bound and reflection
    /// callers.
    /// </summary>
    Selection Selection {
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
}

[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("000209C3-0000-0000-C000-000000000046")]
public partial interface WrapFormat {
    /// <summary>
    /// The getter and setter share dispatch ID 100, as a COM property get and put do. A value read
    /// back may be 3, which is both wdWrapNone and wdWrapFront.
    /// </summary>
    WdWrapType Type {
        [System.Runtime.InteropServices.DispId(100)]
        get;
        [System.Runtime.InteropServices.DispId(100)]
        [param: System.Runtime.InteropServices.In()]
        set;
    }
}

/// <summary>
/// No member is 0, so default(XlAxisGroup) is not a defined group.
/// </summary>
public enum XlAxisGroup {
    xlPrimary = 1,
    xlSecondary = 2,
}

/// <summary>
/// xlValue is 2 and xlSeriesAxis is 3 even though they are listed in the other order.
/// </summary>
public enum XlAxisType {
    xlCategory = 1,
    xlSeriesAxis = 3,
    xlValue = 2,
}

/// <summary>
/// No member is 0, so default(XlMarkerStyle) or an unset int is not a defined style. Check a value
/// cast from an int with Enum.IsDefined before relying on it.
/// </summary>
public enum XlMarkerStyle {
    xlMarkerStyleAutomatic = -4105,
    xlMarkerStyleCircle = 8,
    xlMarkerStyleDash = -4115,
    xlMarkerStyleDiamond = 2,
    xlMarkerStyleDot = -4118,
    xlMarkerStyleNone = -4142,
    xlMarkerStylePicture = -4147,
    xlMarkerStylePlus = 9,
    xlMarkerStyleSquare = 1,
    xlMarkerStyleStar = 5,
    xlMarkerStyleTriangle = 3,
    xlMarkerStyleX = -4168,
}

[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("00020970-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Name")]
public partial interface _Application {
    /// <summary>
    /// Documents and Templates have getters but no setters, and both return interface pointers
    /// through dispatch IDs 6 and 67.
    /// </summary>
    Documents Documents {
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    Templates Templates {
        [System.Runtime.InteropServices.DispId(67)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// All three arguments are optional and passed as ref object VARIANTs. Because this is a
    /// ComImport interface, C# callers may drop the ref keyword and leave arguments out; omitted
    /// arguments are passed as Type.Missing, the marker for an absent optional value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1105)]
    void Quit([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object SaveChanges, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object OriginalFormat, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object RouteDocument);
}

[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("0002096B-0000-0000-C000-000000000046"), System.Reflection.DefaultMember("Name")]
public partial interface _Document {
    /// <summary>
    /// Member order matters here. A ComImport interface with no InterfaceType attribute is treated
    /// as dual, so early-bound calls use vtable slots in the order the members are declared, while
    /// the DispId values serve IDispatch callers. Moving or removing a member changes the slot of
    /// every member after it.
    /// </summary>
    Application Application {
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Typed as object and marshaled as IDispatch, so its members can only be reached by late
    /// binding, such as dynamic or Type.InvokeMember.
    /// </summary>
    object CustomDocumentProperties {
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        get;
    }

    string Path {
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    Tables Tables {
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    Footnotes Footnotes {
        [System.Runtime.InteropServices.DispId(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    Endnotes Endnotes {
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    Sections Sections {
        [System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    Paragraphs Paragraphs {
        [System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    Fields Fields {
        [System.Runtime.InteropServices.DispId(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    Styles Styles {
        [System.Runtime.InteropServices.DispId(22)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    TablesOfFigures TablesOfFigures {
        [System.Runtime.InteropServices.DispId(25)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    TablesOfContents TablesOfContents {
        [System.Runtime.InteropServices.DispId(31)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// The getter and setter both use dispatch ID 1101, and the setter passes the new object as an
    /// interface pointer.
    /// </summary>
    PageSetup PageSetup {
        [System.Runtime.InteropServices.DispId(1101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
        [System.Runtime.InteropServices.DispId(1101)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }

    Indexes Indexes {
        [System.Runtime.InteropServices.DispId(39)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Returns the Window interface declared above, so a document's current Selection is reached
    /// through ActiveWindow.Selection.
    /// </summary>
    Window ActiveWindow {
        [System.Runtime.InteropServices.DispId(42)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Read-only, and returned straight as the enum with no MarshalAs. Compare the result against
    /// wdNoProtection, not against 0.
    /// </summary>
    WdProtectionType ProtectionType {
        [System.Runtime.InteropServices.DispId(60)]
        get;
    }

    Shapes Shapes {
        [System.Runtime.InteropServices.DispId(62)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    InlineShapes InlineShapes {
        [System.Runtime.InteropServices.DispId(68)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Settable like PageSetup, with get and put sharing dispatch ID 69.
    /// </summary>
    Shape Background {
        [System.Runtime.InteropServices.DispId(69)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
        [System.Runtime.InteropServices.DispId(69)]
        [param: System.Runtime.InteropServices.In()]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Shares dispatch ID 1105 with _Application.Quit, which is allowed because dispatch IDs only
    /// need to be unique within one interface. It takes the same three optional ref object
    /// arguments, so the same rules for leaving them out apply.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1105)]
    void Close([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object SaveChanges, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object OriginalFormat, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object RouteDocument);

    /// <summary>
    /// Start and End are both optional ref object parameters. Int positions must be boxed into
    /// object variables unless the ref is dropped, as COM calls allow; if an argument is omitted,
    /// Type.Missing is passed in its place.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2000)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Range Range([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Start, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object End);

    [System.Runtime.InteropServices.DispId(113)]
    void Activate();

    /// <summary>
    /// The statistic is passed as a plain WdStatistic and the result comes back as an int. Only the
    /// footnote and endnote flag is optional, and a bool must be boxed for it, for example object
    /// include = true.
    /// </summary>
    [System.Runtime.InteropServices.DispId(118)]
    int ComputeStatistics([System.Runtime.InteropServices.In] WdStatistic Statistic, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object IncludeFootnotesAndEndnotes);

    /// <summary>
    /// The password is optional; if it is omitted, Type.Missing is passed as a VARIANT in its
    /// place.
    /// </summary>
    [System.Runtime.InteropServices.DispId(121)]
    void Unprotect([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Password);
}
}
