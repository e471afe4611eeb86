/*
 * Reads schema facts and data out of one Access database file, whose path is given to the
 * constructor and is the only state the class holds. It does this in two ways. Most methods go
 * through OLE DB with the ACE provider, and each call opens its own connection, queries data or a
 * schema rowset, and closes the connection before returning. The field-size and index-uniqueness
 * lookups instead open the file in the Access application instance from AccessAppMng, walk its DAO
 * TableDefs, and always hand the application and database to CloseAccess in a finally block.
 * Lookups that find nothing log at debug level and return an empty string, false or an empty list
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Microsoft.Office.Interop.Access;
using TALVEVEX.DorsaLin.Log;
using Microsoft.Office.Interop.Access.Dao;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    /// 根据Access数据库文件,查找相关访问对象
    /// </summary>
    public partial class AccessParserUtils
    {
        /// <summary>
        /// Access表列属性,可用为RowSource:使用的查询或表 CtlUsedBy:该列属于哪些控件,该属性并不是必须的
        /// </summary>
        private const string FieldProp_RowSource = "RowSource";

        /// <summary>
        /// Logger shared by every lookup in this class; it only receives debug messages about
        /// missing tables, columns or properties, and about errors.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("AccessParserUtils");

        /// <summary>
        /// Path of the database file, set once by the constructor; both the OLE DB connection
        /// string and the DAO open call use it exactly as given.
        /// </summary>
        private String accessDBFile;
        private String AccessDBFile
        {
            get { return accessDBFile; }
            set { accessDBFile = value; }
        }

        public AccessParserUtils(String accessDBFile)
        {
            AccessDBFile = accessDBFile;
        }

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString()
        {
            String mdbPath = AccessDBFile;
            // The path is concatenated in without quoting, and a new string is built on every
            // call, so no connection or provider state is shared between the methods below.
            return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + mdbPath + ";Persist Security Info=False";
        }

        /// <summary>
        /// 查询数据表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="colNames">表字段列名</param>
        /// <returns></returns>
        public DataTable QueryAccTableData(String tableName, List<String> colNames)
        {
            // A null or empty column list falls back to selecting every column.
            String columns = " * ";
            if (colNames != null && colNames.Count > 0)
            {
                // Names are joined verbatim with ", ", so any bracketing a column name needs must
                // already be in the caller's list; the table name is likewise inserted as given.
                columns = String.Join(", ", colNames);
            }
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                String sql = "SELECT " + columns + " FROM " + tableName;
                OleDbDataAdapter ada = new OleDbDataAdapter(sql, conn);
                DataTable dataSet = new DataTable();
                // Fill reads all rows into the DataTable, so the table stays usable after the
                // using block closes the connection.
                ada.Fill(dataSet);
                return dataSet;
            }
        }

        /// <summary>
        /// 按SQL语句查询结果集
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable QueryAccTableDataBySql(String strSQL)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // The statement text is sent to the provider unchanged, and the whole result is
                // buffered before the connection is disposed.
                OleDbDataAdapter ada = new OleDbDataAdapter(strSQL, conn);
                DataTable dataSet = new DataTable();
                ada.Fill(dataSet);
                return dataSet;
            }
        }

        /// <summary>
        /// 是否存在表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool isExistTable(String tableName)
        {
            // Every call re-reads the full table list through a new connection; nothing is cached
            // between calls.
            List<String> tn = GetTableNames();
            foreach (var t in tn)
            {
                // The match ignores case, so "orders" finds a table named "Orders".
                if (tableName.Equals(t, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 查询表名
        /// </summary>
        /// <returns></returns>
        private List<String> GetTableNames()
        {
            List<String> tableNames = new List<string>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // The restriction array is catalog, schema, name and type; fixing the type to
                // "TABLE" returns user tables only, leaving out views and the provider's system
                // tables.
                DataTable dataTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Index 2 of each schema row is the TABLE_NAME column of the Tables rowset.
                    tableNames.Add(dataTable.Rows[i].ItemArray[2].ToString());
                }
            }
            return tableNames;
        }

        /// <summary>
        /// 查询数据表中某字段的数据类型
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public String GetColumnsDataTypeOfTable(String tableName, String columnName)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // Passing tableName as the third restriction makes the provider return only that
                // table's columns, so zero rows means the table was not found.
                DataTable dataTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });

                string groupName = "";
                if (dataTable.Rows.Count == 0)
                {
                    // With zero rows the loop below does not run, so the column-not-found message
                    // is logged as well before the empty result is returned.
                    log.Debug("未找到表:'" + tableName + "'");
                }
                foreach (DataRow dr in dataTable.Rows)
                {
                    groupName = dr["COLUMN_NAME"].ToString();
                    if (groupName.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // DATA_TYPE holds the numeric OleDbType code, and the member name is
                        // returned; for example, a code of 3 comes back as "Integer".
                        return Enum.GetName(typeof(OleDbType), dr["DATA_TYPE"]);
                    }
                }
                log.Debug("未找到表:'" + tableName + "'中的字段:'" + columnName + "'");
            }
            return String.Empty;
        }

        /// <summary>
        /// 查询数据表中某字段的内容最大长度
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public String GetColumnsSizeOfTable(String tableName, String columnName)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                DataTable dataTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });

                string groupName = "";
                if (dataTable.Rows.Count == 0)
                {
                    log.Debug("未找到表:'" + tableName + "'");
                }
                foreach (DataRow dr in dataTable.Rows)
                {
                    groupName = dr["COLUMN_NAME"].ToString();
                    if (groupName.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // For columns without a character length the schema value is DBNull, which
                        // Convert.ToString turns into an empty string, so the caller gets the same
                        // value as for a missing column.
                        return Convert.ToString(dr["CHARACTER_MAXIMUM_LENGTH"]);
                    }
                }
                log.Debug("未找到表:'" + tableName + "'中的字段:'" + columnName + "'");
            }
            return String.Empty;
        }

        /// <summary>
        /// 查询table中column列的属性
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        /// <param name="propKey">属性名</param>
        /// <returns></returns>
        public String GetColumnsSizeOfTable(String tableName, String columnName, String propKey)
        {
            String result = String.Empty;
            // DAO route: the shared Access application opens the file as its current database, and
            // CloseAccess in the finally block runs on every exit, including the early returns
            // inside the loops.
            Application acApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                acApp.OpenCurrentDatabase(AccessDBFile);
                db = acApp.CurrentDb();
                foreach (TableDef tb in db.TableDefs)
                {
                    // Table and field names are both matched ignoring case; only the first
                    // matching field is examined.
                    if (!tb.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    foreach (Field field in tb.Fields)
                    {
                        if (!field.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // The DAO "Type" property is a numeric type code, carried on as its string
                        // form.
                        String dType = field.Properties["Type"].Value.ToString();
                        //长度
                        String no = "";
                        //判断是否具有自动编号属性
                        if (field.Attributes == ((int)FieldAttributeEnum.dbAutoIncrField + (int)FieldAttributeEnum.dbFixedField))
                        {
                            return dType;
                        }
                        // For the listed type codes the result is the type code, not a byte size;
                        // for every other code the DAO "Size" property is read and returned.
                        switch (dType)
                        {
                            case "2":
                            case "3":
                            case "4":
                            case "6":
                            case "7":
                            case "15":
                            case "19":
                            case "20":
                            case "21":
                                {/*参阅 DAO.DataTypeEnum 这些都是定长的字段*/
                                    no = dType;
                                    break;
                                }
                            default:
                                {/* 文本或备注类型 */
                                    no = field.Properties["Size"].Value.ToString();
                                    break;
                                }
                        }
                        return no;
                    }
                }
                // propKey plays no part in the lookup; it only appears in this message and in the
                // error message.
                log.Debug("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "'");
            }
            catch (Exception ex)
            {
                log.Debug("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
                // The exception is logged and rethrown, so a failed lookup still reaches the
                // caller after the finally block has closed Access.
                throw ex;
            }
            finally
            {
                CloseAccess(ref acApp, ref db);
            }
            // result stays empty, so an empty string here means the table or the field was not
            // found.
            return result;
        }

        /// <summary>
        /// 查询数据表中的表列
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<String> GetColumnsOfTable(String tableName)
        {
            List<String> cols = new List<String>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // Columns come back in the order the provider lists them, and an unknown table
                // yields an empty list.
                DataTable dataTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                foreach (DataRow dr in dataTable.Rows)
                {
                    cols.Add(dr["COLUMN_NAME"].ToString());
                }
            }
            return cols;
        }

        /// <summary>
        /// 是否存在表的某列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool IsExistsColumnsOfTable(String tableName, String columnName)
        {
            String groupName = "";
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                DataTable dataTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, null });
                foreach (DataRow dr in dataTable.Rows)
                {
                    groupName = dr["COLUMN_NAME"].ToString();
                    // Rows with a null or empty column name are skipped before they are compared.
                    if (String.IsNullOrEmpty(groupName))
                    {
                        continue;
                    }
                    // Unlike the other lookups this comparison is case-sensitive, and only the
                    // schema name is trimmed: " Id" in the schema matches "Id", but "id" does not.
                    if (columnName.Equals(groupName.Trim()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 查询数据表中的主键列
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<String> GetPrimaryKeyOfColumns(String tableName)
        {
            List<String> prmColumns = new List<String>();
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString()))
            {
                conn.Open();
                // The schema restriction already limits rows to tableName; the loop still keeps
                // only rows whose TABLE_NAME matches ignoring case, adding one entry per key
                // column, so a compound key gives several names.
                DataTable dataTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, tableName });
                String tName;
                foreach (DataRow dr in dataTable.Rows)
                {
                    tName = Convert.ToString(dr["TABLE_NAME"]);
                    if (tName.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        prmColumns.Add(Convert.ToString(dr["COLUMN_NAME"]));
                    }
                }
            }
            return prmColumns;
        }

        /// <summary>
        /// 查询table中指定索引是否唯一
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">索引名</param>
        /// <param name="propKey">属性名</param>
        /// <returns></returns>
        public String GetUniqueKeyOfColumns(String tableName, String columnName, String propKey)
        {
            String result = String.Empty;
            Application acApp = AccessAppMng.GetAccessAppIns();
            Database db = null;
            try
            {
                acApp.OpenCurrentDatabase(AccessDBFile);
                db = acApp.CurrentDb();
                foreach (TableDef tb in db.TableDefs)
                {
                    if (!tb.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    // Only propKey "IsUniqueKey" (any case) is handled; any other value skips the
                    // table, falls through to the debug message and returns an empty string.
                    if (propKey.Equals("IsUniqueKey", StringComparison.OrdinalIgnoreCase))
                    {
                        for (int i = 0; i < tb.Indexes.Count; i++)
                        {
                            // Despite the parameter name, this compares index names, not column
                            // names, and the comparison is case-sensitive, unlike the table-name
                            // match above.
                            if (tb.Indexes[i].Name == columnName)
                            {
                                // The bool becomes "True" or "False".
                                return tb.Indexes[i].Unique.ToString();
                            }
                        }
                        // When no index has that name, a readable message is returned in place of
                        // a bool string, so callers must tell it apart from "True" and "False".
                        return "'" + columnName + "'字段不是索引";
                    }
                }
                log.Debug("未找到指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "'");
            }
            catch (Exception ex)
            {
                log.Debug("获取指定表'" + tableName + "'中列字段'" + columnName + "'的属性'" + propKey + "''时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                CloseAccess(ref acApp, ref db);
            }
            return result;
        }

        /// <summary>
        /// 根据提供的访问对象决定查找对应的SQL
        /// {Query查询对象, Form窗体对象,Table表对象, Report报表对象, Module模块, Macro宏}
        /// </summary>
        /// <param name="asoEnu"></param>
        /// <returns></returns>
        [Obsolete("这个方法不推荐使用,涉及权限问题，如果调用会抛出不能读的错误消息.")]
        public List<String> QuerySysObjects(AccessSysObjTypeEnu asoEnu)
        {
            // The query selects only the Name column, which is why the loop reads column 0 of each
            // row.
            string sqlTxt = GetSqlBySysObjType(asoEnu);
            DataTable db = QueryAccTableDataBySql(sqlTxt);
            List<String> objs = new List<String>();
            foreach (DataRow dr in db.Rows)
            {
                objs.Add(dr[0].ToString());
            }
            return objs;
        }

        /// <summary>
        /// 根据Access访问对象类型枚举，返回对应的语句
        /// </summary>
        /// <param name="asoEnu"></param>
        /// <returns></returns>
        private String GetSqlBySysObjType(AccessSysObjTypeEnu asoEnu)
        {
            // An enum value that no branch handles leaves this empty string, and it is passed on
            // to the query unchanged.
            string sqlTxt = string.Empty;
            if (asoEnu == AccessSysObjTypeEnu.Query)
            {
                // Each branch reads the MSysObjects catalog, filtering by the Type value paired
                // with its enum member, dropping names that start with "~", and sorting by name.
                sqlTxt = "SELECT MSysObjects.Name FROM MsysObjects " +
                            "WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)=5 ORDER BY MSysObjects.Name";
            }
            else if (asoEnu == AccessSysObjTypeEnu.Form)
            {
                sqlTxt = "SELECT MSysObjects.Name FROM MsysObjects " +
                         "WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)=-32768 ORDER BY MSysObjects.Name";
            }
            else if (asoEnu == AccessSysObjTypeEnu.Table)
            {
                // The Table branch also drops names whose first four characters are "Msys", so the
                // catalog's own system tables are left out of the list.
                sqlTxt = "SELECT MSysObjects.Name FROM MsysObjects " +
                            "WHERE (Left([Name],1)<>'~') AND (Left$([Name],4) <> 'Msys') AND (MSysObjects.Type)=1 ORDER BY MSysObjects.Name";
            }
            else if (asoEnu == AccessSysObjTypeEnu.Report)
            {
                sqlTxt = "SELECT MSysObjects.Name FROM MsysObjects " +
                            "WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32764 ORDER BY MSysObjects.Name";
            }
            else if (asoEnu == AccessSysObjTypeEnu.Module)
            {
                sqlTxt = "SELECT MSysObjects.Name FROM MsysObjects " +
                            "WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32761 ORDER BY MSysObjects.Name";
            }
            else if (asoEnu == AccessSysObjTypeEnu.Macro)
            {
                sqlTxt = "SELECT MSysObjects.Name FROM MsysObjects " +
                            "WHERE (Left([Name],1)<>'~') AND (MSysObjects.Type)= -32766 ORDER BY MSysObjects.Name";
            }
            // Every branch builds a query with the same shape, so all of them return a single Name
            // column, which QuerySysObjects depends on.
            return sqlTxt;
        }
    }
}
