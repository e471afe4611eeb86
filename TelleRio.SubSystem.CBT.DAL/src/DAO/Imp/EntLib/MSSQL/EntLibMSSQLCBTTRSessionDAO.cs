/*
 * Maps rows of the CBT_TR_SESSIONS table on SQL Server to and from session entities, using the
 * Enterprise Library Database object inherited from EntLibMSSQLDAO. Each method builds a text
 * command with GetSqlStringCommand, binds named input parameters, and then either executes it for
 * a row count or returns a reader. One table row holds three views: the core session fields, the
 * progress columns (CURRENT_ASSESSMENT, CURRENT_APPLY_ASSESSMENT) and the login columns, and each
 * view has its own group of read and write methods. Queries that filter by a list of candidates
 * share two private helpers, which must produce matching parameter names. Methods that build
 * entities dispose their reader, while export methods hand the open reader to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 针对MSSQL实现的CBT_TR_SESSIONDAO
    /// </summary>
    public class EntLibMSSQLCBTTRSessionDAO : EntLibMSSQLDAO, ICBTTRSessionDAO, ICBTRecordImport
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibMSSQLCBTTRSessionDAO(string connectionString)
            : base(connectionString)
        { }

        #region ICBTDataImport 成员

        /// <summary>
        /// 导入来自IDataReader的数据[循环单条记录插入]
        /// </summary>
        /// <param name="dataReader">数据源IDataReader</param>
        /// <returns>受影响的记录数</returns>
        public int ImportSessionRecords(IDataReader dataReader)
        {
            // Both import methods pass the same table name and the field list from
            // Struct.TABLE_CBT_TR_SESSIONS. The inherited helper decides how rows are copied, and
            // its count is returned unchanged.
            return ImportRecordsForEach(dataReader, "CBT_TR_SESSIONS", Struct.TABLE_CBT_TR_SESSIONS.GetFields());
        }

        /// <summary>
        /// 导入来自IDataReader的数据[批量存储大块数据到DB中]
        /// </summary>
        /// <param name="dataReader">数据源IDataReader</param>
        /// <returns>受影响的记录数</returns>
        public int ImportSessionRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same table and field list as the row-by-row import, so a change to the
            // column set in Struct.TABLE_CBT_TR_SESSIONS affects both import paths together.
            return ImportRecordsForBatch(dataReader, "CBT_TR_SESSIONS", Struct.TABLE_CBT_TR_SESSIONS.GetFields());
        }

        #endregion

        #region ICBTDataExport 成员

        /// <summary>
        /// 导出指定项目组指定考试安排的会话记录
        /// </summary>
        /// <param name="testing">考试安排的SID</param>        
        /// <returns>会话IDataReader</returns>
        public IDataReader ExportSessionRecordsByTesting(string testing)
        {
            // Selects every column of every session that belongs to the given testing, with no
            // ordering.
            string sqlCommand = "select * from CBT_TR_SESSIONS where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            // The reader is returned open and is not wrapped in using, so the caller owns it and
            // must dispose it. Disposing it here would hand back a closed reader.
            return Database.ExecuteReader(dbCommand);
        }

        /// <summary>
        /// 导出指定项目组安排的指定考生集合于指定考试记录
        /// </summary>
        /// <param name="testing">考试安排的SID</param>        
        /// <param name="candidates">考生SID集合</param>
        /// <returns>会话IDataReader</returns>
        public IDataReader ExportSessionRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // The sequence is materialised once, so the count and the values used for names and
            // parameters come from one enumeration. A lazy sequence enumerated twice could yield
            // different items.
            List<string> candidateList = candidates.ToList();
            // An empty list yields the literal NULL, making the clause "in (NULL)", which matches
            // no row because comparison with NULL is never true. The empty string from
            // FormatInListParameterNames would give "in ()", which SQL Server rejects. Three
            // candidates give "@CREATE_ACCOUNT0,@CREATE_ACCOUNT1,@CREATE_ACCOUNT2".
            string inList = candidateList.Count == 0 ? "NULL" : FormatInListParameterNames("CREATE_ACCOUNT", candidateList.Count);
            string sqlCommand = "select * from CBT_TR_SESSIONS where [TESTING]=@TESTING"
                + " and [CREATE_ACCOUNT] in (" + inList + ")";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // Adds one parameter per candidate. An empty list adds none, which fits the NULL
            // literal above because the SQL then references no list parameters.
            AddInListParameters(dbCommand, "CREATE_ACCOUNT", candidateList);

            // As with ExportSessionRecordsByTesting, the caller owns and must dispose the returned
            // reader. An empty candidate list gives a reader with no rows.
            return Database.ExecuteReader(dbCommand);
        }

        private static string FormatInListParameterNames(string prefix, int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = "@" + prefix + i;
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Binds values[i] to the name prefix+i, the same index that FormatInListParameterNames
        /// uses, so both must be called with the same prefix and the same list order. The name is
        /// written without "@", like every other parameter name in this class.
        /// </summary>
        private void AddInListParameters(DbCommand dbCommand, string prefix, List<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                Database.AddInParameter(dbCommand, prefix + i, DbType.String, values[i]);
            }
        }


        #endregion

        #region IDataDeletable 成员
        /// <summary>
        /// 删除指定项目组指定考试的会话记录
        /// </summary>
        /// <param name="testing">考试安排的SID</param>
        /// <returns>受影响的记录数</returns>
        public int DeleteSessionRecordsByTesting(string testing)
        {
            // Removes every session row of the testing. The returned count is the number of rows
            // deleted, or 0 when none match.
            string sqlCommand = "delete from CBT_TR_SESSIONS where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            // The caller gets the count only. No other table is touched by this command.
            return Database.ExecuteNonQuery(dbCommand);
        }

        #endregion

        #region CBT_TR_SESSIONDAO成员

        /// <summary>
        /// 插入一个新的EntityCBTSession，返回影响的记录条数
        /// </summary>
        /// <param name="entity">EntityCBTSession实例</param>
        /// <returns>影响的记录条数</returns>
        public int InsertSession(CBT_TR_SESSION entity)
        {
            // Columns not listed here, such as the progress and login columns, get the table's
            // default or NULL. They are filled later by UpdateSessionProcess and the login update
            // methods.
            string sqlCommand = "insert into CBT_TR_SESSIONS(" +
                "SID," +
                "CREATE_ACCOUNT," +
                "SESSION_STATE," +
                "USING_STATE," +
                "CURRENT_TOKEN,CURRENT_SESSION_TRACE,TESTING,TESTING_VERSION" +
                ") " +
                "values (" +
                "@SID," +
                "@CREATE_ACCOUNT," +
                "@SESSION_STATE," +
                "@USING_STATE," +
                "@CURRENT_TOKEN,@CURRENT_SESSION_TRACE,@TESTING,@TESTING_VERSION" +
                ")";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);

            // Parameters are bound by name, so their order here need not follow the column order
            // in the SQL text.
            Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
            Database.AddInParameter(dbCommand, "CREATE_ACCOUNT", DbType.String, entity.CREATE_ACCOUNT);
            Database.AddInParameter(dbCommand, "SESSION_STATE", DbType.Int32, entity.SESSION_STATE);
            Database.AddInParameter(dbCommand, "USING_STATE", DbType.Int32, entity.USING_STATE);
            Database.AddInParameter(dbCommand, "CURRENT_TOKEN", DbType.String, entity.CURRENT_TOKEN);
            Database.AddInParameter(dbCommand, "CURRENT_SESSION_TRACE", DbType.String, entity.CURRENT_SESSION_TRACE);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCommand, "TESTING_VERSION", DbType.Int32, entity.TESTING_VERSION);

            // Returns 1 for a successful single-row insert. A duplicate or constraint failure
            // raises an exception from ExecuteNonQuery rather than returning 0.
            return Database.ExecuteNonQuery(dbCommand);
        }


        /// <summary>
        /// 改变一个CBTSession的SessionState
        /// </summary>
        /// <param name="sessionSID">StudentCBTSession的SID</param>
        /// <param name="sessionState">要改变为的值</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionState(string sessionSID, int sessionState)
        {
            // Changes at most the rows with this SID. A result of 0 means no session had that SID.
            string sqlCommand = "update CBT_TR_SESSIONS set SESSION_STATE=@SESSION_STATE where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);
            Database.AddInParameter(dbCommand, "SESSION_STATE", DbType.Int32, sessionState);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 改变一个CBTSession的UsingState
        /// </summary>
        /// <param name="sessionSID">StudentCBTSession的SID</param>
        /// <param name="usingState">要改变为的值</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionUsingState(string sessionSID, int usingState)
        {
            string sqlCommand = "update CBT_TR_SESSIONS set USING_STATE=@USING_STATE where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);
            Database.AddInParameter(dbCommand, "USING_STATE", DbType.Int32, usingState);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Unlike the SID-based updates, this can change many rows: every session of the candidate
        /// in the testing whose CURRENT_ASSESSMENT equals the given assessment. Rows whose
        /// CURRENT_ASSESSMENT is still NULL, for example before UpdateSessionProcess has written
        /// it, never match the equality.
        /// </summary>
        public int UpdateSessionUsingStateByCondition(int usingState, string candidate,string assessment, string testing)
        {
            string sqlCommand = "update CBT_TR_SESSIONS set USING_STATE=@USING_STATE " +
                "where CREATE_ACCOUNT=@CREATE_ACCOUNT and CURRENT_ASSESSMENT=@CURRENT_ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "CREATE_ACCOUNT", DbType.String, candidate);
            Database.AddInParameter(dbCommand, "CURRENT_ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "USING_STATE", DbType.Int32, usingState);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 改变一个CBTSession的Token
        /// </summary>
        /// <param name="sessionSID">StudentCBTSession的SID</param>
        /// <param name="currentSessionToken">要改变为的值</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionCurrentToken(string sessionSID, string currentSessionToken)
        {
            // Changing the token changes what LoadSessionByCurrToken and LoadSessionSIDByCurrToken
            // find for both the old and the new value.
            string sqlCommand = "update CBT_TR_SESSIONS set CURRENT_TOKEN=@CURRENT_TOKEN where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);
            Database.AddInParameter(dbCommand, "CURRENT_TOKEN", DbType.String, currentSessionToken);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 改变一个CBTSession的CurrentTrace
        /// </summary>
        /// <param name="sessionSID">StudentCBTSession的SID</param>
        /// <param name="currentSessionTrace">要改变为的值</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionCurrentTrace(string sessionSID, string currentSessionTrace)
        {
            // Follows the same pattern as the other single-column updates: one column is set, the
            // row is found by SID, and the affected row count is returned.
            string sqlCommand = "update CBT_TR_SESSIONS set CURRENT_SESSION_TRACE=@CURRENT_SESSION_TRACE where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);
            Database.AddInParameter(dbCommand, "CURRENT_SESSION_TRACE", DbType.String, currentSessionTrace);

            return Database.ExecuteNonQuery(dbCommand);
        }


        /// <summary>
        /// 删除指定项目组安排的指定考生的考试记录
        /// </summary>
        /// <param name="testing">考试安排的SID</param>
        /// <param name="candidateSIDs">候选人SID集合</param>
        /// <returns>影响的记录条数</returns>
        public int DeleteSessionsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty list returns 0 before any command is built, so no "in ()" SQL is ever sent.
            // The export method handles the same case with a NULL literal instead.
            List<string> candidateList = candidateSIDs.ToList();
            if (candidateList.Count == 0)
            {
                return 0;
            }

            string sqlCommand = "delete from CBT_TR_SESSIONS where [TESTING]=@TESTING"
                + " and [CREATE_ACCOUNT] in (" + FormatInListParameterNames("CREATE_ACCOUNT", candidateList.Count) + ")";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            AddInListParameters(dbCommand, "CREATE_ACCOUNT", candidateList);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除指定项目组安排的考生集合中的考试记录
        /// </summary>
        /// <param name="testing">考试安排的SID</param>
        /// <param name="candidateQuery">候选人SID查询字句</param>
        /// <returns>影响的记录条数</returns>
        public int DeleteSessionsByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is inserted into the SQL text as it stands, not as a parameter. It
            // must therefore be SQL that is valid inside the parentheses, such as a single-column
            // select or a comma-separated list of literals. Only TESTING is bound.
            string sqlCommand = "delete from CBT_TR_SESSIONS where [TESTING]=@TESTING"
                + " and [CREATE_ACCOUNT] in (" + candidateQuery + ")";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCommand);
        }


        /// <summary>
        /// 加载指定SID的EntityCBTSession
        /// </summary>
        /// <param name="sessionSID">EntityCBTSession的SID号</param>
        /// <returns>指定的EntityCBTSession</returns>
        public CBT_TR_SESSION LoadSessionBySID(string sessionSID)
        {
            // Selects all columns for the one session whose SID matches. The entity mapper reads
            // them by the table's column names.
            string sqlCommand = "select * from CBT_TR_SESSIONS where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);

            // The using block disposes the reader after the entity is built, so MakeFromDataReader
            // must read everything it needs before it returns.
            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_SESSION.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 加载当前指定CurrentToken的EntityCBTSession
        /// </summary>
        /// <param name="currToken">当前的CurrentToken</param>
        /// <returns>指定的EntityCBTSession</returns>
        public CBT_TR_SESSION LoadSessionByCurrToken(string currToken)
        {
            // The query has no ordering, so if several rows share a token, the row that comes back
            // depends on MakeFromDataReader and on the order in which SQL Server returns rows.
            string sqlCommand = "select * from CBT_TR_SESSIONS where CURRENT_TOKEN=@CURRENT_TOKEN";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "CURRENT_TOKEN", DbType.String, currToken);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_SESSION.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 加载当前指定CurrentToken的EntityCBTSession的SID
        /// </summary>
        /// <param name="currToken">当前的CurrentToken</param>
        /// <returns>SID</returns>
        public string LoadSessionSIDByCurrToken(string currToken)
        {
            string sqlCommand = "select SID from CBT_TR_SESSIONS where CURRENT_TOKEN=@CURRENT_TOKEN";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "CURRENT_TOKEN", DbType.String, currToken);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                // The loop body returns on the first row, so it runs at most once. When several
                // rows match, only the first one is used.
                while (dataReader.Read())
                {
                    return Convert.ToString(dataReader["SID"]);
                }
            }
            // Reached only when the query returns no row, so null signals a token that matches no
            // session.
            return null;
        }

        /// <summary>
        /// 加载指定项目组下指定CreateAccountSID的所有EntityCBTSession
        /// </summary>
        /// <param name="testing">考试安排SID</param>
        /// <param name="createAccountSID">创建人SID</param>
        /// <returns>指定的所有EntityCBTSession</returns>
        public List<CBT_TR_SESSION> LoadSessionsByCreateAccountSID(string testing, string createAccountSID)
        {
            // Filters on both testing and candidate, so sessions of the same candidate in other
            // testings are excluded.
            string sqlCommand = "select * from CBT_TR_SESSIONS where TESTING=@TESTING and CREATE_ACCOUNT=@CREATE_ACCOUNT";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "CREATE_ACCOUNT", DbType.String, createAccountSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                // Builds one entity per row through MakeAllFromDataReader. The list is complete
                // before the reader is disposed.
                return CBT_TR_SESSION.MakeAllFromDataReader(dataReader);
            }
        }


        /// <summary>
        /// 取出指定项目组安排的指定考生的最后一条会话记录
        /// </summary>
        /// <param name="testing">项目组安排的SID</param>
        /// <param name="createAccountSID">考生的SID</param>
        /// <returns>SessionSID</returns>
        public string LoadLastSessionSIDByCreateAccountSIDAndMaxCreateTime(string testing, string createAccountSID)
        {
            // Sorting by CREATE_TIME in descending order puts the newest session first. The
            // returned value is whatever SQLValue.MakeFieldFromDataReader reads for the SID column
            // from this ordered reader.
            string sqlCommand = "select SID from CBT_TR_SESSIONS where TESTING=@TESTING and CREATE_ACCOUNT=@CREATE_ACCOUNT"
                + " order by CREATE_TIME desc";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "CREATE_ACCOUNT", DbType.String, createAccountSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return SQLValue.MakeFieldFromDataReader<string>(dataReader, "SID");
            }
        }

        /// <summary>
        /// 加载一个指定项目组安排的指定考生SID和指定状态的最新创建的CBTSession
        /// </summary>
        /// <param name="testing">指定项目组安排</param>
        /// <param name="createAccountSID">指定考生SID</param>
        /// <param name="state">指定状态</param>
        /// <returns>CBTSession</returns>
        public CBT_TR_SESSION LoadFirstSessionByCreateAccountSIDAndStateOrderByCRTime(string testing, string createAccountSID,int state)
        {
            // "top 1" with CREATE_TIME in ascending order selects the earliest-created session of
            // the candidate in the testing that has the given SESSION_STATE. With no match the
            // reader is empty.
            string sqlCommand = "select top 1 * from CBT_TR_SESSIONS where TESTING=@TESTING and CREATE_ACCOUNT=@CREATE_ACCOUNT"
                + " and SESSION_STATE=@SESSION_STATE order by CREATE_TIME asc";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "CREATE_ACCOUNT", DbType.String, createAccountSID);
            Database.AddInParameter(dbCommand, "SESSION_STATE", DbType.Int32, state);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                // The entity is built while the reader is still open, then the reader is disposed
                // on the way out.
                return CBT_TR_SESSION.MakeFromDataReader(dataReader);
            }
        }
        #endregion

        #region CBT_TR_SESSION_PROCESSDAO成员

        /// <summary>
        /// 更新会话进度数据
        /// </summary>
        /// <param name="entity">会话进度数据实体</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionProcess(CBT_TR_SESSION_PROCESS entity)
        {
            // Writes only the two progress columns of an existing session row. The row is found by
            // entity.SESSION, which holds the session SID, not a separate process key.
            string sqlCommand = "update CBT_TR_SESSIONS set CURRENT_ASSESSMENT=@CURRENT_ASSESSMENT"
                + ",CURRENT_APPLY_ASSESSMENT=@CURRENT_APPLY_ASSESSMENT"
                + " where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);

            Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SESSION);
            Database.AddInParameter(dbCommand, "CURRENT_ASSESSMENT", DbType.String, entity.CURRENT_ASSESSMENT);
            Database.AddInParameter(dbCommand, "CURRENT_APPLY_ASSESSMENT", DbType.String, entity.CURRENT_APPLY_ASSESSMENT);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 加载指定会话相应的会话进度数据
        /// </summary>
        /// <param name="sessionSID">会话标识</param>
        /// <returns>会话进度数据</returns>
        public CBT_TR_SESSION_PROCESS LoadSessionProcessBySessionSID(string sessionSID)
        {
            // Selects only the SID and the two progress columns, so
            // CBT_TR_SESSION_PROCESS.MakeFromDataReader sees exactly these three columns.
            string sqlCommand = "select SID,CURRENT_ASSESSMENT,CURRENT_APPLY_ASSESSMENT from CBT_TR_SESSIONS where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);

            using (var dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_SESSION_PROCESS.MakeFromDataReader(dataReader);
            }
        }
        #endregion

        #region CBT_TR_SESSION_LOGIN成员

        /// <summary>
        /// 更新会话认证数据
        /// </summary>
        /// <param name="entity">会话认证数据实体</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionLogin(CBT_TR_SESSION_LOGIN entity)
        {
            // LOGIN_LAST_COMM_TIME is set with getdate(), so the timestamp comes from the database
            // server clock, not from the caller. Every call to this method refreshes it.
            string sqlCommand = "update CBT_TR_SESSIONS set LOGIN_STATE=@LOGIN_STATE"
                + ",LOGIN_ADDRESS=@LOGIN_ADDRESS"
                + ",LOGIN_LAST_COMM_TIME=getdate()"
                + " where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);

            Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SESSION);
            // LOGIN_STATE passes through SQLValue.FromInt before it is bound.
            // UpdateSessionLoginState, by contrast, binds the int directly.
            Database.AddInParameter(dbCommand, "LOGIN_STATE", DbType.Int32, SQLValue.FromInt(entity.LOGIN_STATE));
            Database.AddInParameter(dbCommand, "LOGIN_ADDRESS", DbType.String, entity.LOGIN_ADDRESS);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 更新会话认证数据的认证状态
        /// </summary>
        /// <param name="sessionSID">SessionSID</param>
        /// <param name="loginState">loginState</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionLoginState(string sessionSID, int loginState)
        {
            // Changes only the login state. Unlike UpdateSessionLogin, it leaves
            // LOGIN_LAST_COMM_TIME unchanged.
            string sqlCommand = "update CBT_TR_SESSIONS set LOGIN_STATE=@LOGIN_STATE where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);

            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);
            Database.AddInParameter(dbCommand, "LOGIN_STATE", DbType.Int32, loginState);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 更新会话认证数据的认证地址
        /// </summary>
        /// <param name="sessionSID">SessionSID</param>
        /// <param name="loginAddress">认证地址</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionLoginAddress(string sessionSID, string loginAddress)
        {
            // Changes only the address. The login state and the last communication time stay as
            // they are.
            string sqlCommand = "update CBT_TR_SESSIONS set LOGIN_ADDRESS=@LOGIN_ADDRESS where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);

            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);
            Database.AddInParameter(dbCommand, "LOGIN_ADDRESS", DbType.String, loginAddress);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 更新会话认证数据的认证时间为当前时间
        /// </summary>
        /// <param name="sessionSID">SessionSID</param>
        /// <returns>影响的记录条数</returns>
        public int UpdateSessionLoginLastCommTimeWithCurrentTime(string sessionSID)
        {
            // Only the timestamp changes. It is taken from the database server with getdate(), the
            // same source UpdateSessionLogin uses.
            string sqlCommand = "update CBT_TR_SESSIONS set LOGIN_LAST_COMM_TIME=getdate() where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);

            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 加载指定会话相应的会话认证数据
        /// </summary>
        /// <param name="sessionSID">会话标识</param>
        /// <returns>会话认证数据</returns>
        public CBT_TR_SESSION_LOGIN LoadSessionLoginBySessionSID(string sessionSID)
        {
            // Reads the SID and the three login columns of one session row. A SID that matches
            // nothing leaves the reader empty, and the result is then up to
            // CBT_TR_SESSION_LOGIN.MakeFromDataReader.
            string sqlCommand = "select SID,LOGIN_STATE,LOGIN_ADDRESS,LOGIN_LAST_COMM_TIME from CBT_TR_SESSIONS where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(dbCommand, "SID", DbType.String, sessionSID);

            using (var dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_SESSION_LOGIN.MakeFromDataReader(dataReader);
            }
        }

        #endregion

    }
}
