/*
 * Lists the eight column names of the manual mark data entries table as constants and, through
 * GetFields, as DataField descriptors.
 */
using System.Collections.Generic;
 
namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct{ 
using System.Data.SqlClient;
using TALVEVEX.WELSAVIO.CBM.DAL;
using TelleRio.SubSystem.CBT.DAL.Util;

    public class TABLE_WELSAVIO_CBM_MK_MANUAL_MARK_DATA_ENTRIES
    {
        public const string FIELD_NAME_ZKZH="ZKZH";
        public const string FIELD_NAME_KMH="KMH";
        public const string FIELD_NAME_INCODE="INCODE";
        public const string FIELD_NAME_TIH="TIH";
        public const string FIELD_NAME_TAOH="TAOH";
        public const string FIELD_NAME_EMFS="EMFS";
        public const string FIELD_NAME_ZDZT="ZDZT";
        public const string FIELD_NAME_FS="FS";

        /// <summary>
        /// Every field is built with MakeStringField, EMFS and FS included, so callers receive all
        /// eight as string fields in declaration order.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]{DataField.MakeStringField(FIELD_NAME_ZKZH),
DataField.MakeStringField(FIELD_NAME_KMH),
DataField.MakeStringField(FIELD_NAME_INCODE),
DataField.MakeStringField(FIELD_NAME_TIH),
DataField.MakeStringField(FIELD_NAME_TAOH),
DataField.MakeStringField(FIELD_NAME_EMFS),
DataField.MakeStringField(FIELD_NAME_ZDZT),
DataField.MakeStringField(FIELD_NAME_FS),
};
        }
    }
}
