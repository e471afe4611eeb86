namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Struct
{
    /// <summary>
    /// 考试表结构
    /// </summary>
    public class TABLE_WELSAVIO_EMS_EXAM
    {

        #region 考试信息字段名（考试表字段名）

        /// <summary>
        /// 考试的SID
        /// </summary>
        public const string FIELD_NAME_SID = "sid";
        /// <summary>
        /// 考试编码
        /// </summary>
        public const string FIELD_NAME_CODE = "code";
        /// <summary>
        /// 考试名称
        /// </summary>
        public const string FIELD_NAME_NAME = "name";
        /// <summary>
        /// 英文考试名称
        /// </summary>
        public const string FIELD_NAME_NAME_EN = "nameEN";

        #endregion
    }
}
