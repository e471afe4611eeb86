#region 程序集引用
//系统默认引用
using System.Collections.Generic;
using System.Text;
using System.Data;

//框架文件
using TelleRio.SubSystem.CBT.DAL.Util;
#endregion

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    /// <summary>
    /// WELSAVIO_CBT_TESTING_CANDIDATE项目关联考生表的数据实体接口类
    /// </summary>
    public class WELSAVIO_CBT_TESTING_CANDIDATE
    {
        #region 字段私有变量定义
        /// <summary>
        /// 考试编号
        /// </summary>
        private string m_TESTING; 
        /// <summary>
        /// 考生身份证
        /// </summary>
        private string m_CANDIDATE;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造方法
        /// </summary>
        public WELSAVIO_CBT_TESTING_CANDIDATE()
        {

        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="testing">考试编号</param>
        /// <param name="candidate">考生身份证</param>
        public WELSAVIO_CBT_TESTING_CANDIDATE(string testing, string candidate)
        {
            // Both values go through the virtual properties rather than the private fields, so a
            // subclass override of TESTING or CANDIDATE also runs during construction.
            TESTING = testing;
            CANDIDATE = candidate;
        }
        
        #endregion

        #region 公用方法

        /// <summary>
        /// 从指定的<see cref="IDataReader"/>中读取数据，初始化NCRE_CBT_TESTING_CANDIDATE对象。
        /// </summary>
        /// <param name="reader">类型：<see cref="IDataReader"/> <see cref="IDataReader"/>对象</param>
        /// <returns>类型：<see cref="TALVEVEX.WELSAVIO.CBT.DAL.Entity.WELSAVIO_CBT_TESTING_CANDIDATE"/> WELSAVIO_CBT_TESTING_CANDIDATE</returns>
        public static WELSAVIO_CBT_TESTING_CANDIDATE ReadFromDataReader(IDataReader reader)
        {
            // Reads the row the reader is already on and never calls Read itself, so callers must
            // advance the reader first, as the two Make methods do.
            WELSAVIO_CBT_TESTING_CANDIDATE entityMake = new WELSAVIO_CBT_TESTING_CANDIDATE();
            // Columns are looked up by name, so their order in the query does not matter, but a
            // result set that lacks CANDIDATE or TESTING makes the indexer fail.
            entityMake.CANDIDATE = SQLValue.GetString(reader["CANDIDATE"]);
            // Both columns pass through SQLValue.GetString, which decides what a database NULL
            // becomes.
            entityMake.TESTING = SQLValue.GetString(reader["TESTING"]);
            return entityMake;
        }

        /// <summary>
        /// 从指定的<see cref="IDataReader"/>中读取数据，初始化NCRE_CBT_TESTING_CANDIDATE对象。
        /// </summary>
        /// <param name="reader">类型：<see cref="IDataReader"/> <see cref="IDataReader"/>对象</param>
        /// <returns>类型：<see cref="WELSAVIO_CBT_TESTING_CANDIDATE"/> WELSAVIO_CBT_TESTING_CANDIDATE实例</returns>
        public static WELSAVIO_CBT_TESTING_CANDIDATE MakeFromDataReader(IDataReader reader)
        {
            WELSAVIO_CBT_TESTING_CANDIDATE entityMake = null;
            // Only the first row is consumed. On an empty result Read returns false and the method
            // returns null, and any further rows are left unread.
            if (reader.Read())
            {
                entityMake = ReadFromDataReader(reader);
            }
            return entityMake;
        }

        /// <summary>
        /// 从指定的<see cref="IDataReader"/>中读取数据，初始化NCRE_CBT_TESTING_CANDIDATE列表。
        /// </summary>
        /// <param name="reader">类型：<see cref="IDataReader"/> <see cref="IDataReader"/>对象</param>
        /// <returns>类型：<see cref="List{T}"/> WELSAVIO_CBT_TESTING_CANDIDATE列表</returns>
        public static List<WELSAVIO_CBT_TESTING_CANDIDATE> MakeAllFromDataReader(IDataReader reader)
        {
            // The list is created before reading, so an empty result gives an empty list rather
            // than null, unlike MakeFromDataReader.
            List<WELSAVIO_CBT_TESTING_CANDIDATE> lstEntityMake = new List<WELSAVIO_CBT_TESTING_CANDIDATE>();
            // Each Read moves forward one row, so three rows give three entities in reader order.
            // The reader ends exhausted but is not closed here.
            while (reader.Read())
            {
                lstEntityMake.Add(ReadFromDataReader(reader));
            }
            return lstEntityMake;
        }
        #endregion

        #region 集中属性
        /// <summary>
        /// 考试编号
        /// </summary>
        public virtual string TESTING { get { return this.m_TESTING; } set { this.m_TESTING = value; } }
        /// <summary>
        /// 考生身份证
        /// </summary>
        public virtual string CANDIDATE { get { return this.m_CANDIDATE; } set { this.m_CANDIDATE = value; } }
        #endregion
    }
}
