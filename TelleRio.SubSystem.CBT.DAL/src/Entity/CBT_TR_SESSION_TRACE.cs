/*
 * Maps CBT_TR_SESSION_TRACE objects both ways using the columns SID, CREATE_TIME, SESSION,
 * SESSION_TOKEN and HOST. Reading goes through SQLValue: GetString for the text columns and
 * GetDateTime for CREATE_TIME. MakeFromDataReader and MakeAllFromDataReader advance the reader and
 * call ReadFromDataReader on each row. Writing copies every property into a DataRow. AddToDataRow
 * creates the row from the table, fills it and appends it, in that order.
 */
using System;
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
    public class CBT_TR_SESSION_TRACE
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public CBT_TR_SESSION_TRACE()
        {
        }
        /// <summary>
        /// Sets all five mapped properties, so an entity built here can be written with
        /// WriteToDataRow without leaving any column unset.
        /// </summary>
        public CBT_TR_SESSION_TRACE(string sid,DateTime createTime,string session, string sessionToken, string host)
        {
            SID = sid;
            CREATE_TIME = createTime;
            SESSION = session;
            SESSION_TOKEN = sessionToken;
            HOST = host;
        }


        /// <summary>
        /// 从当前行读取并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        public static CBT_TR_SESSION_TRACE ReadFromDataReader(IDataReader reader)
        {
            CBT_TR_SESSION_TRACE entity = new CBT_TR_SESSION_TRACE();
            entity.SID = SQLValue.GetString(reader["SID"]);
            // CREATE_TIME has no DBNull check here. What a NULL value turns into depends on
            // SQLValue.GetDateTime.
            entity.CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]);
            entity.SESSION = SQLValue.GetString(reader["SESSION"]);
            entity.SESSION_TOKEN = SQLValue.GetString(reader["SESSION_TOKEN"]);
            entity.HOST = SQLValue.GetString(reader["HOST"]);
            return entity;
        }

        /// <summary>
        /// 创建并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        /// <returns></returns>
        public static CBT_TR_SESSION_TRACE MakeFromDataReader(IDataReader reader)
        {
            // Consumes one row at most and returns null on an empty reader. The reader stays open
            // for the caller.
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
        public static List<CBT_TR_SESSION_TRACE> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_SESSION_TRACE> list = new List<CBT_TR_SESSION_TRACE>();
            // One entity per row in reader order. An empty result gives an empty list.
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
        public static void WriteToDataRow(CBT_TR_SESSION_TRACE entity, System.Data.DataRow row)
        {
            // Column names must match the target table exactly, or the DataRow indexer throws
            // ArgumentException.
            row["SID"] = entity.SID;
            // CREATE_TIME is a DateTime value, so an entity from the parameterless constructor
            // writes DateTime.MinValue here, not DBNull.
            row["CREATE_TIME"] = entity.CREATE_TIME;
            row["SESSION"] = entity.SESSION;
            row["SESSION_TOKEN"] = entity.SESSION_TOKEN;
            row["HOST"] = entity.HOST;
        }

        /// <summary>
        /// 创建新行并添加到表中
        /// </summary>
        /// <param name="table">传入的dataTable</param>
        /// <returns></returns>
        public static void AddToDataRow(CBT_TR_SESSION_TRACE entity, System.Data.DataTable table)
        {
            // The new row takes its columns from the table but stays detached until it is added
            // below.
            System.Data.DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            // Adding the row after it is filled means any column constraints are checked against
            // the finished values.
            table.Rows.Add(row);
        }



        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string SID
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual DateTime CREATE_TIME
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string SESSION
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string SESSION_TOKEN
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
    }
}
