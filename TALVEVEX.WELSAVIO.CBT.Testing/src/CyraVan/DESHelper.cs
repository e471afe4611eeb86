/*
 * Holds two static fields set once by the static constructor: uppercase hex digit characters and
 * an empty byte array.
 */
namespace TALVEVEX.WELSAVIO.CBT.Testing.CyraVan
{
    public class DESHelper
    {
        public static char[] hexDigits;
        public static byte[] IV;

        static DESHelper()
        {
            hexDigits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            IV = new byte[0];
        }
    }
}
