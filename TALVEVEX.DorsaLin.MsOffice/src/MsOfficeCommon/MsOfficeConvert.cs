/*
 * Converts point measurements from Office into centimetres.
 */
using System;

namespace TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon
{
    public class MsOfficeConvert
    {
        // 每厘米约等于28.35磅
        private const double BTOCM = 28.35;
        
        /// <summary>
        /// 磅转为厘米
        /// </summary>
        /// <param name="src">磅数</param>
        /// <returns>厘米</returns>
        public static double PToCm(float src)
        {
            // Divides by 28.35 and rounds to two places, with halves going away from zero: 72
            // points gives 2.5397… and so 2.54, while 10 points gives 0.35.
            return Math.Round(src/BTOCM, 2, MidpointRounding.AwayFromZero);
        }
    }
}
