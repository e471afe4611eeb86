/*
 * Defines one enum of keys numbered implicitly 0 to 4, NotSupport first.
 */
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;
namespace TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey
{
    public enum KsWpsPictureEnu
    {
        NotSupport, //0
        PictureName,//1
        WrapFormat,//2
        ReflectionType,      //3
       
        PictureCount,    //4
    }
}
