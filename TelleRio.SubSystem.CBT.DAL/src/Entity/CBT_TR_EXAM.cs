/*
 * Maps rows from a data reader onto exam entities whose properties match the table's columns. It
 * can read one row, or every remaining row into a list, and it can pull the SID values out of a
 * set of entities. ReadFromDataReader converts the current row through SQLValue. Both Make methods
 * call Read before converting, so callers pass a freshly executed reader and close it themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_EXAM object for NHibernate mapped table 'CBT_TR_EXAM'.
    /// </summary>
    public class CBT_TR_EXAM
    {
        /// <summary>
        /// Column names for building queries. ReadFromDataReader uses its own string literals
        /// instead, and CREATE_TIME has no constant, so renaming a column means editing both
        /// places.
        /// </summary>
        public const string FIELD_SID = "SID";
        public const string FIELD_NAME = "NAME";
        public const string FIELD_CODE = "CODE";
        public const string FIELD_AUTHOR = "AUTHOR";
        public const string FIELD_USING_STATE = "USING_STATE";
        public const string FIELD_ICON_DATA_NAME = "ICON_DATA_NAME";

        #region Constructors

        public CBT_TR_EXAM() { }

        public CBT_TR_EXAM(string sid, DateTime createTime, string name, string code, string iconDataName, string author, int usingState)
        {
            this.SID = sid;
            this.CREATE_TIME = createTime;
            this.NAME = name;
            this.CODE = code;
            this.ICON_DATA_NAME = iconDataName;
            this.AUTHOR = author;
            this.USING_STATE = usingState;
        }

        #endregion

        /// <summary>
        /// Converts the row the reader is already on and never calls Read itself, so it must only
        /// follow a Read that returned true.
        /// </summary>
        public static CBT_TR_EXAM ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_EXAM()
            {
                SID = SQLValue.GetString(reader["SID"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                CODE = SQLValue.GetString(reader["CODE"]),
                ICON_DATA_NAME = SQLValue.GetString(reader["ICON_DATA_NAME"]),
                AUTHOR = SQLValue.GetString(reader["AUTHOR"]),
                USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
            };
        }

        public static CBT_TR_EXAM MakeFromDataReader(IDataReader reader)
        {
            // Reads at most one row: it returns null when the result set is empty and leaves any
            // further rows unread on the reader.
            return (reader.Read() ? ReadFromDataReader(reader) : null);
        }

        public static List<CBT_TR_EXAM> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_EXAM> examList = new List<CBT_TR_EXAM>();

            // Each Read moves to the next row, so an empty result gives an empty list, not null,
            // and entities keep the reader's row order.
            while (reader.Read())
            {
                examList.Add(CBT_TR_EXAM.ReadFromDataReader(reader));
            }

            return examList;
        }

        public static List<string> GetSIDs(IEnumerable<CBT_TR_EXAM> entities)
        {
            List<string> sids = new List<string>();
            // Keeps input order and duplicates. A null sequence, or a null entity in it, throws
            // NullReferenceException.
            foreach (var entity in entities)
            {
                sids.Add(entity.SID);
            }
            return sids;
        }

        #region CBT_TR_EXAM properties

        /// <summary>
        /// SID.
        /// </summary>
        public virtual string SID { get; set; }

        /// <summary>
        /// CREATE TIME.
        /// </summary>
        public virtual DateTime CREATE_TIME { get; set; }

        /// <summary>
        /// NAME.
        /// </summary>
        public virtual string NAME { get; set; }

        /// <summary>
        /// CODE.
        /// </summary>
        public virtual string CODE { get; set; }

        /// <summary>
        /// ICON_DATA_NAME.
        /// </summary>
        public virtual string ICON_DATA_NAME { get; set; }

        /// <summary>
        /// AUTHOR.
        /// </summary>
        public virtual string AUTHOR { get; set; }

        /// <summary>
        /// USING_STATE.
        /// </summary>
        public virtual int USING_STATE { get; set; }

        #endregion
    }
}
