/*
 * Holds the column names of the marking units table as constants and returns them as DataField
 * descriptors through GetFields, the same kind of list that import routines take to choose which
 * reader columns to copy.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    public partial class TABLE_WELSAVIO_CBM_MK_UNITS
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_MK_PAPER = "MK_PAPER";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_SEQ = "SEQ";

        public const string FIELD_NAME_MARK_MODE = "MARK_MODE";
        public const string FIELD_NAME_SN = "SN";
        public const string FIELD_NAME_INTF_CODE = "INTF_CODE";
        public const string FIELD_NAME_INTF_PARAMS = "INTF_PARAMS";
        public const string FIELD_NAME_ZGT_PARAMS = "ZGT_PARAMS";
        



        /// <summary>
        /// Every column, SEQ included, is described as a string field, in the same order as the
        /// constants above. Each call builds a new array.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]{
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_MK_PAPER),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeStringField(FIELD_NAME_SEQ),

                DataField.MakeStringField(FIELD_NAME_MARK_MODE),
                DataField.MakeStringField(FIELD_NAME_SN),
                DataField.MakeStringField(FIELD_NAME_INTF_CODE),
                DataField.MakeStringField(FIELD_NAME_INTF_PARAMS),
                DataField.MakeStringField(FIELD_NAME_ZGT_PARAMS),

            };
        }
    }
}
