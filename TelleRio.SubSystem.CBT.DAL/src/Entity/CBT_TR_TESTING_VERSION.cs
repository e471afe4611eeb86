/*
 * Builds testing-version entities from data reader rows in the same way as the exam entity.
 * ReadFromDataReader converts the current row's columns through SQLValue. MakeFromDataReader moves
 * to the first row and reads only that one, and MakeAllFromDataReader turns every remaining row
 * into a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_TESTING_VERSION object for NHibernate mapped table 'CBT_TR_TESTING_VERSION'.
    /// </summary>
    public class CBT_TR_TESTING_VERSION
    {
        #region Constructors

        public CBT_TR_TESTING_VERSION() { }

        public CBT_TR_TESTING_VERSION(string sid, DateTime createTime, string testing, int seq, string content)
        {
            this.SID = sid;
            this.CREATE_TIME = createTime;
            this.TESTING = testing;
            this.SEQ = seq;
            this.CONTENT = content;
        }

        #endregion

        /// <summary>
        /// Does not move the reader, so it needs a prior Read that returned true. SEQ goes through
        /// SQLValue.GetInt, CREATE_TIME through GetDateTime, and the other columns through
        /// GetString.
        /// </summary>
        public static CBT_TR_TESTING_VERSION ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_TESTING_VERSION()
            {
                SID = SQLValue.GetString(reader["SID"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                SEQ = SQLValue.GetInt(reader["SEQ"]),
                CONTENT = SQLValue.GetString(reader["CONTENT"]),
            };
        }

        public static CBT_TR_TESTING_VERSION MakeFromDataReader(IDataReader reader)
        {
            // Returns null when there is no row, and rows after the first stay unread.
            return (reader.Read() ? ReadFromDataReader(reader) : null);
        }

        public static List<CBT_TR_TESTING_VERSION> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_TESTING_VERSION> versionListTemp = new List<CBT_TR_TESTING_VERSION>();

            // Loops until Read returns false, so an empty result gives an empty list. Rows come
            // back in reader order and are not sorted by SEQ here.
            while (reader.Read())
            {
                versionListTemp.Add(CBT_TR_TESTING_VERSION.ReadFromDataReader(reader));
            }

            return versionListTemp;
        }

        #region CBT_TR_TESTING_VERSION properties

        /// <summary>
        /// SID.
        /// </summary>
        public virtual string SID { get; set; }

        /// <summary>
        /// CREATE TIME.
        /// </summary>
        public virtual DateTime CREATE_TIME { get; set; }

        /// <summary>
        /// TESTING.
        /// </summary>
        public virtual string TESTING { get; set; }

        /// <summary>
        /// SEQ.
        /// </summary>
        public virtual int SEQ { get; set; }

        /// <summary>
        /// CONTENT.
        /// </summary>
        public virtual string CONTENT { get; set; }

        #endregion
    }
}
