/*
 * Turns a list of objects into a record set. MakeDataReader copies the list into an in-memory
 * DataTable, with one column per public instance property of T and one row per item, and passes
 * that table's reader to the base constructor. ReadObject is not supported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace TelleRio.SubSystem.CBT.DAL.Reader
{
    /// <summary>
    /// 将对象列表读为记录集的数据读取器：每个对象一行，每个公共实例属性一列（列名即属性名）。
    /// </summary>
    public class ObjectListDataReader<T> : ObjectDataReaderBase
    {
        public ObjectListDataReader(IList<T> list)
            : base(MakeDataReader(list))
        {
        }

        private static IDataReader MakeDataReader(IList<T> list)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
            {
                // Nullable property types are unwrapped because a DataTable column cannot be typed
                // Nullable<T>; an int? property gets an int column.
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                table.Columns.Add(property.Name, type);
            }
            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    // A null property value is stored as DBNull.Value, which is the DataTable
                    // marker for a missing cell.
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            // The table is filled completely before the reader is created, so later changes to the
            // list do not show in the reader.
            return table.CreateDataReader();
        }

        public override object ReadObject()
        {
            throw new NotSupportedException();
        }
    }
}
