namespace TALVEVEX.DorsaLin.Access.FindParse.DBPropKey
{
    /// <summary>
    /// Members up to DBOptions_EnableLayoutView are implicit: PrimaryKey is 1 and each one after
    /// adds one, reaching 18. QryCount is pinned at 19 to continue that run. A member inserted
    /// above it would also get 19, duplicating QryCount with no compiler error.
    /// </summary>
    public enum AccessTableSchemaEnum
    {
        /// <summary>
        /// 不支持
        /// </summary>
        NotSupport = 0,
        /// <summary>
        /// 主键
        /// </summary>
        PrimaryKey,
        /// <summary>
        /// 是否存在某列
        /// </summary>
        IsExistColumnName,
        /// <summary>
        /// 取某 列的 ValidationRule 属性
        /// </summary>
        ValidationRule,
        /// <summary>
        /// 取 数据类型
        /// </summary>
        FieldType,
        /// <summary>
        /// 显示类型为：列表及组合框的RowSource属性
        /// </summary>
        RowSource,
        /// <summary>
        /// 输入掩码
        /// </summary>
        InputMask,
        /// <summary>
        /// 表设计属性描述
        /// </summary>
        TableDescription,
        /// <summary>
        /// 字段默认值
        /// </summary>
        FieldDefaultValue,
        /// <summary>
        /// 字段位置
        /// </summary>
        FieldPosition,
        /// <summary>
        /// 链接其他数据表
        /// </summary>
        LinkTable,
        /// <summary>
        /// 字段是否存在于设计当中，它可能是从Excel文件中链接而来。
        /// </summary>
        ConnectXls,
        /// <summary>
        /// 隐藏列 
        /// </summary>
        ColumnHidden,
        /// <summary>
        /// 列标题，表设计器中的字段标题
        /// </summary>
        FieldCaption,
        /// <summary>
        /// 数据表视图： 背景色
        /// </summary>
        DatasheetBackColor,
        /// <summary>
        /// 数据表视图：前景色
        /// </summary>
        DatasheetForeColor,
        /// <summary>
        /// 数据表视图：字体大小
        /// </summary>
        DatasheetFontHeight,
        /// <summary>
        /// 字段验证文本
        /// </summary>
        ValidationText,
        /// <summary>
        /// 是否存在布局，允许编辑的属性值
        /// </summary>
        DBOptions_EnableLayoutView,

        QryCount = 19,
        ImageSize = 20,
        FieldSize = 21,
        Required = 22,
        //数据表视图网格线颜色
        DatasheetGridlinesColor,
        /// <summary>
        /// Numbering is implicit again after Required (22). DatasheetGridlinesColor is 23, this
        /// member is 24, and the count runs to ResultType at 42, so new members go last.
        /// </summary>
        TableValidationRule,
        BeforeField,
        FieldFormat,
        FieldDecimalPlaces,
        FieldExpression,
        FieldColumnWidth,
        FieldFrozenColumns,
        RowSourceType,
        ColumnOrder,
        FieldNumber,
        DBOptions_DocumentWindow,
        RowHeight,
        TableValidationText,
        DatasheetFontName,
        DatasheetCellsEffect,
        FieldDescription,
        PrimaryKeyOne,
        IsUniqueKey,
        ResultType ,
    }
}
