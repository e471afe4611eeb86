/*
 * Represents one publish-log record of a testing and maps reader rows to instances. Reading works
 * as for the other entities. ReadFromDataReader copies the current row's six columns,
 * MakeFromDataReader consumes one row or returns null, and MakeAllFromDataReader collects every
 * remaining row into a list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    /// <summary>
    /// 一套试卷的发布记录日志
    /// </summary>
    public class WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY
    {
        /// <summary>
        /// Leaves every field at its default, so CREATE_TIME is DateTime.MinValue until it is set.
        /// ReadFromDataReader fills all six fields afterwards.
        /// </summary>
        public WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY()
        {

        }

        /// <summary>
        /// The parameter order is sid, testing, createTime, name, hashCode, report. Four of these
        /// are plain strings passed by position, so swapping them still compiles and puts values in
        /// the wrong fields.
        /// </summary>
        public WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY(string sid, string testing, DateTime createTime, string name,
            string hashCode, string report)
        {
            SID = sid;
            TESTING = testing;
            CREATE_TIME = createTime;
            NAME = name;
            HASHCODE = hashCode;
            REPORT = report;
        }

        public static WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY ReadFromDataReader(IDataReader reader)
        {
            // Each column is read by name through SQLValue, so the result set must contain SID,
            // TESTING, CREATE_TIME, NAME, HASHCODE and REPORT. Otherwise the indexer throws.
            WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY entry = new WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY();
            entry.SID = SQLValue.GetString(reader["SID"]);
            entry.TESTING = SQLValue.GetString(reader["TESTING"]);
            entry.CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]);
            entry.NAME = SQLValue.GetString(reader["NAME"]);
            entry.HASHCODE = SQLValue.GetString(reader["HASHCODE"]);
            entry.REPORT = SQLValue.GetString(reader["REPORT"]);
            return entry;
        }

        public static WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY MakeFromDataReader(IDataReader reader)
        {
            // Returns null when no row is available. When a row exists, the reader is advanced by
            // exactly one row.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        public static List<WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY> MakeAllFromDataReader(IDataReader reader)
        {
            // An empty result set gives an empty list rather than null, so callers can enumerate
            // it without a check.
            List<WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY> entries = new List<WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY>();
            while (reader.Read())
            {
                entries.Add(ReadFromDataReader(reader));
            }
            return entries;
        }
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
        /// 所属考试
        /// </summary>
        private string m_TESTING;
        /// <summary>
        /// 所属考试
        /// </summary>
        public virtual string TESTING
        {
            get { return m_TESTING; }
            set { m_TESTING = value; }
        }

        /// <summary>
        /// 记录生成时间
        /// </summary>
        private DateTime m_CREATE_TIME;
        /// <summary>
        /// 记录生成时间
        /// </summary>
        public virtual DateTime CREATE_TIME
        {
            get { return m_CREATE_TIME; }
            set { m_CREATE_TIME = value; }
        }

        /// <summary>
        /// 记录名称
        /// </summary>
        private string m_NAME;
        /// <summary>
        /// 记录名称
        /// </summary>
        public string NAME
        {
            get { return m_NAME; }
            set { m_NAME = value; }
        }

        /// <summary>
        /// 文件HASHCODE，用来判断是否改变过
        /// </summary>
        private string m_HASHCODE;
        /// <summary>
        /// 文件HASHCODE，用来判断是否改变过
        /// </summary>
        public virtual string HASHCODE
        {
            get { return m_HASHCODE; }
            set { m_HASHCODE = value; }
        }

        /// <summary>
        /// XML格式的Report
        /// </summary>
        private string m_REPORT;
        /// <summary>
        /// XML格式的Report
        /// </summary>
        public virtual string REPORT
        {
            get { return m_REPORT; }
            set { m_REPORT = value; }
        }

    }
}
