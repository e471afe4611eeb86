/*
 * Holds one row of the testing table and maps it from an ADO.NET data reader. ReadFromDataReader
 * copies the columns of the current row. MakeFromDataReader advances to and reads only the first
 * row, while MakeAllFromDataReader reads every remaining row. Both advance the reader themselves,
 * so a caller that calls Read first skips a row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TelleRio.Biz.Model;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    /// <summary>
    /// 考试:考试对象实体(TESTING)
    /// </summary>
    public class WELSAVIO_CBT_TESTING
    {
        /// <summary>
        /// Stamps CREATE_TIME with the local clock so a new record has a creation time. The
        /// five-argument constructor does not chain here and takes the time from its caller
        /// instead.
        /// </summary>
        public WELSAVIO_CBT_TESTING()
        {
            CREATE_TIME = DateTime.Now;
        }

        public WELSAVIO_CBT_TESTING(string sid, string exam, DateTime createTime, string name, string code)
        {
            SID = sid;
            EXAM = exam;
            CREATE_TIME = createTime;
            NAME = name;
            CODE = code;
        }

        #region "Static Methods"
        public static WELSAVIO_CBT_TESTING ReadFromDataReader(IDataReader reader)
        {
            // Built with the default constructor, whose DateTime.Now value is then overwritten by
            // the stored CREATE_TIME.
            WELSAVIO_CBT_TESTING entity = new WELSAVIO_CBT_TESTING();

            entity.SID = SQLValue.GetString(reader["SID"]);
            entity.EXAM = SQLValue.GetString(reader["EXAM"]);
            entity.CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]);
            entity.NAME = SQLValue.GetString(reader["NAME"]);
            entity.CODE = SQLValue.GetString(reader["CODE"]);
            return entity;
        }

        public static WELSAVIO_CBT_TESTING MakeFromDataReader(IDataReader reader)
        {
            // Returns null when the reader has no row, and any rows after the first are left
            // unread.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        public static List<WELSAVIO_CBT_TESTING> MakeAllFromDataReader(IDataReader reader)
        {
            // Returns an empty list, never null, when no rows remain.
            List<WELSAVIO_CBT_TESTING> entityList = new List<WELSAVIO_CBT_TESTING>();
            // Each call to Read moves to the next row, so each row yields one entity and the list
            // keeps the reader's order.
            while (reader.Read())
            {
                entityList.Add(ReadFromDataReader(reader));
            }
            return entityList;
        }
        #endregion

        /// <summary>
        /// 主键具有唯一性
        /// </summary>
        private string m_SID;
        /// <summary>
        /// 主键具有唯一性
        /// </summary>
        public virtual string SID
        {
            get { return m_SID; }
            set { m_SID = value; }
        }
        /// <summary>
        /// 考试
        /// </summary>
        private string m_EXAM;
        /// <summary>
        /// 考试
        /// </summary>
        public virtual string EXAM
        {
            get { return m_EXAM; }
            set { m_EXAM = value; }
        }
        /// <summary>
        /// 创建时间，是记录创建时间，非考试时间
        /// </summary>
        private DateTime m_CREATE_TIME;
        /// <summary>
        /// 创建时间，是记录创建时间，非考试时间
        /// </summary>
        public virtual DateTime CREATE_TIME
        {
            get { return m_CREATE_TIME; }
            set { m_CREATE_TIME = value; }
        }
        private string m_NAME;
        public virtual string NAME
        {
            get { return m_NAME; }
            set { m_NAME = value; }
        }
        private string m_CODE;
        public virtual string CODE
        {
            get { return m_CODE; }
            set { m_CODE = value; }
        }
    }


}
