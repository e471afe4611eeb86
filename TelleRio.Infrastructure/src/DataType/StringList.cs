/*
 * Formats string lists as quoted value text for expression IN lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 字符串列表
    /// </summary>
    [Serializable]
    public class StringList : List<string>
    {
        /// <summary>
        /// 格式化为表达式（SQL 或 DataTable.Select）IN 列表的参数文本：每项加单引号（其中单引号双写），以逗号分隔，如 'a','b'。
        /// </summary>
        public static string FormatToExpressionParamText(IEnumerable<string> collection)
        {
            // For ["a", "O'Neil", null] this gives 'a','O''Neil',''; a null item becomes an empty
            // quoted string, and an empty collection gives an empty string.
            return string.Join(",", collection.Select(s => "'" + (s ?? string.Empty).Replace("'", "''") + "'").ToArray());
        }
    }
}
