/*
 * Keeps the column names of a WELSAVIO BMK record as constants and lists them as DataField objects
 * through GetFields. The last two entries, ZWH and TESTING, are the names that TempDataReader
 * answers itself. Anything reading those two fields from that wrapper therefore gets the filled-in
 * values rather than table data.
 */
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_BMK
    {
        public const string FIELD_NAME_ZKZH = "ZKZH";
        public const string FIELD_NAME_BMH = "BMH";
        public const string FIELD_NAME_XM = "XM";
        public const string FIELD_NAME_XB = "XB";
        public const string FIELD_NAME_CSRQ = "CSRQ";
        public const string FIELD_NAME_MZ = "MZ";
        public const string FIELD_NAME_SFZH = "SFZH";
        public const string FIELD_NAME_ZY = "ZY";
        public const string FIELD_NAME_WHCD = "WHCD";
        public const string FIELD_NAME_YZKZH = "YZKZH";
        public const string FIELD_NAME_BLCJZL = "BLCJZL";
        public const string FIELD_NAME_KSPXZL = "KSPXZL";
        public const string FIELD_NAME_LXDZ = "LXDZ";
        public const string FIELD_NAME_LXDH = "LXDH";
        public const string FIELD_NAME_DGCL = "DGCL";
        public const string FIELD_NAME_DGCP = "DGCP";
        public const string FIELD_NAME_HAVEXP = "HAVEXP";
        public const string FIELD_NAME_SJKCH = "SJKCH";
        public const string FIELD_NAME_SJPC = "SJPC";
        public const string FIELD_NAME_ZDYXX = "ZDYXX";
        /// <summary>
        /// EntLibOleDbDbfNCREODIBmkDAO.ExportBmkRecordsByTesting does not read ZWH and TESTING from
        /// the source table. Its reader returns 0 and the session value for them.
        /// </summary>
        public const string FIELD_NAME_ZWH = "ZWH";
        public const string FIELD_NAME_TESTING = "TESTING";

        /// <summary>
        /// Builds a new array on every call, so a caller that changes it cannot affect later calls.
        /// Fields are listed in the order shown, ZKZH first and TESTING last.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            DataField[] fields = new DataField[] 
            {
                new DataField(FIELD_NAME_ZKZH),
                new DataField(FIELD_NAME_BMH),
                new DataField(FIELD_NAME_XM),
                new DataField(FIELD_NAME_XB),
                new DataField(FIELD_NAME_CSRQ),
                new DataField(FIELD_NAME_MZ),
                new DataField(FIELD_NAME_SFZH),
                new DataField(FIELD_NAME_ZY),
                new DataField(FIELD_NAME_WHCD),
                new DataField(FIELD_NAME_YZKZH),
                new DataField(FIELD_NAME_BLCJZL),
                new DataField(FIELD_NAME_KSPXZL),
                new DataField(FIELD_NAME_LXDZ),
                new DataField(FIELD_NAME_LXDH),
                new DataField(FIELD_NAME_DGCL),
                new DataField(FIELD_NAME_DGCP),
                new DataField(FIELD_NAME_HAVEXP),
                new DataField(FIELD_NAME_SJKCH),
                new DataField(FIELD_NAME_SJPC),
                new DataField(FIELD_NAME_ZDYXX),
                new DataField(FIELD_NAME_ZWH),
                new DataField(FIELD_NAME_TESTING)
            };
            return fields;
        }
    }
}
