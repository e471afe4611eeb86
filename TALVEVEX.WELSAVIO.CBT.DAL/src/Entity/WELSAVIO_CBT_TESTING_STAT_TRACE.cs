/*
 * Holds one stored trace of a testing statistic, one object per database row: the testing it
 * belongs to, its creator and creation time, a creation flag, the organisation code and role, and
 * the report text. Objects come either from the eight-argument constructor or from a data reader.
 * ReadFromDataReader maps the current row's columns by name onto the properties, and
 * MakeFromDataReader and MakeAllFromDataReader advance the reader and call it for one row or for
 * every remaining row. None of the methods closes the reader, so the caller stays responsible for
 * disposing it.
 */
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using System;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    /// <summary>
    /// 一次考试统计的痕迹信息
    /// </summary>
    public class WELSAVIO_CBT_TESTING_STAT_TRACE
    {
        /// <summary>
        /// 构造一个空的考试统计痕迹。
        /// </summary>
        public WELSAVIO_CBT_TESTING_STAT_TRACE()
        {
        }

        /// <summary>
        /// 用指定的各字段值构造考试统计痕迹。
        /// </summary>
        public WELSAVIO_CBT_TESTING_STAT_TRACE(string sid, string testing, string creator, DateTime createTime, int createFlag, string orgCode, int orgRole, string report)
        {
            // Each argument is stored as given, with no checks, so null strings are kept.
            SID = sid;
            TESTING = testing;
            CREATOR = creator;
            CREATE_TIME = createTime;
            CREATE_FLAG = createFlag;
            ORG_CODE = orgCode;
            ORG_ROLE = orgRole;
            REPORT = report;
        }

        private string _SID;
        /// <summary>
        /// SID
        /// </summary>
        public virtual string SID
        {
            get { return _SID; }
            set { _SID = value; }
        }

        private string _TESTING;
        /// <summary>
        /// 考试的SID。
        /// </summary>
        public virtual string TESTING
        {
            get { return _TESTING; }
            set { _TESTING = value; }
        }

        private string _CREATOR;
        /// <summary>
        /// 创建者的SID。
        /// </summary>
        public virtual string CREATOR
        {
            get { return _CREATOR; }
            set { _CREATOR = value; }
        }

        private DateTime _CREATE_TIME;
        /// <summary>
        /// 创建时间。
        /// </summary>
        public virtual DateTime CREATE_TIME
        {
            get { return _CREATE_TIME; }
            set { _CREATE_TIME = value; }
        }

        private int _CREATE_FLAG;
        /// <summary>
        /// 创建二进制标记。
        /// </summary>
        public virtual int CREATE_FLAG
        {
            get { return _CREATE_FLAG; }
            set { _CREATE_FLAG = value; }
        }

        private string _ORG_CODE;
        /// <summary>
        /// 所属性组织或部门的机构代码。
        /// </summary>
        public virtual string ORG_CODE
        {
            get { return _ORG_CODE; }
            set { _ORG_CODE = value; }
        }

        private int _ORG_ROLE;
        /// <summary>
        /// 发起统计的组织或部门的角色。
        /// </summary>
        public virtual int ORG_ROLE
        {
            get { return _ORG_ROLE; }
            set { _ORG_ROLE = value; }
        }

        private string _REPORT;
        /// <summary>
        /// 统计报表。
        /// </summary>
        public virtual string REPORT
        {
            get { return _REPORT; }
            set { _REPORT = value; }
        }

        #region 通用方法

        /// <summary>
        /// 从数据读取器初始化实体。
        /// </summary>
        /// <param name="reader">数据读取器。</param>
        /// <returns>用数据读取器初始化的实体。</returns>
        public static WELSAVIO_CBT_TESTING_STAT_TRACE ReadFromDataReader(IDataReader reader)
        {
            // The reader must already be positioned on a row, and the column names must match the
            // property names exactly; a missing column makes the indexer fail. Converting each
            // column value, including any database null, is left to the SQLValue helpers.
            return new WELSAVIO_CBT_TESTING_STAT_TRACE()
            {
                SID = SQLValue.GetString(reader["SID"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                CREATOR = SQLValue.GetString(reader["CREATOR"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                CREATE_FLAG = SQLValue.GetInt(reader["CREATE_FLAG"]),
                ORG_CODE = SQLValue.GetString(reader["ORG_CODE"]),
                ORG_ROLE = SQLValue.GetInt(reader["ORG_ROLE"]),
                REPORT = SQLValue.GetString(reader["REPORT"]),
            };
        }

            /// <summary>
            /// 从DataReader中创建单个对象。
            /// </summary>
            /// <param name="reader">DataReader对象。</param>
            /// <returns>创建的对象。</returns>
            public static WELSAVIO_CBT_TESTING_STAT_TRACE MakeFromDataReader(IDataReader reader)
            {
                // Only one Read is made, so the first row is returned and any later rows stay
                // unread on the reader. A reader with no rows gives null.
                if (reader.Read())
                {
                    return WELSAVIO_CBT_TESTING_STAT_TRACE.ReadFromDataReader(reader);
                }
                else
                {
                    return null;
                }
            }

        /// <summary>
        /// 从DataReader中创建对象并装填到列表中。
        /// </summary>
        /// <param name="reader">DataReader对象</param>
        /// <returns>装填了对象的列表。</returns>
        public static System.Collections.Generic.List<WELSAVIO_CBT_TESTING_STAT_TRACE> MakeAllFromDataReader(IDataReader reader)
        {
            System.Collections.Generic.List<WELSAVIO_CBT_TESTING_STAT_TRACE> list = new System.Collections.Generic.List<WELSAVIO_CBT_TESTING_STAT_TRACE>();
            // Every remaining row is read from the reader's current position. For example, if
            // MakeFromDataReader already consumed the first of three rows, this returns the other
            // two, and an exhausted reader gives an empty list.
            while (reader.Read())
            {
                list.Add(WELSAVIO_CBT_TESTING_STAT_TRACE.ReadFromDataReader(reader));
            }
            return list;
        }

        #endregion
    }
}
