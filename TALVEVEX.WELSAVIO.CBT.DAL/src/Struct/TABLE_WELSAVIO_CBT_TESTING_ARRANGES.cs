/*
 * Names the six columns of the testing-arrange table; the names match the keys read by
 * WELSAVIO_CBT_TESTING_ARRANGE.ReadFromDataReader.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTING_ARRANGES
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_TESTING_CANDIDATE = "TESTING_CANDIDATE";
        public const string FIELD_NAME_TESTING_ASSESSMENT = "TESTING_ASSESSMENT";
        public const string FIELD_NAME_TESTING_OPEN = "TESTING_OPEN";
        public const string FIELD_NAME_TESTING_SEAT = "TESTING_SEAT";
        public const string FIELD_NAME_TESTING = "TESTING";
    }
}
