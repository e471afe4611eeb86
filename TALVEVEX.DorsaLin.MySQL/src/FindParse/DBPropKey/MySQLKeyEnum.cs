/*
 * Numeric codes for MarkCondition values in MySQL scoring: one enum for blank-filling conditions
 * and one for record queries by SQL string or by SQL file.
 */
namespace TALVEVEX.DorsaLin.MySQL.FindParse.DBPropKey
{
    /// <summary>
    /// 空白填充相关枚举数据 用来描述MarkCondition=GetBlankByRowCol  是否匹配正则MarkCondition=IsFileTextMatchRegex
    /// GetBlankByRowAndRegex MarkCondition=GetBlankByRowAndRegex     
    /// </summary>
    public enum MySQLBlankFillingEnum
    {
        /// <summary>
        /// Both enums give NotSupport the value 0, so an uninitialized field of either type reads
        /// as unsupported.
        /// </summary>
        NotSupport = 0,              // 不支持 IDictonary中健值为0则认为不支持
        GetBlankByRowCol = 1,        // Key行号^列名, 可根据 行号、列名获取对应 Excel表格数据 MarkCondition=GetBlankByRowCol
        GetBlankByRowAndRegex = 2,   // 根据空白表格的行列并结合一个正则表达式来判断题目对应的Excel文件 MarkCondition=GetBlankByRowAndRegex
        IsFileTextMatchRegex = 3,    // 根据空白表格的行列并结合一个正则表达式来判断题目对应的Excel文件 MarkCondition=IsFileTextMatchRegex
    }

    /// <summary>
    /// 单条件查询相关枚举数据 
    /// </summary>
    public enum MySQLQueryRecordEnum
    {
        NotSupport = 0,              // 不支持 IDictonary中健值为0则认为不支持
        QueryRecordBySqlStr = 1,     // MarkCondition=QueryRecordBySqlStr  sql字符串的查询 超过240人随机抽取100份试题
        QueryRecordBySqlFile = 2,    // MarkCondition=QueryRecordBySqlFile 指定的sql文件的提取 超过240人随机抽取100份试题
    }
}
