/*
 * Holds string constants that name the computer-test run-resource table and its columns, and the
 * columns of the computer-test assessment table. Each value is the exact database name as a
 * string.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    /// <summary>
    /// 描述机试资源表结构的结构！
    /// </summary>
    public class TABLE_WELSAVIO_CBT_TESTING_RUN_RESOURCES
    {
        /// <summary>
        /// These are const, so their values are copied into any code compiled against them, and
        /// changing one means rebuilding that code too.
        /// </summary>
        public const string TABLE_NAME = "WELSAVIO_CBT_TESTING_RUN_RESOURCES";
        public const string FIELD_NAME_SID = "SID"; //标识
        public const string FIELD_NAME_TESTING = "TESTING"; //机试
        public const string FIELD_NAME_NAME = "NAME"; //名称
        public const string FIELD_NAME_TYPE = "TYPE"; //类型
        public const string FIELD_NAME_CONTENT = "CONTENT"; //内容
    }

    /// <summary>
    /// 描述机试考次表结构的结构！
    /// </summary>
    public class TABLE_WELSAVIO_CBT_TESTING_ASSESSMENTS
    {
        /// <summary>
        /// The values are the literal column names, so a change here must match the database column
        /// to keep SQL built from them working.
        /// </summary>
        public const string FIELD_NAME_SID = "SID"; //标识
        public const string FIELD_NAME_NAME = "NAME"; //名称
        public const string FIELD_NAME_CODE = "CODE"; //代码
        public const string FIELD_NAME_GRADE = "GRADE"; //成绩
        public const string FIELD_NAME_TIMING_DURATION = "TIMING_DURATION"; //计时时长
        public const string FIELD_NAME_BEGIN_TIME = "BEGIN_TIME"; //开考时间
        public const string FIELD_NAME_END_TIME = "END_TIME"; //交卷时间
        public const string FIELD_NAME_TESTING = "TESTING"; //机试
    }
}
