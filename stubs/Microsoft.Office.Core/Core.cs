// Stand-in for the the shared Office library (office.dll) interop of Microsoft Office, a host program these machines lack:
// only the types, members and enum names the scoring code calls, so that it compiles. Nothing here
// talks to Office; the code reaches these members only after an Office application was started.
namespace Microsoft.Office.Core
{
    public interface KINGSOFT
    {
    }

    public enum MsoAutoShapeType
    {
        msoShapeNotPrimitive = 0,
    }

    public enum MsoBevelType
    {
        msoBevelNone = 0,
    }

    public enum MsoThemeColorSchemeIndex
    {
        msoThemeFollowedHyperlink = 0,
        msoThemeHyperlink = 1,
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
