/*
 * Maps CBT_TR_CANDIDATE_HOST_BINDING objects both ways using the columns CANDIDATE, HOST and
 * TESTING. The reader side works as it does in the other entity classes: a single current row, the
 * first row or null, or all rows in a list. The write side copies an entity into a DataRow.
 * AddToDataRow builds a row from the table's schema, fills it through WriteToDataRow and then
 * appends it. A new column has to be added to both the read and the write methods.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    ///<summary>
    ///实体类
    ///</summary>
    public class CBT_TR_CANDIDATE_HOST_BINDING
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CBT_TR_CANDIDATE_HOST_BINDING()
        {
        }
        public CBT_TR_CANDIDATE_HOST_BINDING(string candidate, string host, string testing)
        {
            CANDIDATE = candidate;
            HOST = host;
            TESTING = testing;
        }


        /// <summary>
        /// 从当前行读取并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        public static CBT_TR_CANDIDATE_HOST_BINDING ReadFromDataReader(IDataReader reader)
        {
            // Every value goes through SQLValue.GetString, so what a NULL column becomes depends
            // on that helper.
            CBT_TR_CANDIDATE_HOST_BINDING entity = new CBT_TR_CANDIDATE_HOST_BINDING();
            entity.CANDIDATE = SQLValue.GetString(reader["CANDIDATE"]);
            entity.HOST = SQLValue.GetString(reader["HOST"]);
            entity.TESTING = SQLValue.GetString(reader["TESTING"]);
            return entity;
        }

        /// <summary>
        /// 创建并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        /// <returns></returns>
        public static CBT_TR_CANDIDATE_HOST_BINDING MakeFromDataReader(IDataReader reader)
        {
            // Reads at most one row. Returns null when the reader is empty, so callers must check
            // for null.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        /// <summary>
        /// 创建并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        /// <returns></returns>
        public static List<CBT_TR_CANDIDATE_HOST_BINDING> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_CANDIDATE_HOST_BINDING> list = new List<CBT_TR_CANDIDATE_HOST_BINDING>();
            // Returns an empty list when no rows come back.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }

            return list;
        }

        /// <summary>
        /// 将对象写入dataRow
        /// </summary>
        /// <param name="row">传入的dataRow</param>
        public static void WriteToDataRow(CBT_TR_CANDIDATE_HOST_BINDING entity, System.Data.DataRow row)
        {
            // The indexer throws ArgumentException if the row's table has no column by this name.
            // The target table must have all three columns.
            row["CANDIDATE"] = entity.CANDIDATE;
            row["HOST"] = entity.HOST;
            row["TESTING"] = entity.TESTING;
        }

        /// <summary>
        /// 创建新行并添加到表中
        /// </summary>
        /// <param name="table">传入的dataTable</param>
        /// <returns></returns>
        public static void AddToDataRow(CBT_TR_CANDIDATE_HOST_BINDING entity, System.Data.DataTable table)
        {
            // NewRow gives a detached row that has the table's columns, but it is not yet in the
            // table.
            System.Data.DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            // Without this Add, the filled row would never become part of table.Rows.
            table.Rows.Add(row);
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string CANDIDATE
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string HOST
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string TESTING
        {
            get;
            set;
        }
    }
}
