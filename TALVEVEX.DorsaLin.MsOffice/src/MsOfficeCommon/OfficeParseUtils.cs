/*
 * Turns an optional numeric attribute into an int: null or empty gives 0, and other non-numeric
 * text makes Convert.ToInt32 throw.
 */
using System;

namespace TALVEVEX.DorsaLin.MsOffice.MsOfficeCommon
{
    public class OfficeParseUtils
    {
        public static int SetFindParam(string strSrc)
        {
            if (string.IsNullOrEmpty(strSrc)) return 0;
            return Convert.ToInt32(strSrc);
        }
    }
}
