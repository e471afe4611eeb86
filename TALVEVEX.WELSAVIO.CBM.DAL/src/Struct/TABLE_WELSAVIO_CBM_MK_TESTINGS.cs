/*
 * Declares the five column names of the testings table and returns them as string DataField
 * descriptors through GetFields.
 */
using System.Collections.Generic;
 
namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct{ 
using System.Data.SqlClient;
using TALVEVEX.WELSAVIO.CBM.DAL;
using TelleRio.SubSystem.CBT.DAL.Util;

    public partial class TABLE_WELSAVIO_CBM_MK_TESTINGS
    {
        public const string FIELD_NAME_SID="SID";
        public const string FIELD_NAME_MK_EXAM="MK_EXAM";
        public const string FIELD_NAME_NAME="NAME";
        public const string FIELD_NAME_CODE="CODE";
        public const string FIELD_NAME_TR_TESTING_SID="TR_TESTING_SID";

        /// <summary>
        /// Follows the order of the constants, starting with SID, and returns a new array on each
        /// call.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]{DataField.MakeStringField(FIELD_NAME_SID),
DataField.MakeStringField(FIELD_NAME_MK_EXAM),
DataField.MakeStringField(FIELD_NAME_NAME),
DataField.MakeStringField(FIELD_NAME_CODE),
DataField.MakeStringField(FIELD_NAME_TR_TESTING_SID),
};
        }
    }
}
