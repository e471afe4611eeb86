/*
 * Holds the exam table's six column names as constants, so queries and readers share one spelling
 * instead of repeating literals.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    public class TABLE_WELSAVIO_CBT_EXAMS
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_CODE = "CODE";
        public const string FIELD_NAME_ICON_DATA_NAME = "ICON_DATA_NAME";
        public const string FIELD_NAME_AUTHOR = "AUTHOR";
    }
}
