/*
 * Reads one design property of one column in the Access database file at AccessDBFile through
 * Access automation and returns it as a string. GetFieldPropInfo opens the file in the shared
 * Access instance and scans the tables, then the fields, comparing names without regard to case.
 * It answers from the first matching field in the way the requested enum value selects. The
 * finally block closes Access on every exit path. If nothing matches, an empty string is returned.
 */
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Interop.Access.Dao;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.Log;
using System;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    /// 解析access数据字段
    /// </summary>
    public partial class AccessParserUtils
    {
        /// <summary>
        /// 传入参数，返回数据库列的指定属性值
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="accEnum"></param>
        /// <returns></returns>
        public string GetFieldPropInfo(string tableName, string columnName, AccessTableSchemaEnum accEnum)
        {
            // The instance comes from AccessAppMng, and CloseAccess receives it by ref in the
            // finally block.
            Application accessApplication = AccessAppMng.GetAccessAppIns();
            Database database=null;
            try
            {
                // Opening the file non-exclusively makes CurrentDb below refer to this file.
                accessApplication.OpenCurrentDatabase(this.AccessDBFile, false, "");
                database = accessApplication.CurrentDb();
                foreach (TableDef tableDef in database.TableDefs)//遍历access数据库中的table集
                {
                    if (tableDef.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        // k is the 1-based position of the current field and is incremented before
                        // the name test. The third field in the table therefore has k = 3.
                        int k = 0;
                        foreach (Field fields in tableDef.Fields)
                        {
                            k++;
                            if (fields.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                            {

                                #region
                                if (accEnum == AccessTableSchemaEnum.ValidationRule)
                                {
                                    return fields.ValidationRule;
                                }
                                else if (accEnum == AccessTableSchemaEnum.FieldPosition)
                                {
                                    // The position is 1-based, so the first field in the table
                                    // yields "1".
                                    return k.ToString();
                                }
                                else if (accEnum == AccessTableSchemaEnum.ValidationText)
                                {
                                    return fields.ValidationText;
                                }
                                else if (accEnum == AccessTableSchemaEnum.RowSource)
                                {
                                    return Convert.ToString(fields.Properties[FieldProp_RowSource].Value);
                                }
                                else if (accEnum == AccessTableSchemaEnum.RowSourceType)
                                {
                                    // Any double quotes in the stored RowSourceType value are
                                    // stripped before it is returned.
                                    return Convert.ToString(fields.Properties["RowSourceType"].Value).Replace("\"", "");
                                }
                                else if (accEnum == AccessTableSchemaEnum.BeforeField)
                                {
                                    // Fields is indexed from 0 and the matched field sits at k -
                                    // 1, so k - 2 is the field just before it. For k = 3,
                                    // Fields[1], the second field, is used. For the first field (k
                                    // = 1), there is no predecessor and "" is returned.
                                    return k < 2 ? "" : Convert.ToString(tableDef.Fields[k - 2].SourceField);
                                }
                                else if (accEnum == AccessTableSchemaEnum.FieldFormat)
                                {
                                    return Convert.ToString(fields.Properties["Format"].Value);
                                }
                                else if (accEnum == AccessTableSchemaEnum.FieldDecimalPlaces)
                                {
                                    return Convert.ToString(fields.Properties["DecimalPlaces"].Value);
                                }
                                else if (accEnum == AccessTableSchemaEnum.FieldExpression)
                                {
                                    return Convert.ToString(fields.Properties["Expression"].Value);
                                }
                                else if (accEnum == AccessTableSchemaEnum.FieldColumnWidth)
                                {
                                    return Convert.ToString(fields.Properties["ColumnWidth"].Value);
                                }
                                else if (accEnum == AccessTableSchemaEnum.ColumnOrder)
                                {
                                    return Convert.ToString(fields.Properties["ColumnOrder"].Value);
                                }
                                else if (accEnum == AccessTableSchemaEnum.FieldDescription)
                                {
                                    return Convert.ToString(fields.Properties["Description"].Value);
                                }
                                #endregion
                            }
                        }
                    }
                }
                // This line is reached when no table or column matched. It is also reached when
                // the column matched but accEnum is not one of the handled values, because the
                // loop then keeps scanning.
                this.log.Debug("未找到指定的表和列字段");
            }
            finally {
                // This runs after every return inside the loops as well, so the database and
                // application are closed whether a value was found or not.
                CloseAccess(ref accessApplication, ref database);
            }
           
            // An empty string here can mean the table or column was not found. It can also mean
            // the enum value is one this method does not handle.
            return "";
        }
    }
}
