using System;

namespace TALVEVEX.DorsaLin.AlneFen.AlneFenCommon
{
    public class AlneFenConvert
    {
        /// <summary>
        /// Points per centimetre, close to 72 / 2.54.
        /// </summary>
        const double BTOCM = 28.35;
        /// <summary>
        /// DOU to CM
        /// </summary>
        /// <returns></returns>
        public static double PToCm(float src)
        {
            // Worked example: 595.3 points / 28.35 gives 21.0 cm. Midpoint values round away from
            // zero to 2 decimals.
            return Math.Round(src / BTOCM, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        ///  DOU to MM
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static double PToMm(float src)
        {
            // Worked example: 595.3 points × 10 / 28.35 gives 209.98 mm.
            return Math.Round((src * 10) / BTOCM, 2, MidpointRounding.AwayFromZero);
        }
    }
}
