namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    /// <summary>
    /// Values are explicit, 0 to 8, so a new check should take 9. NotSupport at zero is also what
    /// an unassigned value reads as.
    /// </summary>
    public enum AccessQueryEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 查询字段的序号
        /// </summary>
        FieldNumber = 1,
        /// <summary>
        /// 查询窗体的来源表
        /// </summary>
        SourceTable = 2,
        /// <summary>
        /// 查询窗体某字段的来源字段
        /// </summary>
        SourceField = 3,
        /// <summary>
        /// 执行某查询获取sql
        /// </summary>
        SQLString = 4,
        /// <summary>
        /// 执行查询是否出错
        /// </summary>
        ExecuteQuery = 5,
        /// <summary>
        /// 查询字段在表中的Format属性
        /// </summary>
        FieldFormat = 6,
        /// <summary>
        /// 查询字段在表中的DecimalPlaces属性
        /// </summary>
        DecimalPlaces = 7,
        /// <summary>
        /// 查询字段的Expression属性
        /// </summary>
        Expression = 8,
    }
}
