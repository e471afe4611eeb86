/*
 * Defines one enum of keys numbered implicitly from 0 to 13, with NotSupport as 0 and as the
 * default.
 */
using TALVEVEX.DorsaLin.AlneFen.FindParse;
using TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey;

namespace TALVEVEX.DorsaLin.AlneFen.FindParse.AlneFenQuestPropKey
{
    public enum KsWpsPageSetupEnum
    {
        NotSupport,                             //0
        HeaderTextPoints,                       //1
        HeaderTextFontName,                     //2
        HeaderTextAlignment,                    //3
        PageHeight,                             //4
        PageWidth,                              //5
        Page_TopMargin,                         //6
        Page_BottomMargin,                      //7
        Page_LeftMargin,                        //8
        Page_RightMargin,                       //9
        BackgroundForeColor,                    //10
        Page_BorderOutsideLineStyle,            //11
        Page_BorderOutsideLineWidth,            //12
        /// <summary>
        /// As the last member, any key added after this one takes 14 and leaves all existing values
        /// unchanged.
        /// </summary>
        Page_BorderOutsideColor,                //13
    }
}
