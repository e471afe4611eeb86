/*
 * Names the four columns of the testing-center table as string constants.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTING_CENTERS
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_CODE = "CODE";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_TESTING = "TESTING";
    }
}
