namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    public enum AccessSqlQryEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 查询QryCount
        /// </summary>
        QryCount = 1,
        RecordEqual = 2,
        RecordEqualOfQueryReplace = 3,
        /// <summary>
        /// 用DAO的方式获取记录数
        /// </summary>
        RecordEqualOfDao = 4,
        /// <summary>
        /// ImageSize is 5 here but 20 in AccessTableSchemaEnum, so casting between the two enums
        /// does not keep names.
        /// </summary>
        ImageSize = 5,
    }
}
