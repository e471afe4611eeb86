/*
 * Holds the six column names of the testing publish log table as constants, shared by code that
 * reads or writes those entries.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRIES
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_TESTING = "TESTING";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_HASHCODE = "HASHCODE";
        public const string FIELD_NAME_REPORT = "REPORT";
    }
}
