/*
 * Reads and writes session action rows in CBT_TR_SESSION_ACTIONS on SQL Server, through the base
 * class's Enterprise Library Database. Every action belongs to a session through SESSION and
 * carries a SESSION_TRACE value. Lookups by testing or by candidate reach actions through a single
 * subquery on CBT_TR_SESSIONS, filtered on TESTING and CREATE_ACCOUNT. Import uses base helpers,
 * exports return an open reader, and loads build entity lists. The class has no update method, so
 * actions are only inserted, read and deleted.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 企业库MSSQL数据库的CBT测试运行会话活动操作类。
    /// </summary>
    public class EntLibMSSQLCBTTRSessionActionDAO : EntLibMSSQLDAO, ICBTTRSessionActionDAO
    {
        #region CBT测试运行会话活动操作类构造函数

        /// <summary>
        /// <para>构造函数。</para>
        /// <para>根据连接字符串创建相应的企业库MSSQL数据库对象实例。</para>
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibMSSQLCBTTRSessionActionDAO(String connectionString) : base(connectionString) { }

        #endregion

        #region 办证数据导入导出删操作：录入、获取、删除

        /* 接口声明请参考：ICBTRecordImport */

        /// <summary>
        /// 导入会话活动记录集合。
        /// </summary>
        /// <param name="dataReader">数据记录流</param>
        /// <returns>已录入的记录数量</returns>
        public int ImportSessionActionRecords(IDataReader dataReader)
        {
            // Row-by-row import through the base helper, using the table name and the columns from
            // TABLE_CBT_TR_SESSION_ACTIONS.
            return ImportRecordsForEach(dataReader, "CBT_TR_SESSION_ACTIONS", TABLE_CBT_TR_SESSION_ACTIONS.GetFields());
        }

        /// <summary>
        /// 使用批次插入，导入会话活动记录集合。
        /// </summary>
        /// <param name="dataReader">数据记录流</param>
        /// <returns>已录入的记录数量</returns>
        public int ImportSessionActionRecordsForBatch(IDataReader dataReader)
        {
            // Batch variant with the same table name and column list as the row-by-row import.
            return ImportRecordsForBatch(dataReader, "CBT_TR_SESSION_ACTIONS", TABLE_CBT_TR_SESSION_ACTIONS.GetFields());
        }

        /// <summary>
        /// 获取会话活动记录集合，按测验检索。
        /// </summary>
        /// <param name="testing">测验会话活动的测验SID</param>
        /// <returns>数据记录流</returns>
        public IDataReader ExportSessionActionRecordsByTesting(String testing)
        {
            //查询记录
            String queryString = "select * from CBT_TR_SESSION_ACTIONS where SESSION in "
                + "(select SID from CBT_TR_SESSIONS where TESTING=@TESTING)";
            // Only @TESTING is bound. The reader stays open, and the caller must dispose it.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(queryCmd);
        }

        /// <summary>
        /// 获取会话活动记录集合，按测验、测验会话考生检索。
        /// </summary>
        /// <param name="testing">测验会话活动的测验SID</param>
        /// <param name="candidates">测验会话考生账号集合</param>
        /// <returns>数据记录流</returns>
        public IDataReader ExportSessionActionRecordsByCandidates(String testing, IEnumerable<String> candidates)
        {
            //查询记录
            String queryString = "select * from CBT_TR_SESSION_ACTIONS where SESSION in "
                + "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null")
                + "))";
            // For an empty candidate set the list becomes in (null), which matches nothing, so an
            // empty reader comes back rather than a syntax error. Candidate accounts are embedded
            // as text.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(queryCmd);
        }

        /// <summary>
        /// 删除会话活动记录集合，按测验检索。
        /// </summary>
        /// <param name="testing">测验会话活动的测验SID</param>
        /// <returns>已删除的记录数量</returns>
        public int DeleteSessionActionRecordsByTesting(String testing)
        {
            //删除记录
            String queryString = "delete from CBT_TR_SESSION_ACTIONS where SESSION in "
                + "(select SID from CBT_TR_SESSIONS where TESTING=@TESTING)";
            // Deletes the actions of every session in the testing and returns the number of rows
            // removed.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(queryCmd);
        }

        #endregion

        #region 办证数据原子级操作：插入、更新、删除、提取

        /* 接口声明请参考：ICBTRecordAtomOperation */

        /* 提示：增删操作不推荐在DAO中打开事务。 */

        /// <summary>
        /// 插入会话活动对象。
        /// </summary>
        /// <param name="entity">测试运行会话活动数据对象</param>
        /// <returns>影响到的行数</returns>
        public int InsertSessionAction(CBT_TR_SESSION_ACTION entity)
        {
            // The caller supplies the SID, and all five columns are written. Keeping SID unique is
            // left to the caller and the table.
            string queryString_Add = "insert into CBT_TR_SESSION_ACTIONS(SID,FAMILY_CODE,PARAM_CONTENT,SESSION_TRACE,SESSION) "
                                    + "values(@SID,@FAMILY_CODE,@PARAM_CONTENT,@SESSION_TRACE,@SESSION)";
            DbCommand cmd_Add = GetSqlStringCommand(Database, queryString_Add);
            Database.AddInParameter(cmd_Add, "SID", DbType.String, entity.SID);
            Database.AddInParameter(cmd_Add, "FAMILY_CODE", DbType.String, entity.FAMILY_CODE);
            Database.AddInParameter(cmd_Add, "PARAM_CONTENT", DbType.String, entity.PARAM_CONTENT);
            Database.AddInParameter(cmd_Add, "SESSION_TRACE", DbType.String, entity.SESSION_TRACE);
            Database.AddInParameter(cmd_Add, "SESSION", DbType.String, entity.SESSION);
            // Returns the number of rows inserted.
            return Database.ExecuteNonQuery(cmd_Add);
        }

        /// <summary>
        /// 按考生账号集合删除会话活动。
        /// </summary>
        /// <param name="testing">测验SID</param>
        /// <param name="candidateSIDs">考生账号集合</param>
        /// <returns>影响到的行数</returns>
        public int DeleteSessionActionsByCandidates(String testing, IEnumerable<String> candidateSIDs)
        {
            //是否需要
            if (candidateSIDs.Count() == 0) return 0;

            //拼接查询语句：CREATE_ACCOUNT in ('1', '2', '3')
            String queryString = "delete from CBT_TR_SESSION_ACTIONS where SESSION in "
                + "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + SQLHelper.FormatParamsToString(candidateSIDs)
                + "))";

            // The early return of 0 for an empty set keeps an empty in () out of the SQL sent to
            // the server.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(queryCmd);
        }

        /// <summary>
        /// 按考生账号集合查询删除会话活动。
        /// </summary>
        /// <param name="testing">测验SID</param>
        /// <param name="candidateQuery">考生账号集合查询</param>
        /// <returns>影响到的行数</returns>
        public int DeleteSessionActionsByCandidateQuery(String testing, String candidateQuery)
        {
            //拼接查询语句
            String queryString = "delete from CBT_TR_SESSION_ACTIONS where SESSION in "
                + "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + candidateQuery
                + "))";

            // candidateQuery is inserted as SQL text inside in ( ). It must produce account values
            // and may use no bound parameter except @TESTING.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(queryCmd);
        }

        /// <summary>
        /// 提取会话活动对象集合。
        /// </summary>
        /// <param name="sessionSID">指定的考试会话</param>
        /// <returns>会话活动对象集合</returns>
        public List<CBT_TR_SESSION_ACTION> LoadSessionActionsBySessionSID(String sessionSID)
        {
            String queryString_Get = "select * from CBT_TR_SESSION_ACTIONS where SESSION=@SESSION";
            DbCommand cmd_Get = GetSqlStringCommand(Database, queryString_Get);
            Database.AddInParameter(cmd_Get, "SESSION", DbType.String, sessionSID);
            // The full result is read into a list before the reader is disposed, so the caller
            // gets no open reader.
            using (IDataReader dataReader = Database.ExecuteReader(cmd_Get))
            {
                //返回对象集合
                return CBT_TR_SESSION_ACTION.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 加载会话活动对象集合。
        /// </summary>
        /// <param name="sessionSID">指定的考试会话</param>
        /// <param name="sessionTraceSID">会话活动集合的轨迹标记</param>
        /// <returns>会话活动对象集合</returns>
        public List<CBT_TR_SESSION_ACTION> LoadSessionActionsByTraceSID(String sessionSID, String sessionTraceSID)
        {
            // Filters on both the session and the trace, so the same trace SID under another
            // session is not returned.
            String queryString_Get = "select * from CBT_TR_SESSION_ACTIONS where SESSION=@SESSION and SESSION_TRACE=@SESSION_TRACE";
            DbCommand cmd_Get = GetSqlStringCommand(Database, queryString_Get);
            Database.AddInParameter(cmd_Get, "SESSION", DbType.String, sessionSID);
            Database.AddInParameter(cmd_Get, "SESSION_TRACE", DbType.String, sessionTraceSID);
            using (IDataReader dataReader = Database.ExecuteReader(cmd_Get))
            {
                //返回对象集合
                return CBT_TR_SESSION_ACTION.MakeAllFromDataReader(dataReader);
            }
        }

        #endregion
    }
}
