namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    /// <summary>
    /// 考试场结构
    /// </summary>
    public class TABLE_WELSAVIO_CBT_TESTING_OPENS
    {
        #region "字段名定义"
        /// <summary>
        /// 编号
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        /// <summary>
        /// 名称
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";
        /// <summary>
        /// 批次
        /// </summary>
        public const string FIELD_NAME_BATCH = "BATCH";
        /// <summary>
        /// 开始时间
        /// </summary>
        public const string FIELD_NAME_BEGIN_TIME = "BEGIN_TIME";
        /// <summary>
        /// 结束时间
        /// </summary>
        public const string FIELD_NAME_END_TIME = "END_TIME";
        /// <summary>
        /// 考场
        /// </summary>
        public const string FIELD_NAME_TEST_ROOM = "TEST_ROOM";
        /// <summary>
        /// 使用状态
        /// </summary>
        public const string FIELD_NAME_USING_STATE = "USING_STATE";
        /// <summary>
        /// Column that holds the SID of the owning exam session.
        /// </summary>
        public const string FIELD_NAME_TESTING = "TESTING";
        /// <summary>
        /// 使用状态为有效的数量
        /// </summary>
        public const string FIELD_NAME_USING_STATE_ENABLED_COUNT = "USING_STATE_ENABLED_COUNT";
        #endregion
    }
}
