/*
 * Provides SQLite-backed data access for test session rows stored in table CBT_TR_SESSS. It offers
 * bulk import through inherited per-row or batched helpers, export and delete by testing and
 * candidate, single-column updates keyed by SID, and loaders that map reader rows into session,
 * process and login entities. Apart from the import methods, each public method builds a SQL
 * string with named placeholders. It then hands the inherited ExecuteReaderBySql or
 * ExecuteNonQueryBySql a callback that binds the matching values on the command. Readers from the
 * export methods are returned open to the caller, while the load methods dispose theirs after
 * mapping. Candidate lists become numbered placeholders through two private helpers that must be
 * given the same list so names and values line up.
 */
#region Using Directives

using System;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

#endregion Using Directives

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// CBT_TR_SESSION EntLib SQLite 数据访问操作对象
    /// </summary>
    public class EntLibSQLiteCBTTRSessionDAO : EntLibSQLiteDAO, ICBTTRSessionDAO, ICBTRecordImport
    {
        #region 构造方法

        /// <summary>
        /// 构造方法 - EntLibSQLiteCBTTRSessionDAO
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibSQLiteCBTTRSessionDAO(string connectionString)
            : base(connectionString)
        {

        }
        #endregion 构造方法

        #region 数据导入、导出方法

        /// <summary>
        /// 分条目导入指定的CBT_TR_SESSION记录，
        /// 直接利用SQLiteCommand逐条导入数据行
        /// </summary>
        /// <param name="dataReader">CBT_TR_SESSION的IDataReader</param>
        /// <returns>导入记录的数量</returns>
        public int ImportSessionRecords(IDataReader dataReader)
        {
            // Hands the inherited per-row importer the table name and the column list from
            // TABLE_CBT_TR_SESSIONS, and returns its imported-row count unchanged.
            return this.ImportRecordsForEach(dataReader,
                "CBT_TR_SESSS",
                TABLE_CBT_TR_SESSIONS.GetFields());
        }

        /// <summary>
        /// 分批导入指定的CBT_TR_SESSION记录，
        /// 利用SQLiteTransaction批量导入数据行
        /// </summary>
        /// <param name="dataReader">CBT_TR_SESSION的IDataReader</param>
        /// <returns>导入记录的数量</returns>
        public int ImportSessionRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same table name and field list as ImportSessionRecords and differs only in
            // calling the inherited batch importer, so both import paths write the same columns.
            return this.ImportRecordsForBatch(dataReader,
                "CBT_TR_SESSS",
                TABLE_CBT_TR_SESSIONS.GetFields());
        }

        /// <summary>
        /// 根据测验（系统）编号，导出对应的CBT_TR_SESSION记录到IDataReader的实现
        /// </summary>
        /// <param name="testing">测验（系统）编号</param>
        /// <returns>导出CBT_TR_SESSION记录的IDataReader</returns>
        public IDataReader ExportSessionRecordsByTesting(string testing)
        {
            // select * returns every column of each session row, so the caller's reader exposes
            // the full row shape that the import methods expect.
            string strSql =
                "select * from CBT_TR_SESSS where TESTING=@TESTING";

            // The reader is returned without a using block, so it stays open and the caller must
            // dispose it. The callback binds TESTING on the command before the query runs.
            return this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "TESTING", DbType.String, testing);
                });
        }

        /// <summary>
        /// 根据测验（系统）编号和应试者编号集合，导出对应的CBT_TR_SESSION记录到IDataReader的实现
        /// </summary>
        /// <param name="testing">测验（系统）编号</param>
        /// <param name="candidates">应试者编号集合</param>
        /// <returns>导出CBT_TR_SESSION记录的IDataReader</returns>
        public IDataReader ExportSessionRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // A null sequence becomes an empty list so Count and indexing work below.
            // Materializing once also means the placeholder count and the bound values come from
            // the same snapshot of the candidates.
            List<string> candidateList = candidates == null ? new List<string>() : candidates.ToList();

            // The in-list is generated, not bound as one value. With three candidates the clause
            // reads "in (@CANDIDATE0,@CANDIDATE1,@CANDIDATE2)", and each placeholder gets its own
            // parameter in the callback.
            string strSql =
                "select * from CBT_TR_SESSS " +
                "where [TESTING]=@TESTING " +
                "and [CREATE_ACCOUNT] in (" + FormatCandidateParamNames(candidateList.Count) + ")";

            return this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "TESTING", DbType.String, testing);
                    // Binds CANDIDATE0, CANDIDATE1 and onward in list order, matching the
                    // placeholders produced from the same list's Count in the SQL above.
                    this.AddCandidateParams(command, candidateList);
                });
        }

        /// <summary>
        /// 根据测验（系统）编号，删除对应的CBT_TR_SESSION记录
        /// </summary>
        /// <param name="testing">测验（系统）编号</param>
        /// <returns>本次操作影响的结果数</returns>
        public int DeleteSessionRecordsByTesting(string testing)
        {
            // Removes every session row of the testing regardless of candidate; the returned count
            // is the number of rows deleted, 0 when none matched.
            string strSql =
                "delete from CBT_TR_SESSS where TESTING=@TESTING";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                         command, "TESTING", DbType.String, testing);
                });
        }

        #endregion 数据导入、导出方法

        #region 数据插入、更新、删除方法

        /// <summary>
        /// 插入测验会话
        /// </summary>
        /// <param name="entity">测验会话的数据实体</param>
        /// <returns>本次操作影响的结果数</returns>
        public int InsertSession(CBT_TR_SESSION entity)
        {
            // Only these eight columns are written. Columns such as CREATE_TIME,
            // CURRENT_ASSESSMENT and the LOGIN_ fields get whatever the table supplies for omitted
            // columns.
            string strSql =
                "insert into CBT_TR_SESSS(SID,CREATE_ACCOUNT,SESSION_STATE,USING_STATE,CURRENT_TOKEN,CURRENT_SESSION_TRACE,TESTING,TESTING_VERSION) " +
                "values (@SID,@CREATE_ACCOUNT,@SESSION_STATE,@USING_STATE,@CURRENT_TOKEN,@CURRENT_SESSION_TRACE,@TESTING,@TESTING_VERSION)";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    // Each parameter name here matches a placeholder in strSql. SESSION_STATE,
                    // USING_STATE and TESTING_VERSION are bound as Int32, and the rest as strings.
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, entity.SID);
                    this.Database.AddInParameter(
                        command, "CREATE_ACCOUNT", DbType.String, entity.CREATE_ACCOUNT);
                    this.Database.AddInParameter(
                        command, "SESSION_STATE", DbType.Int32, entity.SESSION_STATE);
                    this.Database.AddInParameter(
                        command, "USING_STATE", DbType.Int32, entity.USING_STATE);
                    this.Database.AddInParameter(
                        command, "CURRENT_TOKEN", DbType.String, entity.CURRENT_TOKEN);
                    this.Database.AddInParameter(
                        command, "CURRENT_SESSION_TRACE", DbType.String, entity.CURRENT_SESSION_TRACE);
                    this.Database.AddInParameter(
                        command, "TESTING", DbType.String, entity.TESTING);
                    this.Database.AddInParameter(
                        command, "TESTING_VERSION", DbType.Int32, entity.TESTING_VERSION);
                });
        }

        /// <summary>
        /// 更新测验会话
        /// </summary>
        /// <param name="sessionSID">测验会话内部编号</param>
        /// <param name="sessionState">测验会话的状态</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionState(string sessionSID, int sessionState)
        {
            // Changes only SESSION_STATE on the row whose SID matches. The result is 0 when no row
            // has that SID, which lets callers detect a missing session.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "SESSION_STATE=@SESSION_STATE " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                    this.Database.AddInParameter(
                        command, "SESSION_STATE", DbType.Int32, sessionState);
                });
        }

        /// <summary>
        /// 更新测验会话使用状态
        /// </summary>
        /// <param name="sessionSID">测验会话内部编号</param>
        /// <param name="usingState">测验会话的使用状态</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionUsingState(string sessionSID, int usingState)
        {
            // Same shape as UpdateSessionState, but writes USING_STATE.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "USING_STATE=@USING_STATE " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                    this.Database.AddInParameter(
                        command, "USING_STATE", DbType.Int32, usingState);
                });
        }

        /// <summary>
        /// 更新测验会话使用状态，按照条件来更新
        /// </summary>
        /// <param name="usingState">测验会话的使用状态</param>
        /// <param name="candidate">应试者唯一编号</param>
        /// <param name="assessment">测评编号</param>
        /// <param name="testing">测验（系统）编号</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionUsingStateByCondition(int usingState,
            string candidate, string assessment, string testing)
        {
            // Unlike the SID-keyed updates, this one matches on candidate, current assessment and
            // testing together, so it can change several rows or none. A row whose
            // CURRENT_ASSESSMENT is NULL never matches, because equality with NULL is not true in
            // SQL.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "USING_STATE=@USING_STATE " +
                "where CREATE_ACCOUNT=@CREATE_ACCOUNT " +
                "and CURRENT_ASSESSMENT=@CURRENT_ASSESSMENT " +
                "and TESTING=@TESTING";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    // Parameters are added in a different order from the placeholders in the SQL.
                    // They are matched by name, so the order of these calls does not matter.
                    this.Database.AddInParameter(
                        command, "CREATE_ACCOUNT", DbType.String, candidate);
                    this.Database.AddInParameter(
                        command, "CURRENT_ASSESSMENT", DbType.String, assessment);
                    this.Database.AddInParameter(
                        command, "TESTING", DbType.String, testing);
                    this.Database.AddInParameter(
                        command, "USING_STATE", DbType.Int32, usingState);
                });
        }

        /// <summary>
        /// 改变测验会话当前SessionToken
        /// </summary>
        /// <param name="sessionSID">测验会话内部编号</param>
        /// <param name="currentSessionToken">当前Session唯一标记</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionCurrentToken(string sessionSID,
            string currentSessionToken)
        {
            // Overwrites CURRENT_TOKEN for one session. LoadSessionByCurrToken and
            // LoadSessionSIDByCurrToken later find the row by this value.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "CURRENT_TOKEN=@CURRENT_TOKEN " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                    this.Database.AddInParameter(
                        command, "CURRENT_TOKEN", DbType.String, currentSessionToken);
                });
        }

        /// <summary>
        /// 设置测验会话当前SessionTrace
        /// </summary>
        /// <param name="sessionSID">测验会话内部编号</param>
        /// <param name="currentSessionTrace">当前Session痕迹</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionCurrentTrace(string sessionSID,
            string currentSessionTrace)
        {
            // Writes CURRENT_SESSION_TRACE for the row with the given SID and leaves every other
            // column unchanged.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "CURRENT_SESSION_TRACE=@CURRENT_SESSION_TRACE " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                    this.Database.AddInParameter(
                        command, "CURRENT_SESSION_TRACE", DbType.String, currentSessionTrace);
                });
        }

        /// <summary>
        /// 根据测验（系统）编号和应试者内部编号集合，
        /// 物理删除指定应试者的测验会话
        /// </summary>
        /// <param name="testing">被删除会话所属的测验（系统）唯一编号</param>
        /// <param name="candidateSIDs">被删除会话所属的应试者内部编号集合</param>
        /// <returns>本次删除影响的结果数</returns>
        public int DeleteSessionsByCandidates(string testing,
            IEnumerable<string> candidateSIDs)
        {
            string strSql;

            // An empty sequence returns 0 without running any SQL, so the delete is never issued
            // with an empty in-list. Count() and the ToList below each enumerate the sequence.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }

            // The list fixes the candidates once, so the placeholder count and the bound values
            // come from the same items.
            List<string> candidateList = candidateSIDs.ToList();

            // Uses the same placeholder scheme as ExportSessionRecordsByCandidates; two SIDs yield
            // "in (@CANDIDATE0,@CANDIDATE1)".
            strSql =
                "delete from CBT_TR_SESSS " +
                "where [TESTING]=@TESTING " +
                "and [CREATE_ACCOUNT] in (" + FormatCandidateParamNames(candidateList.Count) + ")";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                    command, "TESTING", DbType.String, testing);
                    // Must receive the same candidateList used for the placeholder count, or names
                    // and values would not line up.
                    this.AddCandidateParams(command, candidateList);
                });
        }

        /// <summary>
        /// 根据测验（系统）编号和应试者休业查询集合，
        /// 物理删除指定应试者的测验会话
        /// </summary>
        /// <param name="testing">被删除会话所属的测验（系统）唯一编号</param>
        /// <param name="candidateQuery">被删除会话所属的应试者休业查询集合</param>
        /// <returns>本次删除影响的结果数</returns>
        public int DeleteSessionsByCandidateQuery(string testing,
            string candidateQuery)
        {
            // candidateQuery is inserted verbatim between the parentheses, so it must be SQL text
            // accepted there, such as a subquery that selects account SIDs. Only TESTING is bound
            // as a parameter.
            string strSql =
                "delete from CBT_TR_SESSS " +
                "where [TESTING]=@TESTING " +
                "and [CREATE_ACCOUNT] in (" + candidateQuery + ")";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                    command, "TESTING", DbType.String, testing);
                });
        }

        /// <summary>
        /// 生成应试者编号集合对应的参数名列表
        /// </summary>
        /// <param name="count">应试者编号的数量</param>
        /// <returns>以逗号分隔的参数名列表</returns>
        private static string FormatCandidateParamNames(int count)
        {
            // For count 3 this yields "@CANDIDATE0,@CANDIDATE1,@CANDIDATE2", and for 0 an empty
            // string. The names carry the @ prefix used in SQL text, while AddCandidateParams
            // passes the bare names, as the other parameters in this class do.
            return string.Join(",",
                Enumerable.Range(0, count).Select(index => "@CANDIDATE" + index));
        }

        /// <summary>
        /// 为命令添加应试者编号集合对应的参数
        /// </summary>
        /// <param name="command">目标命令</param>
        /// <param name="candidateList">应试者编号集合</param>
        private void AddCandidateParams(DbCommand command, List<string> candidateList)
        {
            // Index i produces the name CANDIDATE plus i, the counterpart of placeholder i. The
            // list passed in must be the one whose Count was given to FormatCandidateParamNames.
            for (int index = 0; index < candidateList.Count; index++)
            {
                this.Database.AddInParameter(
                    command, "CANDIDATE" + index, DbType.String, candidateList[index]);
            }
        }

        #endregion 数据插入、更新、删除方法

        #region 数据装载方法

        /// <summary>
        /// 根据SID来装载目标CBT_TR_SESSION记录
        /// </summary>
        /// <param name="sessionSID">要装载的SID</param>
        /// <returns>指定的CBT_TR_SESSION记录</returns>
        public CBT_TR_SESSION LoadSessionBySID(string sessionSID)
        {
            // SID is the key used by all the single-row updates, so this is the load that pairs
            // with them.
            string strSql =
                "select * from CBT_TR_SESSS " +
                "where SID=@SID";

            // The using block disposes the reader once the entity has been mapped, so no reader
            // outlives this call.
            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                }))
            {
                // The returned entity is built from the reader while it is still open; after
                // return, only the mapped object remains.
                return CBT_TR_SESSION.MakeFromDataReader(dataReader);
            }
        } // public CBT_TR_SESSION LoadSessionBySID(string sessionSID)

        /// <summary>
        /// 根据当前（客户端持有）的Session唯一标记来装载目标CBT_TR_SESSION记录
        /// </summary>
        /// <param name="currToken">当前（客户端持有）的Session唯一标记</param>
        /// <returns>指定的CBT_TR_SESSION记录</returns>
        public CBT_TR_SESSION LoadSessionByCurrToken(string currToken)
        {
            // The query has no ordering or limit. If several rows share a token, which one is
            // mapped depends on row order and on MakeFromDataReader.
            string strSql =
                "select * from CBT_TR_SESSS " +
                "where CURRENT_TOKEN=@CURRENT_TOKEN";

            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                         command, "CURRENT_TOKEN", DbType.String, currToken);
                }))
            {
                return CBT_TR_SESSION.MakeFromDataReader(dataReader);
            }
        } // public CBT_TR_SESSION LoadSessionByCurrToken(string currToken)

        /// <summary>
        /// 根据当前（客户端持有）的Session唯一标记来装载对应的测验会话内部编号
        /// </summary>
        /// <param name="currToken">当前（客户端持有）的Session唯一标记</param>
        /// <returns>目标测验会话内部编号</returns>
        public string LoadSessionSIDByCurrToken(string currToken)
        {
            // Only SID is selected, which avoids reading the whole row when the caller needs just
            // the key.
            string strSql =
                "select SID from CBT_TR_SESSS " +
                "where CURRENT_TOKEN=@CURRENT_TOKEN";

            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                         command, "CURRENT_TOKEN", DbType.String, currToken);
                }))
            {
                // The loop body returns on the first row, so it acts as an if. The result is the
                // first matching SID, or null when no row matches. A NULL SID would come back as
                // an empty string, because Convert.ToString turns DBNull into one.
                while (dataReader.Read())
                {
                    return Convert.ToString(dataReader["SID"]);
                }
                return null;
            }
        } // public string LoadSessionSIDByCurrToken(string currToken)

        /// <summary>
        /// 装载指定应试者所有的测验会话
        /// </summary>
        /// <param name="testing">被装载会话所属的测验（系统）唯一编号</param>
        /// <param name="createAccountSID">被装载会话所属的应试者内部编号</param>
        /// <returns>装载到的定向应试者所有的测验会话</returns>
        public List<CBT_TR_SESSION> LoadSessionsByCreateAccountSID(string testing, string createAccountSID)
        {
            // Returns every session of one candidate within one testing, in no specified order.
            string strSql =
                "select * from CBT_TR_SESSS " +
                "where TESTING=@TESTING " +
                "and CREATE_ACCOUNT=@CREATE_ACCOUNT";

            // Parameters are bound by name, so adding CREATE_ACCOUNT before TESTING does not
            // matter.
            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "CREATE_ACCOUNT", DbType.String, createAccountSID);
                    this.Database.AddInParameter(
                        command, "TESTING", DbType.String, testing);
                }))
            {
                // Maps all rows of the reader into a list, rather than the single entity the other
                // loaders produce.
                return CBT_TR_SESSION.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据应试者ID从数据源中载入该应试者上次Session的ID
        /// </summary>
        /// <returns>上次测验的SessionID</returns>
        public string LoadLastSessionSIDByCreateAccountSIDAndMaxCreateTime(string testing, string createAccountSID)
        {
            // Descending CREATE_TIME puts the most recently created session first. There is no
            // limit, so the value returned depends on SQLValue.MakeFieldFromDataReader reading SID
            // from the front of this result.
            string strSql =
                "select SID from CBT_TR_SESSS " +
                "where TESTING=@TESTING " +
                "and CREATE_ACCOUNT=@CREATE_ACCOUNT " +
                "order by CREATE_TIME desc";

            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "CREATE_ACCOUNT", DbType.String, createAccountSID);
                    this.Database.AddInParameter(
                        command, "TESTING", DbType.String, testing);
                }))
            {
                // The reader is disposed when the using block exits, after the SID field has been
                // read.
                return Util.SQLValue.MakeFieldFromDataReader<string>(dataReader, "SID");
            }
        }

        /// <summary>
        /// 根据应试者SID和指定的状态装载第一个CBT_TR_SESSION记录
        /// 创建顺序，升序排序，取第一条
        /// </summary>
        /// <param name="createAccountSID">应试者在系统中的唯一标识符</param>
        /// <param name="state">会话状态</param>
        /// <returns>查找到的目标CBT_TR_SESSION记录</returns>
        public CBT_TR_SESSION LoadFirstSessionByCreateAccountSIDAndStateOrderByCRTime(
            string testing, string createAccountSID, int state)
        {
            // Ascending order with limit 1 picks the earliest-created session in the given state.
            // With sessions created at 09:00 and 10:00, both in state 2, a call with state 2
            // returns the 09:00 one. Ties on CREATE_TIME have no defined order.
            string strSql =
                "select * from CBT_TR_SESSS " +
                "where TESTING=@TESTING " +
                "and CREATE_ACCOUNT=@CREATE_ACCOUNT " +
                "and SESSION_STATE=@SESSION_STATE " +
                "order by CREATE_TIME asc " +
                "limit 1";

            // All three values are bound by name, matching the three placeholders in the where
            // clause.
            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "CREATE_ACCOUNT", DbType.String, createAccountSID);
                    this.Database.AddInParameter(
                        command, "SESSION_STATE", DbType.Int32, state);
                    this.Database.AddInParameter(
                        command, "TESTING", DbType.String, testing);
                }))
            {
                return CBT_TR_SESSION.MakeFromDataReader(dataReader);
            }
        } // public CBT_TR_SESSION LoadFirstSessionByCreateAccountSIDAndStateOrderByCRTime(string testing, string createAccountSID, int state)

        #endregion 数据装载方法

        #region 测验会话考试进程 ---- 数据访问逻辑
        /// <summary>
        /// 更新指定会话的会话考试进程
        /// </summary>
        /// <param name="entity">会话考试进程对象</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionProcess(CBT_TR_SESSION_PROCESS entity)
        {
            // Only the two assessment columns change. The row is chosen by entity.SESSION, which
            // is bound as SID, so the process entity's session field must hold the session's SID.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "CURRENT_ASSESSMENT=@CURRENT_ASSESSMENT," +
                "CURRENT_APPLY_ASSESSMENT=@CURRENT_APPLY_ASSESSMENT " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, entity.SESSION);
                    this.Database.AddInParameter(
                        command, "CURRENT_ASSESSMENT", DbType.String, entity.CURRENT_ASSESSMENT);
                    this.Database.AddInParameter(
                        command, "CURRENT_APPLY_ASSESSMENT", DbType.String, entity.CURRENT_APPLY_ASSESSMENT);
                });
        }

        /// <summary>
        /// 根据会话编号装载指定会话的会话考试进程
        /// </summary>
        /// <param name="sessionSID">会话编号</param>
        /// <returns>会话考试进程对象</returns>
        public CBT_TR_SESSION_PROCESS LoadSessionProcessBySessionSID(string sessionSID)
        {
            // Selecting just these three columns gives MakeFromDataReader the fields of a process
            // entity instead of the whole session row.
            string strSql =
                "select " +
                "SID,CURRENT_ASSESSMENT,CURRENT_APPLY_ASSESSMENT " +
                "from CBT_TR_SESSS " +
                "where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                }))
            {
                return CBT_TR_SESSION_PROCESS.MakeFromDataReader(dataReader);
            }
        } // public CBT_TR_SESSION_PROCESS LoadSessionProcessBySessionSID(string sessionSID)
        #endregion 测验会话考试进程 ---- 数据访问逻辑

        #region 测验会话登录 ---- 数据操作逻辑
        /// <summary>
        /// 更新指定会话的会话登录状态
        /// </summary>
        /// <param name="entity">会话登录对象</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionLogin(CBT_TR_SESSION_LOGIN entity)
        {
            // LOGIN_LAST_COMM_TIME is set by getdate() inside the SQL, not by a bound parameter,
            // so the time comes from the SQL side rather than from the application clock.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "LOGIN_STATE=@LOGIN_STATE," +
                "LOGIN_ADDRESS=@LOGIN_ADDRESS," +
                "LOGIN_LAST_COMM_TIME=getdate() " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, entity.SESSION);
                    // LOGIN_STATE passes through SQLValue.FromInt before binding, unlike
                    // UpdateSessionLoginState, which binds its int directly.
                    this.Database.AddInParameter(
                        command, "LOGIN_STATE", DbType.Int32, SQLValue.FromInt(entity.LOGIN_STATE));
                    this.Database.AddInParameter(
                        command, "LOGIN_ADDRESS", DbType.String, entity.LOGIN_ADDRESS);
                });
        }

        /// <summary>
        /// 更新指定会话的会话登录状态
        /// </summary>
        /// <param name="sessionSID">会话SID</param>
        /// <param name="loginState">登录状态</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionLoginState(string sessionSID, int loginState)
        {
            // Changes only LOGIN_STATE and leaves LOGIN_ADDRESS and the last communication time as
            // they were, unlike UpdateSessionLogin.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "LOGIN_STATE=@LOGIN_STATE " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                    this.Database.AddInParameter(
                        command, "LOGIN_STATE", DbType.Int32, loginState);
                });
        }

        /// <summary>
        /// 更新指定会话的会话登录状态，登录地址
        /// </summary>
        /// <param name="sessionSID">会话SID</param>
        /// <param name="loginAddress">登录地址</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionLoginAddress(string sessionSID, string loginAddress)
        {
            // Changes only LOGIN_ADDRESS for the session with the given SID.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "LOGIN_ADDRESS=@LOGIN_ADDRESS " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                    this.Database.AddInParameter(
                        command, "LOGIN_ADDRESS", DbType.String, loginAddress);
                });
        }

        /// <summary>
        /// 更新指定会话的最后一条通讯记录的时间为当前服务器的时间
        /// </summary>
        /// <param name="sessionSID">会话SID</param>
        /// <returns>本次操作影响的结果数</returns>
        public int UpdateSessionLoginLastCommTimeWithCurrentTime(string sessionSID)
        {
            // Refreshes only the last communication time, again using getdate() inside the SQL
            // rather than a parameter value.
            string strSql =
                "update CBT_TR_SESSS " +
                "set " +
                "LOGIN_LAST_COMM_TIME=getdate() " +
                "where SID=@SID";

            return this.ExecuteNonQueryBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                });
        }
        /// <summary>
        /// 根据SessionSID装载指定会话的登录状态
        /// </summary>
        /// <param name="sessionSID">会话SID</param>
        /// <returns>会话登录对象</returns>
        public CBT_TR_SESSION_LOGIN LoadSessionLoginBySessionSID(string sessionSID)
        {
            // Reads just the SID and the three login columns, the shape that
            // CBT_TR_SESSION_LOGIN.MakeFromDataReader maps.
            string strSql =
                "select " +
                    "SID,LOGIN_STATE,LOGIN_ADDRESS,LOGIN_LAST_COMM_TIME " +
                "from CBT_TR_SESSS " +
                "where SID=@SID";

            using (IDataReader dataReader = this.ExecuteReaderBySql(strSql,
                (command) =>
                {
                    this.Database.AddInParameter(
                        command, "SID", DbType.String, sessionSID);
                }))
            {
                // The login entity is mapped while the reader is open, and the using block then
                // disposes the reader.
                return CBT_TR_SESSION_LOGIN.MakeFromDataReader(dataReader);
            }
        } // public CBT_TR_SESSION_LOGIN LoadSessionLoginBySessionSID(string sessionSID)

        #endregion 测验会话登录 ---- 数据操作逻辑
    }
}
