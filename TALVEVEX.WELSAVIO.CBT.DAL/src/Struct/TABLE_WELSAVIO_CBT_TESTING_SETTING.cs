/*
 * Names the settings table and its two columns, matching WELSAVIO_CBT_TESTING_SETTING.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_TESTING_SETTING
    {
        public const string TABLE_NAME = "WELSAVIO_CBT_TESTING_SETTING";

        public const string FIELD_NAME_PARAM_NAME = "PARAM_NAME";
        public const string FIELD_NAME_PARAM_VALUE = "PARAM_VALUE";
    }
}
