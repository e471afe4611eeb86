/*
 * Shortens ids to fixed-width pieces for building marking-unit ids.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions.Security;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public static class NCREMKObjSIDFormatter
    {
        public static string FormatObjSID(string objSID)
        {
            int length = 4;
            // Examples: "ABCDEF" becomes "ABCD" and "12" becomes "%%12". A null id throws at the
            // Length check.
            return (objSID.Length < length) ? objSID.PadLeft(length, '%') : objSID.Substring(0, length);
        }

        public static string FormatDivValWithMD5(string divVal)
        {
            var divValMD5 = MD5.EncryptMD5FromString(divVal);
            // This keeps the first four and the last four characters of the digest text, and pads
            // with '%' only when the digest is shorter than eight.
            return (divValMD5.Length < 8) ? divValMD5.PadLeft(8, '%') : divValMD5.Substring(0, 4) + divValMD5.Substring(divValMD5.Length - 4, 4);
        }
    }
}
