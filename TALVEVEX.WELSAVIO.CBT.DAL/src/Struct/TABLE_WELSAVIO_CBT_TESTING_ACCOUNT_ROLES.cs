/*
 * Holds the testing account roles table name and its four column names as compile-time constants;
 * the column names match those the entity's ReadFromDataReader reads.
 */
using TelleRio.Biz.DataField;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTING_ACCOUNT_ROLES
    {
        public TABLE_WELSAVIO_CBT_TESTING_ACCOUNT_ROLES()
        {
        }

        public const string TABLE_NAME = "WELSAVIO_CBT_TESTING_ACCOUNT_ROLES";

        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_PASSWORD_DEFAULT = "PASSWORD_DEFAULT";
        public const string FIELD_NAME_CODE = "CODE";
    }
}
