/*
 * Column names of a testing-rooms table as const strings; code using them compiles the values in,
 * so renaming one requires rebuilding it.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTING_ROOMS
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_CODE = "CODE";

        public const string FIELD_NAME_TESTING_CENTER = "TESTING_CENTER";

        public const string FIELD_NAME_TESTING = "TESTING";
    }
}
