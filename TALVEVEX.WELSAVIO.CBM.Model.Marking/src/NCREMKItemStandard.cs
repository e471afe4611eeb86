/*
 * Describes one marking standard attached to an item, carrying its standard SID, its name and an
 * optional SN. It also builds composite SIDs for such records by joining fixed tags with parts
 * formatted by NCREMKObjSIDFormatter.
 */
using System;
using System.Text;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKItemStandard
    {
        /// <summary>
        /// Null marks a missing SN, and IsSNEmpty compares against it, so only a null SN counts as
        /// empty.
        /// </summary>
        public static readonly string SN_EMPTY = null;

        private string _sid;

        private string _markStandardSID;

        private string _markStandardName;

        private string _sn;

        public static bool IsSNEmpty(string sn)
        {
            return String.Equals(SN_EMPTY, sn);
        }

        /// <summary>
        /// The result is "QBMS_", then "TRPP" with the formatted paper SID, then "QBIT" with the
        /// formatted item SID, then "QBMS" with the formatted standard SID; the tags fix the
        /// argument order, so swapped SIDs produce a different key.
        /// </summary>
        public static string MakeSID(string trPaperSID, string itemSID, string markStandardSID)
        {
            var sb = new StringBuilder();
            sb.Append("QBMS_");
            sb.AppendFormat("TRPP{0}", NCREMKObjSIDFormatter.FormatObjSID(trPaperSID));
            sb.AppendFormat("QBIT{0}", NCREMKObjSIDFormatter.FormatObjSID(itemSID));
            sb.AppendFormat("QBMS{0}", NCREMKObjSIDFormatter.FormatObjSID(markStandardSID));
            return sb.ToString();
        }

        /// <summary>
        /// Same layout as the three-part overload, with the part from FormatDivValWithMD5 inserted
        /// untagged after "QBMS_" and before "TRPP".
        /// </summary>
        public static string MakeSID(string divVal, string trPaperSID, string itemSID, string markStandardSID)
        {
            var sb = new StringBuilder();
            sb.Append("QBMS_");
            sb.AppendFormat("{0}", NCREMKObjSIDFormatter.FormatDivValWithMD5(divVal));
            sb.AppendFormat("TRPP{0}", NCREMKObjSIDFormatter.FormatObjSID(trPaperSID));
            sb.AppendFormat("QBIT{0}", NCREMKObjSIDFormatter.FormatObjSID(itemSID));
            sb.AppendFormat("QBMS{0}", NCREMKObjSIDFormatter.FormatObjSID(markStandardSID));
            return sb.ToString();
        }

        public NCREMKItemStandard()
        {
        }

        public NCREMKItemStandard(string sid, string markStandardSID, string markStandardName, string sn)
        {
            SID = sid;
            MarkStandardSID = markStandardSID;
            MarkStandardName = markStandardName;
            SN = sn;
        }

        public string SID
        {
            get { return _sid; }
            set { _sid = value; }
        }

        public string MarkStandardSID
        {
            get { return _markStandardSID; }
            set { _markStandardSID = value; }
        }

        public string MarkStandardName
        {
            get { return _markStandardName; }
            set { _markStandardName = value; }
        }

        public string SN
        {
            get { return _sn; }
            set { _sn = value; }
        }

        /// <summary>
        /// True for any non-null SN.
        /// </summary>
        public bool ExsitsSN()
        {
            return ! IsSNEmpty(SN);
        }
    }
}
