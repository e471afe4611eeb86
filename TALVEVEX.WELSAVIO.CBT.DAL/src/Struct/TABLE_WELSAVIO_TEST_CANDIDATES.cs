namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    /// <summary>
    /// 数据库表NCRE_TEST_CANDIDATES的标准结构。
    /// </summary>
    public class TABLE_WELSAVIO_TEST_CANDIDATES
    {
        /// <summary>
        /// Column-name constants for WELSAVIO_TEST_CANDIDATES; each value has to match the database
        /// column exactly.
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        public const string FIELD_NAME_ZKZH = "ZKZH";

        public const string FIELD_NAME_BMH = "BMH";

        public const string FIELD_NAME_SFZH = "SFZH";

        public const string FIELD_NAME_XM = "XM";

        public const string FIELD_NAME_PHOTO_DATA_NAME = "PHOTO_DATA_NAME";

        public TABLE_WELSAVIO_TEST_CANDIDATES()
        { }
    }
}
