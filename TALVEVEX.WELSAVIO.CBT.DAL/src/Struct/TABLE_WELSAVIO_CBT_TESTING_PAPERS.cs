/*
 * Names the columns of the WELSAVIO_CBT_TESTING_PAPERS table as string constants, so code can
 * refer to a column without repeating a literal.
 */
namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    #region 录入点数据信息 WELSAVIO_CBT_TESTING_PAPERS

    /// <summary>
    /// 录入点数据信息
    /// </summary>
    public class TABLE_WELSAVIO_CBT_TESTING_PAPERS
    {
        /// <summary>
        /// 记录编号
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 考试编号
        /// </summary>
        public const string FIELD_NAME_TESTING = "TESTING";

        /// <summary>
        /// 试卷名称
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";

        /// <summary>
        /// 试卷代码
        /// </summary>
        public const string FIELD_NAME_CODE = "CODE";

        /// <summary>
        /// The string value, not the constant's identifier, is what must match the column.
        /// EFFECTIVE_BEGIN_TIME and EFFECTIVE_END_TIME come as a pair.
        /// </summary>
        public const string FIELD_NAME_EFFECTIVE_BEGIN_TIME = "EFFECTIVE_BEGIN_TIME";

        public const string FIELD_NAME_EFFECTIVE_END_TIME = "EFFECTIVE_END_TIME";

        public const string FIELD_NAME_DATA_NAME = "DATA_NAME";

        /// <summary>
        /// This is a column separate from DATA_CONTENT below; the two constants differ only by the
        /// _USING_STATE suffix.
        /// </summary>
        public const string FIELD_NAME_DATA_CONTENT_USING_STATE = "DATA_CONTENT_USING_STATE";

        /// <summary>
        /// xml文档
        /// </summary>
        public const string FIELD_NAME_DATA_CONTENT = "DATA_CONTENT";
    }

    #endregion
}
