/*
 * Reads table properties, database options and database properties from an Access file through
 * Access automation and DAO, gets a scalar or a binary value's byte length through OLE DB, and
 * compares two result sets row by row. Each automation method takes the shared instance from
 * AccessAppMng, opens AccessDBFile, does its lookup and hands the application and database to
 * CloseAccess in finally. The comparison methods load both result sets into DataTables and pass
 * them to getDifferentRecords, where an empty result means "true". Every result is returned as a
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using Microsoft.Office.Interop.Access;
using Microsoft.Office.Interop.Access.Dao;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    ///  Access解析帮助类,
    /// </summary>
    public partial class AccessParserUtils
    {
        #region 表操作相关帮助类函数

        /// <summary>
        /// 获取指定表名的属性信息
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="propKey">属性键</param>
        /// <param name="accEnum">属性枚举</param>
        /// <returns>返回属性值</returns>
        public string GetTablePropInfo(string tableName, string propKey, AccessTableSchemaEnum accEnum)
        {
            //返回信息
            string resValue = string.Empty;
            // CurrentDb is only usable after OpenCurrentDatabase; passing false as the second
            // argument opens the file non-exclusively.
            Application accessApp = AccessAppMng.GetAccessAppIns();
            Database accessDb = null;
            try
            {
                accessApp.OpenCurrentDatabase(AccessDBFile, false);
                accessDb = accessApp.CurrentDb();

                foreach (TableDef tdCon in accessDb.TableDefs)
                {
                    // The name match ignores case and the first matching table returns. If no
                    // table matches, the loop ends and the method returns the empty resValue.
                    if (!tdCon.Name.Equals(tableName, System.StringComparison.OrdinalIgnoreCase))
                        continue;

                    switch (accEnum)
                    {
                        case AccessTableSchemaEnum.FieldNumber:
                            return Convert.ToString(tdCon.Fields.Count);

                        case AccessTableSchemaEnum.FieldFrozenColumns:
                            // The stored FrozenColumns value is reduced by one, so a stored 3 is
                            // reported as "2".
                            return Convert.ToString(tdCon.Properties["FrozenColumns"].Value - 1);

                        case AccessTableSchemaEnum.RowHeight:
                            // The stored RowHeight is divided by 20, so a stored 300 is reported
                            // as "15".
                            return Convert.ToString(tdCon.Properties["RowHeight"].Value / 20);

                        default:
                            // Other cases read the property named by propKey, not by accEnum. A
                            // missing property makes DAO throw, which the catch logs and rethrows.
                            resValue = Convert.ToString(tdCon.Properties[propKey].Value);
                            if (accEnum == AccessTableSchemaEnum.DatasheetBackColor || accEnum == AccessTableSchemaEnum.DatasheetForeColor)
                            {
                                return resValue;
                            }

                            return resValue;
                    }
                }

                //找不到记录
                log.Debug("未找到指定Table'" + tableName);
            }
            catch (System.Exception ex)
            {
                // The exception is logged with the table name and then rethrown to the caller.
                log.Debug("获取表'"+tableName+"信息时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                // Runs on the return paths and on a throw, so the opened database is handed back
                // whichever way the method ends.
                CloseAccess(ref accessApp, ref accessDb);
            }

            // Reached only when no table name matched, so the result is the empty string.
            return resValue;
        }
        #endregion

        #region 数据库操作相关帮助类

        /// <summary>
        /// 获取Access 数据库选项 的信息
        /// </summary>
        /// <param name="propKey">属性键</param>
        /// <returns>返回数据库选项的属性值</returns>
        public string GetDatabaseOptionsInfo(string propKey)
        {
            //返回信息
            string resValue = string.Empty;
            Application accessApp = AccessAppMng.GetAccessAppIns();
            // CurrentDb is never called here, so accessDb is still null when it reaches
            // CloseAccess.
            Database accessDb = null;
            try
            {
                accessApp.OpenCurrentDatabase(AccessDBFile, false);
                // GetOption reads an Access application option by its name rather than a property
                // of the database object.
                resValue = Convert.ToString(accessApp.GetOption(propKey));
                return resValue;
            }
            catch (System.Exception ex)
            {
                log.Debug("获取数据库选项信息时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                CloseAccess(ref accessApp, ref accessDb);
            }
        }

        /// <summary>
        /// 获取Access数据库属性信息
        /// </summary>
        /// <param name="propKey">属性键</param>
        /// <returns>返回属性值</returns>
        public string GetDatabasePropVal(string propKey)
        {
            //返回信息
            string resValue = string.Empty;
            Application accessApp = AccessAppMng.GetAccessAppIns();
            Database accessDb = null;
            try
            {
                accessApp.OpenCurrentDatabase(AccessDBFile, false);
                accessDb = accessApp.CurrentDb();
                
                // The scan ignores case and returns the first property whose name matches.
                foreach (Property prop in accessDb.Properties)
                {
                    if (propKey.Equals(prop.Name, System.StringComparison.OrdinalIgnoreCase))
                    {
                        return Convert.ToString(prop.Value);
                    }
                }

                // A missing property gives this message text as the return value instead of an
                // exception or an empty string.
                return "未找到指定数据库的属性'"+propKey+"'";
            }
            catch (System.Exception ex)
            {
                log.Debug("获取数据库属性信息时出错，出错信息为:" + ex.Message);
                throw ex;
            }
            finally
            {
                CloseAccess(ref accessApp, ref accessDb);
            }
        }

        /// <summary>
        /// 根据传入的SQL语句返回scalar
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public string ExecuteScalarCount(string strSQL)
        {
            using (OleDbConnection myconn = new OleDbConnection(GetConnectionString()))
            {
                using (OleDbCommand mycomm = new OleDbCommand(strSQL, myconn))
                {
                    mycomm.Connection.Open();
                    // ExecuteScalar gives the first column of the first row. With no rows it gives
                    // null and ToString throws; a DBNull value gives an empty string.
                    string count = mycomm.ExecuteScalar().ToString();
                    myconn.Close();
                    // Clears the OLE DB object pool after each call.
                    OleDbConnection.ReleaseObjectPool();
                    return count;
                }
            }
        }

        /// <summary>
        /// Returns the byte length of a binary scalar, so a 2048-byte value gives "2048". No rows,
        /// DBNull or any non-binary value gives "0".
        /// </summary>
        public string GetImageSize(string strSQL)
        {
            using (OleDbConnection myconn = new OleDbConnection(GetConnectionString()))
            {
                using (OleDbCommand mycomm = new OleDbCommand(strSQL, myconn))
                {
                    mycomm.Connection.Open();
                    // The query is run twice, once for the type test and once for the data. A
                    // DBNull value fails this test and gives "0".
                    if (mycomm.ExecuteScalar() is byte[])
                    {
                        // The MemoryStream is only used for its Length, which equals the array
                        // length.
                        MemoryStream bitImg = new MemoryStream((byte[])mycomm.ExecuteScalar());
                        return bitImg.Length.ToString();
                    }
                }
            }
            return "0";
        }

        /// <summary>
        /// 比较两表记录相同：true，不同：false
        /// </summary>
        /// <param name="stdSqlString"></param>
        /// <param name="ksSqlString"></param>
        /// <returns></returns>
        public string CompareRecord(string stdSqlString, string ksSqlString)
        {
            DataTable stdDataTable = new DataTable();
            DataTable ksDataTable = new DataTable();
            try
            {
                using (OleDbConnection myConn = new OleDbConnection(GetConnectionString()))
                {
                    myConn.Open();
                    using (OleDbDataAdapter matchAda1 = new OleDbDataAdapter(stdSqlString, myConn))
                    {
                        matchAda1.Fill(stdDataTable);
                        printValues(stdDataTable, "标准答案");
                        // The same adapter and open connection are reused by swapping CommandText,
                        // so the second Fill runs the examinee's query.
                        matchAda1.SelectCommand.CommandText = ksSqlString;
                        matchAda1.Fill(ksDataTable);
                        printValues(ksDataTable, "考生作答");
                    }
                }
                // Rows are matched by equal values in every column by position, so row order and
                // column names do not matter. Duplicates are not counted: a row present twice on
                // one side and once on the other still matches.
                DataTable diffDataTable = getDifferentRecords(stdDataTable, ksDataTable);
                if (diffDataTable.Rows.Count == 0)
                {
                    return "true";
                }
            }
            catch (System.Exception ex)
            {
                log.Debug(ex.Message);
                throw ex;
            }
            // Reached when at least one row exists on only one side.
            return "false";
        }

        /// <summary>
        /// 打印数据表内容
        /// </summary>
        /// <param name="table"></param>
        /// <param name="label"></param>
        private void printValues(DataTable table, string label)
        {
            log.Debug(label + "表数据:");
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in table.Rows)
            {
                // The builder is cleared per row, so each log line holds one row's tab-prefixed
                // values.
                sb.Clear();
                foreach (DataColumn col in table.Columns)
                {
                    sb.Append("\t " + row[col].ToString());
                }
                log.Debug(sb.ToString());
            }
        }

        /// <summary>
        /// 取得两个表的不同数据
        /// </summary>
        /// <param name="firstDataTable"></param>
        /// <param name="secondDataTable"></param>
        /// <returns></returns>
        private DataTable getDifferentRecords(DataTable firstDataTable, DataTable secondDataTable)
        {
            //Create Empty Table
            firstDataTable.TableName = "FirstTable";
            // Both names are set on the caller's tables before Copy so the two copies have
            // distinct names, since a DataSet cannot hold two tables with the same name.
            secondDataTable.TableName = "SecondTable";
            DataTable resultsDataTable = new DataTable("ResultDataTable");
            using (DataSet masterDataSet = new DataSet())
            {
                //Must use a Dataset to make a DataRelation object
                masterDataSet.Tables.AddRange(new DataTable[] { firstDataTable.Copy(), secondDataTable.Copy() });

                //Create DataRelation
                DataColumn[] firstColumns = new DataColumn[masterDataSet.Tables[0].Columns.Count];
                // Every column takes part in the match, so both tables need the same column count
                // and compatible types or the DataRelation constructor throws.
                for (int i = 0; i < firstColumns.Length; i++)
                {
                    firstColumns[i] = masterDataSet.Tables[0].Columns[i];
                }


                DataColumn[] secondColumns = new DataColumn[masterDataSet.Tables[1].Columns.Count];
                for (int i = 0; i < secondColumns.Length; i++)
                {
                    secondColumns[i] = masterDataSet.Tables[1].Columns[i];
                }

                // No constraints are created, so the parent columns need not be unique and
                // duplicate rows are allowed. r1 links first to second and r2 links the reverse.
                DataRelation r1 = new DataRelation(string.Empty, firstColumns, secondColumns, false);
                masterDataSet.Relations.Add(r1);

                DataRelation r2 = new DataRelation(string.Empty, secondColumns, firstColumns, false);
                masterDataSet.Relations.Add(r2);

                // The result schema copies only the first table's column names and types; rows
                // from the second table are loaded into it by position.
                for (int i = 0; i < firstDataTable.Columns.Count; i++)
                {
                    resultsDataTable.Columns.Add(firstDataTable.Columns[i].ColumnName,
                    firstDataTable.Columns[i].DataType);
                }
                // BeginLoadData suspends notifications and constraints while rows are loaded. With
                // no primary key, LoadDataRow always adds a new row.
                resultsDataTable.BeginLoadData();

                // Keeps rows of the first table that have no equal row in the second.
                foreach (DataRow parentRow in masterDataSet.Tables[0].Rows)
                {
                    DataRow[] childRows = parentRow.GetChildRows(r1);
                    if (childRows == null || childRows.Length == 0)
                        resultsDataTable.LoadDataRow(parentRow.ItemArray, true);
                }

                // Keeps rows of the second table that have no equal row in the first. First {A,B}
                // and second {B,C} give {A,C}, two rows.
                foreach (DataRow parentRow in masterDataSet.Tables[1].Rows)
                {
                    DataRow[] childRows = parentRow.GetChildRows(r2);
                    if (childRows == null || childRows.Length == 0)
                        resultsDataTable.LoadDataRow(parentRow.ItemArray, true);
                }
                resultsDataTable.EndLoadData();
            }
            return resultsDataTable;
        }

        /// <summary>
        /// 根据考生作答的表或查询比较是否包含标准答案的表或查询
        /// </summary>
        /// <param name="stdAnswerDt"></param>
        /// <param name="queryName"></param>
        /// <returns></returns>
        public string GetAccessDaoRecordSet(DataTable stdAnswerDt, string queryName)
        {
            //返回信息
            string resValue = string.Empty;
            // Runs the saved query named queryName and compares its rows with stdAnswerDt. It
            // returns "true" or "false", or null when no query has that name.
            Application accessApp = AccessAppMng.GetAccessAppIns();
            Database accessDb = null;
            try
            {
                accessApp.OpenCurrentDatabase(AccessDBFile, false);
                accessDb = accessApp.CurrentDb();

                foreach (QueryDef qdCon in accessDb.QueryDefs)
                {
                    if (!qdCon.Name.Equals(queryName, System.StringComparison.OrdinalIgnoreCase))
                        continue;

                    Recordset rds = qdCon.OpenRecordset();
                    // Clone copies only the schema, so the examinee's rows are stored under the
                    // standard answer's column names and types.
                    DataTable ksDt = stdAnswerDt.Clone();

                    int fieldNum = 0;
                    // fieldNum counts rows, not fields, and is used only to run the column checks
                    // on the first row. An empty recordset skips those checks and yields an empty
                    // table.
                    for (; false == rds.EOF; rds.MoveNext(), fieldNum++)
                    {
                        DataRow dr = ksDt.NewRow();
                        if (fieldNum == 0)
                        {
                            List<string> fieldNameList = new List<string>();
                            foreach (Field fld in rds.Fields)
                            {
                                fieldNameList.Add(fld.Name);
                            }
                            
                            //列数目不同
                            if (stdAnswerDt.Columns.Count != fieldNameList.Count)
                            {
                                resValue = "考生作答的查询列数目和要求的列数目不一致！";
                                log.Debug(resValue);
                                throw new IllegalMarkParamException("", resValue);
                            }
                            //列名不同
                            foreach (DataColumn stdCol in stdAnswerDt.Columns)
                            {
                                // The name match is case-sensitive. A field with an empty name, or
                                // a standard column with an empty name, counts as a match.
                                if (fieldNameList.FindIndex(fName => stdCol == null || string.IsNullOrEmpty(stdCol.ColumnName) || string.IsNullOrEmpty(fName) || fName.Equals(stdCol.ColumnName)) == -1)
                                {
                                    resValue = "考生作答的查询列名和要求的列名不一致！";
                                    log.Debug(resValue);
                                    throw new IllegalMarkParamException("", resValue);
                                }
                            }
                        }
                        foreach (Field fld in rds.Fields)
                        {
                            // Values are assigned by field name, which works because the first
                            // row's checks confirmed the names.
                            dr[fld.Name] = fld.Value;
                        }
                        ksDt.Rows.Add(dr);
                    }

                    rds.Close();

                    DataTable differentDataTable = getDifferentRecords(stdAnswerDt, ksDt);
                    if (differentDataTable.Rows.Count == 0)
                    {
                        return "true";
                    }

                    return "false";
                }
            }
            finally
            {
                // There is no catch here, so IllegalMarkParamException and DAO errors reach the
                // caller unlogged, while finally still releases the database.
                CloseAccess(ref accessApp, ref accessDb);
            }


            // Reached only when no saved query has the given name; null tells this case apart from
            // "true" and "false".
            return null;
        }

        #endregion
    }
}
