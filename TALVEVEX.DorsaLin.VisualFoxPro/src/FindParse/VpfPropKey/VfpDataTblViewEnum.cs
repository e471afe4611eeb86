namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey
{
    /// <summary>
    /// Member values follow declaration order, so inserting in the middle renumbers every later
    /// check kind.
    /// </summary>
    public enum VfpDataTblViewEnum
    {
        NotSupport = 0,// 不支持
        ChkDataTable,// 基础表(仅数据表)
        ChkExistView,// 必须存在视图
        ChkDeleteTable,// 检查有无删除的该视图源表的操作
        /// <summary>
        /// The four index members each check one attribute of the same table or view index.
        /// </summary>
        ChkTableIndex_Name,// 检查{表索引(视图)}.索引名
        ChkTableIndex_KEY,// 检查{表索引(视图)}.KEY
        ChkTableIndex_Descending,// 检查{表索引(视图)}.降序
        ChkTableIndex_Format,// 检查{表索引(视图)}.格式索引[默认为TAG]
        ChkDBGETPROP,// 检查通过DBGETPROP函数的视图属性
        ChkStruCopy,// 检查{结构拷贝}
        ChkTableStru, // 检查{表结构}
        /// <summary>
        /// This member counts relations rather than passing or failing a single check.
        /// </summary>
        ChkCreateRelation, // 统计:创建中,视图之间的关系条数
        GetViewSQL, // 获取视图SQL

        GetViewFields,  // 获取视图字段集

    }
}
