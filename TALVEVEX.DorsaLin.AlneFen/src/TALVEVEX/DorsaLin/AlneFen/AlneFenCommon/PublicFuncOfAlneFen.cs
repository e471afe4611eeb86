/*
 * Converts a point size held as a string into the matching Chinese named font size, such as "10.5"
 * becoming 五号, so a size read from a document can be shown or compared as a named size.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.AlneFen.AlneFenCommon
{
    public static class PublicFuncOfAlneFen
    {

        /// <summary>
        /// Rewrites the argument in place through ref. The match is on exact text, so "10.5"
        /// converts but "10.50" or "12.0" does not. Any unmatched value, null included, is left
        /// unchanged because the switch has no default case.
        /// </summary>
        public static void Wps_FontNumb(ref string fontSize)
        {
            switch (fontSize)
            {
                case "42":
                    fontSize = "初号";
                    break;
                case "36":
                    fontSize = "小初";
                    break;
                case "26":
                    fontSize = "一号";
                    break;
                case "24":
                    fontSize = "小一";
                    break;
                case "22":
                    fontSize = "二号";
                    break;
                case "18":
                    fontSize = "小二";
                    break;
                case "16":
                    fontSize = "三号";
                    break;
                case "15":
                    fontSize = "小三";
                    break;
                case "14":
                    fontSize = "四号";
                    break;
                case "12":
                    fontSize = "小四";
                    break;
                case "10.5":
                    fontSize = "五号";
                    break;
                case "9":
                    fontSize = "小五";
                    break;
                case "7.5":
                    fontSize = "六号";
                    break;
                case "5.5":
                    fontSize = "七号";
                    break;
                case "5":
                    fontSize = "八号";
                    break;
                case "9999999":
                    fontSize = "混合型";
                    break;
            }                                
        }
    }
}
