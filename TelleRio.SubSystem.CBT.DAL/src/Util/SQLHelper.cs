using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    public class SQLHelper
    {
        /// <summary>
        /// 格式化参数为字符串格式;
        /// </summary>
        /// <param name="collection">参数集合</param>
        /// <returns>转换后的字符串，格式为('value1','value2',...'paramN')</returns>
        public static string FormatParamsToString(IEnumerable<string> collection)
        {
            return StringList.FormatToExpressionParamText (collection);
        }

        
        /// <summary>
        /// 格式化参数名字;
        /// </summary>
        /// <param name="fieldName">域名</param>
        /// <returns>转换后的字符,格式为('@fieldName')</returns>
        public static string FormatParamName(string fieldName)
        {
            return string.Format("@{0}", fieldName);
        }


        /// <summary>
        /// 格式化参数名字为字符串格式;
        /// </summary>
        /// <param name="fieldNames">参数集合</param>
        /// <returns>转换后的字符串，格式为('@fieldName1','@fieldName2',...'@fieldNameN')</returns>
        public static string FormatParamNamesToString(IEnumerable<string> fieldNames)
        {
            string splitToken = ",";
            StringBuilder result = new StringBuilder();
            foreach (string fieldName in fieldNames)
            {
                if (result.Length > 0)
                {
                    //处理第一个以后的fieldName
                    result.Append(splitToken);
                }
                result.Append(FormatParamName(fieldName));
            }
            return result.ToString();
        }

        /// <summary>
        /// 格式化插入命令的值列表，格式为(@fieldName1,@fieldName2,...,@fieldNameN)。
        /// </summary>
        public static string FormatFieldsInsert(params string[] fieldNames)
        {
            return FormatParamNamesToString(fieldNames);
        }

        /// <summary>
        /// 格式化导入命令;
        /// </summary>
        /// <param name="tableName">导入表名</param>
        /// <param name="fieldNames">表格字段名集合</param>
        /// <returns>转换后的字符串，格式为("insert into tableName values(@fieldName1,@fieldName2...,@fieldName)")</returns>
        public static string FormatImportCommandText(string tableName, IEnumerable<string> fieldNames)
        {
            return string.Format("insert into {0} values({1})", tableName, FormatParamNamesToString(fieldNames));
        }

        public static string FormatImportCommandTextWithFieldName(string tableName, IEnumerable<string> fieldNames)
        {
            // fieldNames is enumerated twice, so it must yield the same sequence both times.
            return string.Format("insert into {0}({2}) values({1})", tableName, FormatParamNamesToString(fieldNames), string.Join(",", fieldNames));
        }

        /// <summary>
        /// 格式化查询条件输入时对于空值处理；
        /// 处理的情况如下：
        /// 1.当传递的字段fieldValue==null时，则为查询Where为abc is null；
        /// 2.当传递的字段fieldValue！=null时，则为查询Where为abc ='dd'；
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        public static string FormatFieldPairWithNull(string fieldName, string fieldValue)
        {
            // A null value needs is null, because = null matches no row.
            if (fieldValue == null)
            {
                return string.Format("{0} is null", fieldName);
            }
            else
            {
                return string.Format("{0}='{1}'", fieldName, fieldValue.Replace("'", "''"));
            }
        }

        /// <summary>
        /// Opens the database with a null password, so it applies to a file that is currently
        /// unencrypted. ChangePassword re-encrypts the file with the new key. The connection is
        /// disposed even if Open or ChangePassword throws.
        /// </summary>
        public static void ChangeDBPassword(string dbFilePath, string password)
        {
            using (SQLiteConnection conn = new SQLiteConnection (NSQLiteDatabase.FormatConnectionString(dbFilePath, null)))
            {
                conn.Open();
                conn.ChangePassword(password);
                conn.Close();
            }
        }
        private SQLHelper() { }

    }
}
