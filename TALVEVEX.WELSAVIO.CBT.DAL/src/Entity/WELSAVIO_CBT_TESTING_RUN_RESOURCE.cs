#region 程序集引用
//系统默认引用
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
//框架文件
using TelleRio.SubSystem.CBT.DAL.Util;
#endregion

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    /// <summary>
    /// WELSAVIO_CBT_TESTING_RUN_RESOURCE运行资源表的数据实体接口类
    /// </summary>
    public class WELSAVIO_CBT_TESTING_RUN_RESOURCE
    {
        #region 字段私有变量定义
        /// <summary>
        /// 主键
        /// </summary>
        private string m_SID;
        /// <summary>
        /// 考试编号
        /// </summary>
        private string m_TESTING;
        /// <summary>
        /// 资源名称
        /// </summary>
        private string m_NAME;
        /// <summary>
        /// 资源类型
        /// </summary>
        private int m_TYPE;
        /// <summary>
        /// 资源
        /// </summary>
        private byte[] m_CONTENT = null;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造方法
        /// </summary>
        public WELSAVIO_CBT_TESTING_RUN_RESOURCE()
        {

        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="sid">主键</param>
        /// <param name="testing">考试编号</param>
        /// <param name="name">资源名称</param>
        /// <param name="type">资源类型</param>
        /// <param name="content">资源</param>
        public WELSAVIO_CBT_TESTING_RUN_RESOURCE(string sid, string testing, string name, int type, byte[] content)
        {
            // Each argument goes through its virtual property. Content is kept as the same array
            // reference, so later changes to the caller's array show through CONTENT.
            SID = sid;
            TESTING = testing;
            NAME = name;
            TYPE = type;
            CONTENT = content;
        }
        #endregion
        #region 公用方法

        /// <summary>
        /// 从指定的<see cref="IDataReader"/>中读取数据，初始化NCRE_CBT_TESTING_RUN_RESOURCE对象。
        /// </summary>
        /// <param name="reader">类型：<see cref="IDataReader"/> <see cref="IDataReader"/>对象</param>
        /// <returns>类型：<see cref="TALVEVEX.WELSAVIO.CBT.DAL.Entity.WELSAVIO_CBT_TESTING_RUN_RESOURCE"/> WELSAVIO_CBT_TESTING_RUN_RESOURCE</returns>
        public static WELSAVIO_CBT_TESTING_RUN_RESOURCE ReadFromDataReader(IDataReader reader)
        {
            // Column names are collected first so that CONTENT is read only when the query
            // selected it. A query that leaves that column out still maps, and CONTENT then keeps
            // its null default.
            List<String> collist = new List<string> { };
            // FieldCount is the number of columns in the current result set. For example, a query
            // selecting SID, TESTING, NAME and TYPE yields four names and no CONTENT entry.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                collist.Add(reader.GetName(i));
            }
            WELSAVIO_CBT_TESTING_RUN_RESOURCE entityMake = new WELSAVIO_CBT_TESTING_RUN_RESOURCE();
            // Unlike CONTENT, these four columns are required, and a result set missing any of
            // them makes the name indexer fail.
            entityMake.SID = SQLValue.GetString(reader["SID"]);
            entityMake.TESTING = SQLValue.GetString(reader["TESTING"]);
            entityMake.NAME = SQLValue.GetString(reader["NAME"]);
            entityMake.TYPE = SQLValue.GetInt(reader["TYPE"]);
            // List.Contains compares strings with ordinal, case-sensitive equality, so a column
            // reported under a differently cased name is not matched and CONTENT stays null.
            if (collist.Contains("CONTENT"))
            {
                entityMake.CONTENT = SQLValue.GetBinary(reader["CONTENT"]);
            }
            return entityMake;
        }

        /// <summary>
        /// 从指定的<see cref="IDataReader"/>中读取数据，初始化NCRE_CBT_TESTING_RUN_RESOURCE对象。
        /// </summary>
        /// <param name="reader">类型：<see cref="IDataReader"/> <see cref="IDataReader"/>对象</param>
        /// <returns>类型：<see cref="WELSAVIO_CBT_TESTING_RUN_RESOURCE"/> WELSAVIO_CBT_TESTING_RUN_RESOURCE实例</returns>
        public static WELSAVIO_CBT_TESTING_RUN_RESOURCE MakeFromDataReader(IDataReader reader)
        {
            WELSAVIO_CBT_TESTING_RUN_RESOURCE entityMake = null;
            // Only the first row is read, and an empty result returns null. ReadFromDataReader
            // rebuilds its column list on every call.
            if (reader.Read())
            {
                entityMake = ReadFromDataReader(reader);
            }
            return entityMake;
        }

        /// <summary>
        /// 从指定的<see cref="IDataReader"/>中读取数据，初始化NCRE_CBT_TESTING_RUN_RESOURCE列表。
        /// </summary>
        /// <param name="reader">类型：<see cref="IDataReader"/> <see cref="IDataReader"/>对象</param>
        /// <returns>类型：<see cref="List{T}"/> WELSAVIO_CBT_TESTING_RUN_RESOURCE列表</returns>
        public static List<WELSAVIO_CBT_TESTING_RUN_RESOURCE> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBT_TESTING_RUN_RESOURCE> lstEntityMake = new List<WELSAVIO_CBT_TESTING_RUN_RESOURCE>();
            // The column-name scan in ReadFromDataReader repeats for every row, so ten rows of
            // five columns means fifty GetName calls. When no rows come back the result is an
            // empty list, not null.
            while (reader.Read())
            {
                lstEntityMake.Add(ReadFromDataReader(reader));
            }
            return lstEntityMake;
        }
        #endregion

        #region 集中属性
        /// <summary>
        /// 主键
        /// </summary>
        public virtual string SID { get { return this.m_SID; } set { this.m_SID = value; } }
        /// <summary>
        /// 考试编号
        /// </summary>
        public virtual string TESTING { get { return this.m_TESTING; } set { this.m_TESTING = value; } }
        /// <summary>
        /// 资源名称
        /// </summary>
        public virtual string NAME { get { return this.m_NAME; } set { this.m_NAME = value; } }
        /// <summary>
        /// 资源类型
        /// </summary>
        public virtual int TYPE { get { return this.m_TYPE; } set { this.m_TYPE = value; } }
        /// <summary>
        /// 资源
        /// </summary>
        public virtual byte[] CONTENT { get { return this.m_CONTENT; } set { this.m_CONTENT = value; } }
        #endregion
    }
}
