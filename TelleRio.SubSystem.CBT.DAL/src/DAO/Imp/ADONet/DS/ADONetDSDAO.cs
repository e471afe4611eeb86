/*
 * Gives subclasses table-level operations on an in-memory DataSet: importing rows from an
 * IDataReader, and exporting, counting and deleting rows chosen by string-field filters. Every
 * public-facing operation first looks a table up by name and throws KeyNotFoundException with the
 * name when it is absent. Filters are built as DataTable.Select expressions such as CODE='x' or
 * SID in (...) joined by " and ", with single quotes in values doubled. Matching rows are handed
 * back wrapped in a DataRowDataReader or are removed from the table directly. The DataSet passed
 * to the constructor is the only state, and it is shared by all methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.ADONet.DS
{
    using TelleRio.SubSystem.CBT.DAL.Util;
    using TelleRio.SubSystem.CBT.DAL.Reader;

    /// <summary>
    /// ADO.NET/DataSet的数据库访问对象;
    /// 此类DAO的方法中，不考虑Transaction，需要在其方法外面实现事务处理。
    /// </summary>
    public class ADONetDSDAO
    {
        /// <summary>
        /// DataSet结构;
        /// 结构包括TABLES和VIEWS。
        /// </summary>
        protected DataSet dataSet;
        /// <summary>
        /// Rows.Clear removes the rows only; the table's columns and constraints stay in place.
        /// </summary>
        private static void ClearDataTable(DataTable table)
        {
            table.Rows.Clear();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside '...' in a filter expression, e.g.
        /// O'Neil becomes O''Neil. Null stays null, and string.Format then inserts an empty string,
        /// so a null value is looked up as ''. Field names are never escaped.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成一个ADO.NET/DataSet的数据库访问对象;
        /// </summary>
        /// <param name="dataSet"></param>
        public ADONetDSDAO(DataSet dataSet)
        {
            // The DataSet is kept as given, with no null check, so a null argument only fails on
            // the first table lookup.
            this.dataSet = dataSet;
        }
        /// <summary>
        /// Reads the named column from each row in row order. The (T) cast is an unboxing or
        /// reference cast, so T must match the stored type exactly; for example, an int column read
        /// as long throws InvalidCastException.
        /// </summary>
        protected List<T> GetFieldValuesByFieldName<T>(IEnumerable<DataRow> rows, string fieldName)
        {
            List<T> result = new List<T>();
            foreach (var row in rows)
            {
                object obj = row[fieldName];                
                result.Add(obj==null?default (T):(T)obj);
            }
            return result;
        }

        protected DataTable GetDataTableByName(string tableName)
        {
            // The DataSet.Tables string indexer returns null for an unknown name instead of
            // throwing, which is why each caller tests for null and raises KeyNotFoundException
            // itself.
            return this.dataSet.Tables[tableName];
        }

        protected void ClearDataTableByName(string tableName)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            ADONetDSDAO.ClearDataTable(dataTable);
        }

        /// <summary>
        /// 将IDataReader的所有记录导出到与其对比的表格中;
        /// 只导入与其一致的字段，返回导入的记录数目。
        /// </summary>
        /// <param name="dataReader">数据记录集</param>
        /// <param name="tableName">导出的表格名字</param>
        /// <param name="fields">导出的字段集合</param>
        /// <returns>返回导出的记录数目</returns>
        protected int ImportRecordsForEach(IDataReader dataReader, string tableName, IEnumerable <DataField> fields)
        {
            // Only the listed fields are copied; table columns outside the list keep the new row's
            // default values. Each field name must exist in both the reader and the table, or the
            // indexer throws.
            DataTable dt = this.GetDataTableByName(tableName);
            if (dt == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            int result = 0;
            // Rows are added one by one, so if Rows.Add fails on a constraint, the rows added
            // before it stay in the table. The reader is read to its end but not closed; for
            // example, three records give a return of 3.
            while (dataReader.Read())
            {
                DataRow dataRow = dt.NewRow();
                foreach (DataField field in fields)
                {
                    dataRow[field.Name] = dataReader[field.Name];
                }
                dt.Rows.Add(dataRow);
                result++;
            }

            return result;
        }
        /// <summary>
        /// 将IDataReader的所有记录批量导出到与其对比的表格中;
        /// 只导入与其一致的字段，返回导入的记录数目。
        /// </summary>
        /// <param name="dataReader">数据记录集</param>
        /// <param name="tableName">导出的表格名字</param>
        /// <param name="fields">导出的字段集合</param>
        /// <returns>返回导出的记录数目</returns>
        protected int ImportRecordsForBatch(IDataReader dataReader, string tableName, IEnumerable<DataField> fields)
        {
            // The batch variant delegates to the per-row import, so its behaviour and return count
            // are identical.
            return ImportRecordsForEach(dataReader, tableName, fields);
        }

        /// <summary>
        /// 将表格中的所有记录导出到新建的IDataReader中;
        /// 返回一个数据记录集src DataReader。
        /// </summary>
        /// <param name="tableName">导入的表格名字</param>
        /// <returns>返回一个数据记录集</returns>
        protected IDataReader ExportRecordsByAll(string tableName)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            // Select with no filter returns a snapshot array of the current rows, which the
            // DataRowDataReader is built on.
            var rows = dataTable.Select();
            return new DataRowDataReader(dataTable, rows);
        }

        /// <summary>
        /// 将指定表格中，符号某个string类型域所指定的规则的记录导出到新建的IDataReader中;
        /// 返回一个数据记录集src DataReader。
        /// </summary>
        /// <param name="tableName">导入的表格名字</param>
        /// <param name="fieldName">表格中的域名字</param>
        /// <param name="fieldValue">表格中的域值</param>
        /// <returns>返回一个数据记录集</returns>
        protected IDataReader ExportRecordsByStringField(string tableName, string fieldName, string fieldValue)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            // For example, fieldName CODE and value A'1 give the filter CODE='A''1'. The field
            // name is inserted as it stands, so any quoting a name needs is the caller's job.
            var rows = dataTable.Select (string.Format("{0}='{1}'", fieldName, EscapeFilterValue(fieldValue)));
            return new DataRowDataReader(dataTable, rows);
        }

        /// <summary>
        /// 将指定表格中，符号某些String域所指定的规则的记录导出到新建的IDataReader中;
        /// 返回一个数据记录集src DataReader。
        /// </summary>
        /// <param name="tableName">导入的表格名字</param>
        /// <param name="fieldValues">表格中的域名字及其指定值的key-value值集合(指定值)</param>
        /// <returns>返回一个数据记录集</returns>
        protected IDataReader ExportRecordsByStringFields(string tableName, IEnumerable<DataFieldValue<string>> fieldValues)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            StringBuilder fieldExpression = new StringBuilder();
            foreach (DataFieldValue<string> fieldName_fieldValue in fieldValues)
            {
                // An empty value list matches no row, as an empty "in" list does in SQL.
                if (fieldName_fieldValue.FieldValues.Count == 0)
                {
                    return new DataRowDataReader(dataTable, new DataRow[0]);
                }
                // Entries are joined with " and ", so two entries yield NAME in (list) and CODE in
                // (list), and a row must satisfy both.
                if (fieldExpression.Length > 0)
                {
                    fieldExpression.Append(" and ");
                }
                // The built string is appended as text, so a brace in a field name or value is
                // kept as it is.
                fieldExpression.AppendFormat("{0} in ({1})", fieldName_fieldValue.FieldName, SQLHelper.FormatParamsToString(fieldName_fieldValue.FieldValues));
            }

            // When fieldValues has no entries, the filter string is empty and Select returns every
            // row of the table.
            var rows = dataTable.Select(fieldExpression.ToString());           
            return new DataRowDataReader(dataTable, rows);
        }

        /// <summary>
        /// 将指定表格中，符号多个String域所指定的规则的记录导出到新建的IDataReader中;
        /// 返回一个数据记录集src DataReader。
        /// </summary>
        /// <param name="tableName">导入的表格名字</param>
        /// <param name="fieldName_fieldValue_coll">表格中的域名字及其指定值的key-value值集合(指定值)</param>
        /// <returns>返回一个数据记录集</returns>
        protected IDataReader ExportRecordsByStringFields(string tableName, IEnumerable <KeyValuePair<string, string>> fieldName_fieldValue_coll)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            StringBuilder fieldExpression = new StringBuilder();
            foreach (KeyValuePair<string, string> fieldName_fieldValue in fieldName_fieldValue_coll)
            {
                if (fieldExpression.Length > 0)
                {
                    fieldExpression.Append(" and ");
                }
                // Each pair becomes an exact match Key='Value'. Repeating a key with two different
                // values can match no row, and an empty collection leaves the filter empty, so all
                // rows are returned.
                fieldExpression.AppendFormat("{0}='{1}'", fieldName_fieldValue.Key, EscapeFilterValue(fieldName_fieldValue.Value));
            }

            var rows = dataTable.Select(fieldExpression.ToString());
            return new DataRowDataReader(dataTable, rows);
        }

        /// <summary>
        /// 删除符合条件的表格记录;
        /// 返回删除的记录的个数。
        /// </summary>
        /// <param name="tableName">表格的名字</param>
        /// <returns>返回删除的记录的个数</returns>
        protected int DeleteRecordsByAll(string tableName)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            // The count is taken before clearing, so the result is the number of rows removed,
            // which is 0 for an empty table.
            int result = dataTable.Rows.Count;
            dataTable.Rows.Clear();
            return result;
        }

        /// <summary>
        /// 删除指定表格中，符号某个string类型域所指定的规则的记录;
        /// 返回删除的记录的个数。
        /// </summary>
        /// <param name="tableName">删除的表格名字</param>
        /// <param name="fieldName">表格中的域名字</param>
        /// <param name="fieldValue">表格中的域值</param>
        /// <returns>返回删除的记录数目</returns>
        protected int DeleteRecordsByStringField(string tableName, string fieldName, string fieldValue)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            // Select returns a separate array, so removing rows inside the loop does not disturb
            // the iteration.
            DataRow[] rows = dataTable.Select ( string.Format("{0}='{1}'",fieldName,EscapeFilterValue(fieldValue)));
            foreach (var row in rows)
            {
                // Rows.Remove drops the row at once instead of marking it Deleted, so the table
                // keeps no pending deletion for it.
                dataTable.Rows.Remove(row);
            }
            return rows.Length;
        }

        /// <summary>
        /// 删除指定表格中，符号某些string类型域所指定的规则的记录;
        /// 返回删除的记录的个数。
        /// </summary>
        /// <param name="tableName">删除的表格名字</param>
        /// <param name="fieldValues">表格中的域名字及其指定值的key-value值集合(指定值)</param>
        /// <returns>返回删除的记录数目</returns>
        protected int DeleteRecordsByStringFields(string tableName, IEnumerable<DataFieldValue<string>> fieldValues)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            StringBuilder fieldExpression = new StringBuilder();
            foreach (DataFieldValue<string> fieldName_fieldValue in fieldValues)
            {
                // An empty value list matches no row, so nothing is deleted.
                if (fieldName_fieldValue.FieldValues.Count == 0)
                {
                    return 0;
                }
                if (fieldExpression.Length > 0)
                {
                    fieldExpression.Append(" and ");
                }
                fieldExpression.AppendFormat("{0} in ({1})", fieldName_fieldValue.FieldName, SQLHelper.FormatParamsToString(fieldName_fieldValue.FieldValues));
            }

            // An empty fieldValues collection gives an empty filter here, so every row is selected
            // and removed.
            var rows = dataTable.Select(fieldExpression.ToString());
            foreach (DataRow row in rows)
            {
                dataTable.Rows.Remove(row);
            }
            return rows.Length;
        }

        /// <summary>
        /// 读取表格的记录数目;        
        /// </summary>
        /// <param name="tableName">表格的名字</param>
        /// <returns>返回读取的记录的个数</returns>
        protected int LoadRecordCountByAll(string tableName)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            // Rows.Count also includes rows whose state is Deleted, which the Select-based counts
            // below leave out.
            return dataTable.Rows.Count;
        }

        /// <summary>
        /// 读取指定表格中，符号某个string类型域所指定的规则的记录的个数;
        /// </summary>
        /// <param name="tableName">表格的名字</param>
        /// <param name="fieldName">表格中的域名字</param>
        /// <param name="fieldValue">表格中的域值</param>
        /// <returns>返回读取的记录的个数</returns>
        protected int LoadRecordCountByStringField(string tableName, string fieldName, string fieldValue)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            // This uses the same filter as ExportRecordsByStringField, so the count equals the
            // number of rows that method would return.
            DataRow[] rows = dataTable.Select(string.Format("{0}='{1}'", fieldName, EscapeFilterValue(fieldValue)));
            return rows.Length;
        }

        /// <summary>
        /// 读取指定表格中，符号某些String域所指定的规则的记录的个数;
        /// </summary>
        /// <param name="tableName">表格</param>
        /// <param name="fieldValues">表格中的域名字及其指定值的key-value值集合(指定值)</param>
        /// <returns>返回读取的记录的个数</returns>
        protected int LoadRecordCountByStringFields(string tableName, IEnumerable<DataFieldValue<string>> fieldValues)
        {
            DataTable dataTable = this.GetDataTableByName(tableName);
            if (dataTable == null)
            {
                throw new KeyNotFoundException(string.Format("tableName:{0}", tableName));
            }
            StringBuilder fieldExpression = new StringBuilder();
            foreach (DataFieldValue<string> fieldName_fieldValue in fieldValues)
            {
                // An empty value list matches no row.
                if (fieldName_fieldValue.FieldValues.Count == 0)
                {
                    return 0;
                }
                if (fieldExpression.Length > 0)
                {
                    fieldExpression.Append(" and ");
                }
                fieldExpression.AppendFormat("{0} in ({1})", fieldName_fieldValue.FieldName, SQLHelper.FormatParamsToString(fieldName_fieldValue.FieldValues));
            }

            // As with the export, a value list with no entries yields 0, and an empty fieldValues
            // collection counts all current rows.
            var rows = dataTable.Select(fieldExpression.ToString());            
            return rows.Length;
        }
    }
}
