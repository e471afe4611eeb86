/*
 * Declares int-backed named constants numbered implicitly from NotSupport = 0 up to
 * MasterPicRecolor = 20, with no explicit values.
 */
namespace TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey
{
    public enum PptShapePicExistEnum
    {
        /// <summary>
        /// As value 0, NotSupport is what default(PptShapePicExistEnum) and any unassigned field of
        /// this type hold.
        /// </summary>
        NotSupport,
        PicSize,
        IsLockAspectRatio,
        PicWidth,
        PicHeight,
        PicTop,
        PicAnimationEffect,
        PicStyle,
        PicIsExist,
        PicName,
        PicAnimateStart,
        PicZOrderPosition,
        PicAngleOfRotation,
        PicEffects_Reflection,
        PicEffects_Bevel_BevelTopType,
        PicEffects_Bevel_BevelBottomType,
        PicAlignment_Top,
        MaxEqualDistancePicCount,
        IsExistTwoPicHaveThaSameDidFromLeftRigth,
        MasterPicStyle,
        MasterPicRecolor
    }
}
