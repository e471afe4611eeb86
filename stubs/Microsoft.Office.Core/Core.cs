// Stand-in for office.dll, the library Microsoft Office's interop assemblies share (Office is a host program these machines lack):
// only the types, members and enum names the scoring code calls, so that it compiles. Nothing here
// talks to Office; the code reaches these members only after an Office application was started.
namespace Microsoft.Office.Core
{
    public enum MsoAutoShapeType
    {
        msoShapeNotPrimitive = 138,
        msoShapeMixed = -2,
        msoShapeRectangle = 1,
        msoShapeOval = 9,
    }

    public enum MsoBevelType
    {
        msoBevelNone = 1,
    }

    public enum MsoThemeColorSchemeIndex
    {
        msoThemeFollowedHyperlink = 12,
        msoThemeHyperlink = 11,
    }

    public interface SmartArt
    {
        dynamic Nodes { get; set; }
    }

    public interface SmartArtNode
    {
        dynamic Nodes { get; set; }
        dynamic TextFrame2 { get; set; }
    }

    public interface ThemeColorScheme
    {
        dynamic Colors(params object[] args);
    }

    public interface _IMsoDispObj
    {
    }

}
