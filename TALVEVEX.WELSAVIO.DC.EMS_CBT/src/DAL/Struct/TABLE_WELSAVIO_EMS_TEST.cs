namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Struct
{
    /// <summary>
    /// 考试表的字段名常量。
    /// </summary>
    public class TABLE_WELSAVIO_EMS_TEST
    {
        #region 字段名静态常量（共5个）


        /// <summary>
        /// 字段名常量 <c>id</c>
        /// </summary>
        public const string FIELD_NAME_ID = "id";


        /// <summary>
        /// 字段名常量 <c>exam_sid</c>
        /// </summary>
        public const string FIELD_NAME_EXAM_SID = "exam_sid";


        /// <summary>
        /// 字段名常量 <c>testName</c>
        /// </summary>
        public const string FIELD_NAME_TEST_NAME = "testName";


        /// <summary>
        /// 字段名常量 <c>testDate</c>
        /// </summary>
        public const string FIELD_NAME_TEST_DATE = "testDate";


        /// <summary>
        /// 字段名常量 <c>active</c>
        /// </summary>
        public const string FIELD_NAME_ACTIVE = "active";

        #endregion
    }
}
