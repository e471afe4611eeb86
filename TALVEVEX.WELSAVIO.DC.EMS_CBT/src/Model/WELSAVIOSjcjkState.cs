/*
 * Defines the integer state codes used for SJCJK records and turns a code into a fixed display
 * label. Negative codes and positive codes form separate groups. FormatStateValue throws
 * ArgumentException with no message for any value outside the six constants, such as 0.
 */
using System;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.Model
{
    public class WELSAVIOSjcjkState
    {
        public const int STATE_VALUE_WUBI = -3;
        public const int STATE_VALUE_WEIJI = -2;
        public const int STATE_VALUE_QUEKAO = -1;
        public const int STATE_VALUE_ZHENGCHANG = 1;
        public const int STATE_VALUE_LINGFEN = 2;
        public const int STATE_VALUE_CUOWU = 3;

        public static String FormatStateValue(int stateValue)
        {
            switch (stateValue)
            {
                case STATE_VALUE_WUBI:
                    return "舞弊";
                case STATE_VALUE_WEIJI:
                    return "违纪";
                case STATE_VALUE_QUEKAO:
                    return "缺考";
                case STATE_VALUE_ZHENGCHANG:
                    return "正常";
                case STATE_VALUE_LINGFEN:
                    return "0分";
                case STATE_VALUE_CUOWU:
                    return "错误";

                default:
                    throw new ArgumentException();
            }
        }

    }
}
