/*
 * Reads Visual FoxPro data through the VFPOLEDB OLE DB provider and compares tables.
 * GetDataTableOfDbf runs a query against a single .dbf file, and GetViewData runs one against a
 * database container after confirming that a named table or view is in its schema. Both open a
 * fresh connection for each call and dispose of it before returning. GetDifferentRecords takes two
 * tables that are already loaded, such as results of these readers, and returns the rows found in
 * only one of them. The class holds no state apart from a shared logger.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.DorsaLin.Log;
using System.Data;
using System.Data.OleDb;
using TALVEVEX.DorsaLin.CommonUtils;
using System.IO;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse
{
    /// <summary>
    /// 公用类
    /// </summary>
    public class VfpUtils
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        private static ILogger log = LoggerClient.GetLogger("VfpUtils");

        /// <summary>
        /// 将dbf文件载入到DataTable中
        /// </summary>
        /// <param name="dbfFile">文件的完整路径</param>
        /// <returns>保存有文件内容的DataTable</returns>        
        public static DataTable GetDataTableOfDbf(string dbfFile, string sqlString)
        {
            // A missing file yields null rather than an exception, so callers must check the
            // result before using it.
            if (!File.Exists(dbfFile))
            {
                return null;
            }
            
            // The file path itself is the data source, and the provider's MACHINE collating
            // sequence is selected for comparisons and ordering in the query.
            string connStr = @"Provider=VFPOLEDB;Data Source=" + dbfFile + ";collating Sequence=MACHINE";            
            DataTable dt = new DataTable();
            try
            {
                // The using blocks close the adapter and the connection even when Open or Fill
                // throws.
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();                    
                    using (OleDbDataAdapter oda = new OleDbDataAdapter(sqlString, conn))
                    {
                        oda.Fill(dt);
                    }
                }
            }
            catch (Exception ee)
            {
                // Failures from opening or querying are logged at debug level and then rethrown,
                // so the caller still receives the exception.
                log.Debug(ee.Message);
                throw ee;
            }
            return dt;    
        }

        /// <summary>  
        /// 获取两个DataTable的差集，返回不同行的新DataTable  
        /// </summary>  
        /// <param name="firstDataTable">第一个DataTable</param>  
        /// <param name="secondDataTable">第二个DataTable</param>  
        /// <returns></returns>
        public static DataTable GetDifferentRecords(DataTable firstDataTable, DataTable secondDataTable)
        {
            // Both inputs are renamed on the caller's own objects because a DataSet rejects two
            // tables with the same name, and the copies added below inherit these names.
            firstDataTable.TableName = "FirstTable";
            secondDataTable.TableName = "SecondTable";

            //Create Empty Table     
            DataTable resultTable = new DataTable("ResultDataTable");

            //use a Dataset to make use of a DataRelation object     
            using (DataSet ds = new DataSet())
            {
                //add tow dataTable to the Dataset   
                DataTable[] dataTables = { firstDataTable.Copy(), secondDataTable.Copy() };
                // Copies are added because a DataTable can belong to only one DataSet at a time,
                // so the caller's tables stay free of this temporary DataSet.
                ds.Tables.AddRange(dataTables);

                // Get Columns for DataRelation       
                DataColumn[] firstColumns = new DataColumn[ds.Tables[0].Columns.Count];
                for (int i = 0; i < firstColumns.Length; i++)
                {
                    firstColumns[i] = ds.Tables[0].Columns[i];
                }

                DataColumn[] secondColumns = new DataColumn[ds.Tables[1].Columns.Count];
                for (int i = 0; i < secondColumns.Length; i++)
                {
                    secondColumns[i] = ds.Tables[1].Columns[i];
                }

                ////add DataRelation into DataSet   
                DataRelation r1 = new DataRelation(string.Empty, firstColumns, secondColumns, false);
                // The relation built above pairs each column of the first table with the column at
                // the same position in the second, so both tables need the same column count and
                // matching types or creating it throws; passing false skips constraints, so rows
                // without a partner are allowed.
                ds.Relations.Add(r1);

                // The reverse relation lets each row of the second table look up its matches in
                // the first.
                DataRelation r2 = new DataRelation(string.Empty, secondColumns, firstColumns, false);
                ds.Relations.Add(r2);

                // The result takes its schema only from the first table's column names and types.
                for (int i = 0; i < firstDataTable.Columns.Count; i++)
                {
                    resultTable.Columns.Add(firstDataTable.Columns[i].ColumnName, firstDataTable.Columns[i].DataType);
                }

                // BeginLoadData suspends notifications and index maintenance while rows are
                // appended, and EndLoadData restores them.
                resultTable.BeginLoadData();
                foreach (DataRow parentrow in ds.Tables[0].Rows)
                {
                    // A row is kept when no row in the other table equals it on every column. For
                    // example, first rows {1,2} and second rows {2,3} give a result of 1 followed
                    // by 3. Each copy of a duplicate unmatched row is added, and passing true to
                    // LoadDataRow leaves the rows in the Unchanged state.
                    DataRow[] childrow = parentrow.GetChildRows(r1);
                    if (childrow == null || childrow.Length == 0)
                        resultTable.LoadDataRow(parentrow.ItemArray, true);
                }

                foreach (DataRow parentrow in ds.Tables[1].Rows)
                {
                    DataRow[] childrow = parentrow.GetChildRows(r2);
                    if (childrow == null || childrow.Length == 0)
                        resultTable.LoadDataRow(parentrow.ItemArray, true);
                }
                resultTable.EndLoadData();
            }
            return resultTable;
        }

        /// <summary>
        /// 根据给定的视图和SQL语句，返回该视图的DataTable
        /// </summary>
        /// <param name="dbcFile">视图所在文件的名称</param>
        /// <param name="viewName">视图的名称</param>
        /// <param name="sql">对视图中数据的操作语句</param>
        /// <returns>返回视图的结果集</returns>
        /// <exception cref="System.Data.OleDb.OleDbException">操作视图时发生了错误</exception>
        public static DataTable GetViewData(string dbcFile, string viewName, string sql)
        {
            string connstr = @"Provider=VFPOLEDB;Data Source=" + dbcFile + ";";

            bool flagIsViewName = false;

            using (OleDbConnection conn = new OleDbConnection(connstr))
            {
                conn.Open();
                // The provider's Tables schema collection lists the container's tables and views,
                // and names are compared without regard to case.
                DataTable dt = conn.GetSchema(OleDbMetaDataCollectionNames.Tables);
                foreach (DataRow row in dt.Rows)
                {
                    if (viewName.Equals(row["table_name"].ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        flagIsViewName = true;
                        break;
                    }
                }
                if (!flagIsViewName)
                {
                    // An unknown name stops the method before any query runs.
                    throw new IllegalMarkParamException("", "未找到指定的视图：" + viewName);
                }

                // The query text runs as given on the same connection, and returning inside the
                // using blocks still disposes of the command and the connection.
                using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                {
                    DataTable viewDt = new DataTable();
                    OleDbDataAdapter oda = new OleDbDataAdapter(cmd);
                    oda.Fill(viewDt);
                    return viewDt;
                }
            }
        }
    }
}
