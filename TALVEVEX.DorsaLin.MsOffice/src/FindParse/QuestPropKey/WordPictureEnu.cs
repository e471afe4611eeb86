/*
 * Declares named int constants with implicit values NotSupport = 0 through IsPictureExist = 5.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    /// <summary>
    /// Word文档的 图片相关测试数据 枚举
    /// </summary>
    public enum WordPictureEnu
    {
        NotSupport,
        PictureName,
        PictureCount,
        IsPictureArtEffect,
        PictureStyleFlag,
        IsPictureExist
    }
}
