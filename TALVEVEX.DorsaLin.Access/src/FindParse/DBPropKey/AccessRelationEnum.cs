namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    /// <summary>
    /// Zero, the default, is NotSupport; TableRelations and RelAttributes are 1 and 2.
    /// </summary>
    public enum AccessRelationEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 关系窗体是否存在某一表间关系
        /// </summary>
        TableRelations = 1,
        /// <summary>
        /// 关系窗体中某一关系是否实施参照完整性
        /// </summary>
        RelAttributes = 2,
    }
}
