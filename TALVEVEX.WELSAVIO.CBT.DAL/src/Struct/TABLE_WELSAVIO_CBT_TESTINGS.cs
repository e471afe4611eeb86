/*
 * Holds the testing table's five column names as constants, so code refers to them without
 * repeating string literals.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTINGS
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_EXAM = "EXAM";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_CODE = "CODE";
    }
}
