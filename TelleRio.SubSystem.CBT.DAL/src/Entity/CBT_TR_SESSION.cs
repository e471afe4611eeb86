/*
 * Row entity for a test session record. It holds the session's SID, creation time and account,
 * session and using state integers, current token and trace text, and the testing SID and version
 * it refers to. ReadFromDataReader maps the reader's current row by column name.
 * MakeFromDataReader advances to the first row and maps it, or returns null, and
 * MakeAllFromDataReader drains the reader into a list. WriteToDataRow and AddToDataRow copy the
 * same nine columns into a DataTable. Nothing is converted beyond the SQLValue getters, and the
 * auto-properties accept any value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_SESSION
    {
        public CBT_TR_SESSION()
        {
        }

        /// <summary>
        /// Parameters map one-to-one onto properties with no checks, so a null sid or an unknown
        /// state integer is stored as given.
        /// </summary>
        public CBT_TR_SESSION(string sid, DateTime createTime, string createAccount,
            int sessionState, int usingState, string currentToken, string currentSessionTrace,
            string testing, int testingVersion)
        {
            this.SID = sid;
            this.CREATE_TIME = createTime;
            this.CREATE_ACCOUNT = createAccount;
            this.SESSION_STATE = sessionState;
            this.USING_STATE = usingState;
            this.CURRENT_TOKEN = currentToken;
            this.CURRENT_SESSION_TRACE = currentSessionTrace;
            this.TESTING = testing;
            this.TESTING_VERSION = testingVersion;
        }

        #region 序列化，反序列化

        /// <summary>
        /// 从当前记录读取一个数据实体
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static CBT_TR_SESSION ReadFromDataReader(IDataReader reader)
        {
            // A query feeding this method must return all nine columns under these names, because
            // each is read by name.
            CBT_TR_SESSION entity = new CBT_TR_SESSION()
            {
                SID = SQLValue.GetString(reader["SID"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                CREATE_ACCOUNT = SQLValue.GetString(reader["CREATE_ACCOUNT"]),
                SESSION_STATE = SQLValue.GetInt(reader["SESSION_STATE"]),
                USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                CURRENT_TOKEN = SQLValue.GetString(reader["CURRENT_TOKEN"]),
                CURRENT_SESSION_TRACE = SQLValue.GetString(reader["CURRENT_SESSION_TRACE"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                TESTING_VERSION = SQLValue.GetInt(reader["TESTING_VERSION"])
            };

            return entity;
        }

        /// <summary>
        /// 生成当前记录的实体，如不存在则返回null
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static CBT_TR_SESSION MakeFromDataReader(IDataReader reader)
        {
            // Only the first row is consumed; with several matches the rest are ignored by this
            // call.
            bool isExists = reader.Read();
            if (!isExists)
                return null;

            return ReadFromDataReader(reader);
        }

        /// <summary>
        /// 生成结果集所有数据实体，如结果集为空，则返回零个元素的列表
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static List<CBT_TR_SESSION> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_SESSION> results = new List<CBT_TR_SESSION>();
            // Each Read moves to the next row before ReadFromDataReader maps it, so the first row
            // is not skipped.
            while (reader.Read())
            {
                results.Add(ReadFromDataReader(reader));
            }

            return results;
        }

        /// <summary>
        /// 从数据实体转换成数据行
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="row"></param>
        public static void WriteToDataRow(CBT_TR_SESSION entity, DataRow row)
        {
            // Column names match ReadFromDataReader; the target table needs all nine, and the
            // DataRow indexer throws for any missing one.
            row["SID"] = entity.SID;
            row["CREATE_TIME"] = entity.CREATE_TIME;
            row["CREATE_ACCOUNT"] = entity.CREATE_ACCOUNT;
            row["SESSION_STATE"] = entity.SESSION_STATE;
            row["USING_STATE"] = entity.USING_STATE;
            row["CURRENT_TOKEN"] = entity.CURRENT_TOKEN;
            row["CURRENT_SESSION_TRACE"] = entity.CURRENT_SESSION_TRACE;
            row["TESTING"] = entity.TESTING;
            row["TESTING_VERSION"] = entity.TESTING_VERSION;
        }

        /// <summary>
        /// 向表添加一个数据实体对应的数据行
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="table"></param>
        public static void AddToDataRow(CBT_TR_SESSION entity, DataTable table)
        {
            // The row gets the table's columns from NewRow and joins the table only through
            // Rows.Add, after all nine values are written.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }

        #endregion

        /// <summary>
        /// 考试会话识别码
        /// </summary>
        public virtual string SID
        {
			get;
			set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CREATE_TIME
        {
			get;
			set;
        }

        /// <summary>
        /// 创建账户
        /// </summary>
        public virtual string CREATE_ACCOUNT
        {
			get;
			set;
        }

        /// <summary>
        /// 会话状态
        /// </summary>
        public virtual int SESSION_STATE
        {
			get;
			set;
        }

        /// <summary>
        /// 使用状态
        /// </summary>
        public virtual int USING_STATE
        {
			get;
			set;
        }

        /// <summary>
        /// 当前作答令牌
        /// </summary>
        public virtual string CURRENT_TOKEN
        {
			get;
			set;
        }

        /// <summary>
        /// 当前会话轨迹信息
        /// </summary>
        public virtual string CURRENT_SESSION_TRACE
        {
			get;
			set;
        }

        /// <summary>
        /// 历史考试
        /// </summary>
        public virtual string TESTING
        {
			get;
			set;
        }

        /// <summary>
        /// 历史考试版本
        /// </summary>
        public virtual int TESTING_VERSION
        {
			get;
			set;
        }


    }
}
