// Stand-in for Microsoft Office's PowerPoint interop assembly (Office is a host program these machines lack):
// only the types, members and enum names the scoring code calls, so that it compiles. Nothing here
// talks to Office; the code reaches these members only after an Office application was started.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Application : _Application
    {
    }

    public partial interface BulletFormat
    {
        /// <summary>
        /// Members here are mostly typed dynamic with both get and set, where PowerPoint's interop
        /// gives fixed types and makes many of them, such as Slide.Shapes, read-only.
        /// </summary>
        dynamic Visible { get; set; }
    }

    public interface Chart
    {
        dynamic ChartType { get; set; }
        dynamic SeriesCollection(params object[] args);
    }

    public interface Collection
    {
    }

    public interface Comment
    {
        dynamic Text { get; set; }
    }

    public interface CustomLayout
    {
        dynamic Background { get; set; }
        dynamic Name { get; set; }
        dynamic Shapes { get; set; }
    }

    public partial interface Design
    {
        dynamic SlideMaster { get; set; }
    }

    public partial interface Effect
    {
        dynamic EffectInformation { get; set; }
        dynamic EffectParameters { get; set; }
        dynamic Timing { get; set; }
    }

    public interface HeadersFooters
    {
        dynamic DateAndTime { get; set; }
        dynamic DisplayOnTitleSlide { get; set; }
        dynamic Footer { get; set; }
        dynamic SlideNumber { get; set; }
    }

    public partial interface Hyperlink
    {
        dynamic Address { get; set; }
        dynamic Parent { get; set; }
    }

    public interface NamedSlideShow
    {
        dynamic Name { get; set; }
        dynamic SlideIDs { get; set; }
    }

    public interface NamedSlideShows : System.Collections.IEnumerable
    {
        dynamic Count { get; set; }
    }

    public partial interface PageSetup
    {
        dynamic FirstSlideNumber { get; set; }
        dynamic SlideHeight { get; set; }
        dynamic SlideWidth { get; set; }
    }

    public partial interface PlaceholderFormat
    {
        dynamic Type { get; set; }
    }

    public enum PpMediaType
    {
        ppMediaTypeSound = 2,
        ppMediaTypeMixed = -2,
        ppMediaTypeOther = 1,
        ppMediaTypeMovie = 3,
    }

    public enum PpMouseActivation
    {
        ppMouseClick = 1,
        ppMouseOver = 2,
    }

    /// <summary>
    /// Empty in this stub, so its values can only come from casts; PowerPoint's enum names many
    /// numbered bullet styles.
    /// </summary>
    public enum PpNumberedBulletStyle
    {
    }

    public enum PpParagraphAlignment
    {
        ppAlignmentMixed = -2,
        ppAlignLeft = 1,
        ppAlignCenter = 2,
        ppAlignRight = 3,
        ppAlignJustify = 4,
        ppAlignDistribute = 5,
    }

    /// <summary>
    /// Holds a handful of PowerPoint's placeholder types; the real enum lists many more, and the
    /// numbers here match it.
    /// </summary>
    public enum PpPlaceholderType
    {
        ppPlaceholderMixed = -2,
        ppPlaceholderTitle = 1,
        ppPlaceholderBody = 2,
        ppPlaceholderCenterTitle = 3,
        ppPlaceholderSubtitle = 4,
    }

    /// <summary>
    /// Likewise a subset of PowerPoint's layouts, with matching numbers.
    /// </summary>
    public enum PpSlideLayout
    {
        ppLayoutTitle = 1,
        ppLayoutCustom = 32,
        ppLayoutMixed = -2,
        ppLayoutText = 2,
        ppLayoutTitleOnly = 11,
        ppLayoutBlank = 12,
    }

    public enum PpSlideShowAdvanceMode
    {
        ppSlideShowUseSlideTimings = 2,
        ppSlideShowManualAdvance = 1,
        ppSlideShowRehearseNewTimings = 3,
    }

    public enum PpSoundEffectType
    {
        ppSoundNone = 0,
    }

    public interface Presentation : _Presentation
    {
    }

    public partial interface Rows
    {
        dynamic this[object index, object index2 = null] { get; }
    }

    public interface Series
    {
        dynamic XValues { get; set; }
    }

    public partial interface Shape
    {
        dynamic ActionSettings { get; set; }
        dynamic AnimationSettings { get; set; }
        dynamic AutoShapeType { get; set; }
        dynamic Fill { get; set; }
        dynamic GroupItems { get; set; }
        dynamic HasSmartArt { get; set; }
        dynamic Name { get; set; }
        dynamic PictureFormat { get; set; }
        dynamic Reflection { get; set; }
        dynamic Rotation { get; set; }
        dynamic TextFrame2 { get; set; }
        dynamic ThreeD { get; set; }
        dynamic Width { get; set; }
    }

    public interface Slide
    {
        dynamic Background { get; set; }
        dynamic BackgroundStyle { get; set; }
        dynamic Comments { get; set; }
        CustomLayout CustomLayout { get; set; }
        Design Design { get; set; }
        HeadersFooters HeadersFooters { get; set; }
        dynamic Hyperlinks { get; set; }
        dynamic Layout { get; set; }
        dynamic NotesPage { get; set; }
        dynamic Shapes { get; set; }
        dynamic SlideShowTransition { get; set; }
        dynamic ThemeColorScheme { get; set; }
        dynamic TimeLine { get; set; }
    }

    public interface SoundEffect
    {
        dynamic Name { get; set; }
        dynamic Type { get; set; }
    }

    public partial interface Table
    {
        dynamic Background { get; set; }
        dynamic FirstRow { get; set; }
        dynamic HorizBanding { get; set; }
        dynamic VertBanding { get; set; }
    }

    public partial interface TextEffectFormat
    {
        dynamic PresetShape { get; set; }
        dynamic PresetTextEffect { get; set; }
    }

    public partial interface TextFrame
    {
        dynamic Orientation { get; set; }
    }

    public partial interface TextRange
    {
        dynamic ActionSettings { get; set; }
    }

    public partial interface _Presentation
    {
        dynamic Designs { get; set; }
        dynamic Path { get; set; }
        dynamic SectionProperties { get; set; }
        dynamic SlideMaster { get; set; }
        dynamic SlideShowSettings { get; set; }
        dynamic TemplateName { get; set; }
    }

}
