/*
 * Maps session records between data rows and a plain object with one property per column.
 * ReadFromDataReader converts the reader's current row through SQLValue, so the caller must
 * already have called Read. MakeFromDataReader and MakeAllFromDataReader advance the reader
 * themselves and return the first row or all remaining rows. WriteToDataRow copies the properties
 * back under the same column names, and AddToDataRow appends the filled row to a table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// 会话记录
    /// </summary>
    public class CBT_TR_SESSION_ACTION
    {
        #region Constructors

        /// <summary>
        /// Needed by the object initializer in ReadFromDataReader.
        /// </summary>
        public CBT_TR_SESSION_ACTION()
        {
        }

        public CBT_TR_SESSION_ACTION(string sid, DateTime createTime, string familyCode, string paramContent, string sessionTrace, string session)
        {
            this.SID = sid;
            this.CREATE_TIME = createTime;
            this.FAMILY_CODE = familyCode;
            this.PARAM_CONTENT = paramContent;
            this.SESSION_TRACE = sessionTrace;
            this.SESSION = session;
        }

        #endregion

        #region ReadFromDataReader()

        /// <summary>
        /// Reads the six columns by name, so a reader without any one of them fails here.
        /// </summary>
        public static CBT_TR_SESSION_ACTION ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_SESSION_ACTION()
            {
                SID = SQLValue.GetString(reader["SID"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                FAMILY_CODE = SQLValue.GetString(reader["FAMILY_CODE"]),
                PARAM_CONTENT = SQLValue.GetString(reader["PARAM_CONTENT"]),
                SESSION_TRACE = SQLValue.GetString(reader["SESSION_TRACE"]),
                SESSION = SQLValue.GetString(reader["SESSION"])
            };
        }

        public static CBT_TR_SESSION_ACTION MakeFromDataReader(IDataReader reader)
        {
            // Returns null when no row remains; only one row is consumed, and any rows after it
            // stay unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_SESSION_ACTION> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_SESSION_ACTION> eps = new List<CBT_TR_SESSION_ACTION>();
            // An empty reader yields an empty list, never null.
            while (reader.Read())
            {
                eps.Add(ReadFromDataReader(reader));
            }
            return eps;
        }

        #endregion

        #region WriteToDataRow()

        /// <summary>
        /// The row must contain all six columns by these names; values are assigned as they are.
        /// </summary>
        public static void WriteToDataRow(CBT_TR_SESSION_ACTION entity, DataRow row)
        {
            row["SID"] = entity.SID;
            row["CREATE_TIME"] = entity.CREATE_TIME;
            row["FAMILY_CODE"] = entity.FAMILY_CODE;
            row["PARAM_CONTENT"] = entity.PARAM_CONTENT;
            row["SESSION_TRACE"] = entity.SESSION_TRACE;
            row["SESSION"] = entity.SESSION;
        }

        public static void AddToDataRow(CBT_TR_SESSION_ACTION entity, DataTable table)
        {
            // NewRow takes the table's schema, but the row belongs to the table only after
            // Rows.Add.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }

        #endregion

        #region Properties

        public virtual string SID { get; set; }

        public virtual DateTime CREATE_TIME { get; set; }

        public virtual string FAMILY_CODE { get; set; }

        public virtual string PARAM_CONTENT { get; set; }

        public virtual string SESSION_TRACE { get; set; }

        public virtual string SESSION { get; set; }
        #endregion
    }
}
