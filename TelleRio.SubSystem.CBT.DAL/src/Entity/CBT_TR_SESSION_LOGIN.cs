/*
 * A mutable entity for one session-login row, with mapping helpers between ADO.NET rows and the
 * entity. ReadFromDataReader converts the current reader row through SQLValue, so database nulls
 * become null, int.MinValue or DateTime.MinValue. MakeFromDataReader and MakeAllFromDataReader
 * advance the reader themselves before calling ReadFromDataReader. WriteToDataRow and AddToDataRow
 * go the other way and need a DataTable that already has the SID, LOGIN_STATE, LOGIN_ADDRESS and
 * LOGIN_LAST_COMM_TIME columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// 会话登录实体类
    /// </summary>
    public class CBT_TR_SESSION_LOGIN
    {
        #region 属性
        /// <summary>
        /// 会话编号
        /// </summary>
        public virtual string SESSION { get; set; }
        /// <summary>
        /// 登录状态
        /// </summary>
        /// <see cref="CBT_TR_SESSION_LOGIN_STATE"/>
        public virtual int LOGIN_STATE { get; set; }
        /// <summary>
        /// 登录地址
        /// </summary>
        public virtual string LOGIN_ADDRESS { get; set; }
        /// <summary>
        /// 最近通讯时间
        /// </summary>
        public virtual DateTime LOGIN_LAST_COMM_TIME { get; set; }
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public CBT_TR_SESSION_LOGIN()
        {
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="session">会话编号</param>
        /// <param name="loginState">登录状态</param>
        /// <param name="loginAddress">登录地址</param>
        /// <param name="loginLastCommTime">最近通讯时间</param>
        public CBT_TR_SESSION_LOGIN(string session,
            int loginState,
            string loginAddress,
            DateTime loginLastCommTime)
        {
            // Copies the four values as given, with no conversion or null check.
            this.SESSION = session;
            this.LOGIN_STATE = loginState;
            this.LOGIN_ADDRESS = loginAddress;
            this.LOGIN_LAST_COMM_TIME = loginLastCommTime;
        }
        #endregion

        #region 数据映射
        /// <summary>
        /// 根据DataRecord创建一个对象
        /// </summary>
        /// <param name="reader">数据结果</param>
        /// <returns>实体</returns>
        public static CBT_TR_SESSION_LOGIN ReadFromDataReader(IDataReader reader)
        {
            CBT_TR_SESSION_LOGIN entity = new CBT_TR_SESSION_LOGIN();
            // The SESSION property is stored in the SID column, not in a column named SESSION;
            // WriteToDataRow uses the same mapping.
            entity.SESSION = SQLValue.GetString(reader["SID"]);
            // A NULL LOGIN_STATE becomes int.MinValue and a NULL LOGIN_LAST_COMM_TIME becomes
            // DateTime.MinValue, because neither property type can hold null.
            entity.LOGIN_STATE = SQLValue.GetInt(reader["LOGIN_STATE"]);
            entity.LOGIN_ADDRESS = SQLValue.GetString(reader["LOGIN_ADDRESS"]);
            entity.LOGIN_LAST_COMM_TIME = SQLValue.GetDateTime(reader["LOGIN_LAST_COMM_TIME"]);
            return entity;
        }

        /// <summary>
        /// 将reader转换为对象（该对象类）
        /// </summary>
        /// <param name="reader">reader</param>
        /// <returns>对象</returns>
        public static CBT_TR_SESSION_LOGIN MakeFromDataReader(IDataReader reader)
        {
            // Reads at most one row; an empty result gives null, and any later rows stay unread in
            // the reader.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 将reader转换为对象（该对象类）集合
        /// </summary>
        /// <param name="reader">reader</param>
        /// <returns>对象</returns>
        public static List<CBT_TR_SESSION_LOGIN> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_SESSION_LOGIN> slist = new List<CBT_TR_SESSION_LOGIN>();
            // Reads to the end of the result, so the reader is exhausted afterwards; an empty
            // result gives an empty list, not null.
            while (reader.Read())
            {
                slist.Add(CBT_TR_SESSION_LOGIN.ReadFromDataReader(reader));
            }
            return slist;
        }
        /// <summary>
        /// 将对象写为DataRow的属性组
        /// </summary>
        /// <param name="entity">对象</param>
        /// <param name="row">数据行</param>
        public static void WriteToDataRow(CBT_TR_SESSION_LOGIN entity, DataRow row)
        {
            // Values are written unchanged, not run through SQLValue.From* conversions, so an
            // int.MinValue state or a DateTime.MinValue time is stored as that value rather than
            // as a database null.
            row["SID"] = entity.SESSION;
            row["LOGIN_STATE"] = entity.LOGIN_STATE;
            row["LOGIN_ADDRESS"] = entity.LOGIN_ADDRESS;
            row["LOGIN_LAST_COMM_TIME"] = entity.LOGIN_LAST_COMM_TIME;
        }
        /// <summary>
        /// 将对象作为一行添加到DataTable中
        /// </summary>
        /// <param name="entity">对象</param>
        /// <param name="table">数据表</param>
        public static void AddToDataRow(CBT_TR_SESSION_LOGIN entity, DataTable table)
        {
            // NewRow only creates a row with the table's schema; it stays detached until Rows.Add.
            // Writing to a column the table lacks throws ArgumentException before the row is
            // added.
            DataRow row = table.NewRow();
            CBT_TR_SESSION_LOGIN.WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }
        #endregion
    }
}
