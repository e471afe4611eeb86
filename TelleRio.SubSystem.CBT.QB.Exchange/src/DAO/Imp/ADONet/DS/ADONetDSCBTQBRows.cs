using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.Reader;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// QB内存数据集DAO共用的行操作：按实体插入行，按划分标识与字段值选行，把行读成实体
    /// </summary>
    internal static class ADONetDSCBTQBRows
    {
        /// <summary>
        /// Adds one row per entity; each column takes the entity's property of the same name, DBNull
        /// where the entity has none or it is null. Returns the number of rows added.
        /// </summary>
        public static int Insert<T>(DataTable table, IEnumerable<T> entities)
        {
            int count = 0;
            foreach (T entity in entities)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    var property = typeof(T).GetProperty(column.ColumnName);
                    object value = property == null ? null : property.GetValue(entity, null);
                    row[column] = value == null ? DBNull.Value : Convert.ChangeType(value, column.DataType);
                }
                table.Rows.Add(row);
                count++;
            }
            return count;
        }

        /// <summary>
        /// Rows of the division (a null divVal matches rows whose DIV_VAL is null) whose field holds
        /// one of the values; with no field every row of the division.
        /// </summary>
        public static List<DataRow> Select(DataTable table, string divVal, string field = null, IEnumerable<string> values = null)
        {
            HashSet<string> set = values == null ? null : new HashSet<string>(values);
            return table.Rows.Cast<DataRow>()
                .Where(r => Equals(r["DIV_VAL"] as string, divVal))
                .Where(r => field == null || set.Contains(r[field] as string))
                .ToList();
        }

        /// <summary>
        /// The rows read as entities through the entity's own reader method.
        /// </summary>
        public static List<T> Read<T>(DataTable table, IEnumerable<DataRow> rows, Func<IDataReader, T> read)
        {
            List<T> list = new List<T>();
            using (IDataReader reader = new DataRowDataReader(table, rows.ToArray()))
            {
                while (reader.Read())
                {
                    list.Add(read(reader));
                }
            }
            return list;
        }

        public static List<string> Values(IEnumerable<DataRow> rows, string field)
        {
            return rows.Select(r => r[field] as string).ToList();
        }

        /// <summary>
        /// SIDs of the sub-items of the given items, within the division.
        /// </summary>
        public static List<string> SubItemSIDsByItemSIDs(DataSet dataSet, string divVal, IEnumerable<string> itemSIDs)
        {
            return Values(Select(dataSet.Tables["CBT_QB_SUBITEMS"], divVal, "ITEM_SID", itemSIDs), "SID");
        }

        /// <summary>
        /// SIDs of the interactions of the given items' sub-items, within the division.
        /// </summary>
        public static List<string> InteractionSIDsByItemSIDs(DataSet dataSet, string divVal, IEnumerable<string> itemSIDs)
        {
            return Values(Select(dataSet.Tables["CBT_QB_INTERACTIONS"], divVal, "SUBITEM_SID", SubItemSIDsByItemSIDs(dataSet, divVal, itemSIDs)), "SID");
        }

        /// <summary>
        /// Typed interaction rows keyed by item SID, sub-item SID and interaction SID, in SEQ order.
        /// </summary>
        public static Dictionary<string, Dictionary<string, Dictionary<string, T>>> LoadInteractions<T>(DataSet dataSet, string tableName,
            IEnumerable<string> itemSIDs, string divVal, Func<IDataReader, T> read)
        {
            var result = new Dictionary<string, Dictionary<string, Dictionary<string, T>>>();
            DataTable table = dataSet.Tables[tableName];
            foreach (DataRow subItem in Select(dataSet.Tables["CBT_QB_SUBITEMS"], divVal, "ITEM_SID", itemSIDs))
            {
                var interactions = Select(dataSet.Tables["CBT_QB_INTERACTIONS"], divVal, "SUBITEM_SID", new[] { subItem["SID"] as string })
                    .OrderBy(r => r["SEQ"] is DBNull ? 0 : (int)r["SEQ"]);
                foreach (DataRow interaction in interactions)
                {
                    string sid = interaction["SID"] as string;
                    foreach (T entity in Read(table, Select(table, divVal, "SID", new[] { sid }), read))
                    {
                        string itemSID = subItem["ITEM_SID"] as string, subItemSID = subItem["SID"] as string;
                        if (!result.ContainsKey(itemSID))
                        {
                            result.Add(itemSID, new Dictionary<string, Dictionary<string, T>>());
                        }
                        if (!result[itemSID].ContainsKey(subItemSID))
                        {
                            result[itemSID].Add(subItemSID, new Dictionary<string, T>());
                        }
                        result[itemSID][subItemSID].Add(sid, entity);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Entities grouped by the value of their key, in row order.
        /// </summary>
        public static Dictionary<string, List<T>> Group<T>(IEnumerable<T> entities, Func<T, string> key)
        {
            var result = new Dictionary<string, List<T>>();
            foreach (T entity in entities)
            {
                if (!result.ContainsKey(key(entity)))
                {
                    result.Add(key(entity), new List<T>());
                }
                result[key(entity)].Add(entity);
            }
            return result;
        }
    }
}
