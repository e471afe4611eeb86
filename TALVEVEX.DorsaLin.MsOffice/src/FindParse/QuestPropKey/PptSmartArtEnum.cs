/*
 * Declares named int constants numbered implicitly from NotSupport = 0 to SmartArtSoundEffect =
 * 19, plus one member given an explicit value.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// PPT文档的 SmartArt 测试关键字 枚举
    /// </summary>
    public enum PptSmartArtEnum
    {
        NotSupport,
        HasSmartArt,
        SmartArtLayout,
        SmartArtNodeText,
        SmartArtSubNodeText,
        SmartArtNode,
        SmartArtAnimationEffect,
        SmartArtAnimateStart,
        SmartArtQuickStyle,
        SmartArtEffectOptions_VanishingPoint,
        SmartArtEffectOptions_Sequence,
        SmartArtEffectType,
        SmartArtNodeTextFontName,
        HasSmartArtNodeText,
        SmartArtColorName,
        SmartArtNodeHyperlink,
        SmartArthlinkClick,
        SmartArthlinkClickUri,
        SmartArtNodeAnimateDuration,
        SmartArtSoundEffect,
        /// <summary>
        /// Set to 10, this shares its value with SmartArtEffectOptions_Sequence. The two compare
        /// equal, a switch cannot have case labels for both, and ToString on 10 may give either
        /// name.
        /// </summary>
        SmartArtEffectOptions_Sequence_Xml = 10
    }
}
