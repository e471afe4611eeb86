/*
 * Reads, inserts, imports and deletes session trace rows in table CBT_TR_SESS_TRACS, each tied to
 * a session through its SESSION column. Every scoping by testing or by candidate goes through
 * CBT_TR_SESSS, matching the session's TESTING column and, for candidates, its CREATE_ACCOUNT
 * column; the trace table itself is filtered only on SESSION. The two import methods hand the same
 * table name and field list from TABLE_CBT_TR_SESSION_TRACES to different base helpers. The load
 * methods dispose their reader after building entities, while the export methods return the open
 * reader to the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Linq;
using System.Data.SQLite;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
	/// <summary>
    /// 数据访问：SQLite数据库的表CBT_TR_SESSION_TRACE的数据访问实现
    /// 
    /// 数据表说明：
    /// <para>考生的CBT应用异常Trace表，保存了考生应用CBT应用时发生的异常</para>
    /// </summary>
    public class EntLibSQLiteCBTTRSessionTraceDAO : EntLibSQLiteDAO, ICBTTRSessionTraceDAO, ICBTRecordImport
    {
        /// <summary>
        /// 建立数据访问实例
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibSQLiteCBTTRSessionTraceDAO(string connectionString)
            : base(connectionString)      
        {
        }

       #region ICBTRecordImport 不超过2100个参数(20条记录）的插入方法
       /// <summary>
        /// 将数据表记录（数据访问：CBT_TR_SESSION_TRACE）导入数据库
        /// </summary>
        /// <param name="dataReader">数据读取接口</param>
        /// <returns>导入的记录数量</returns>
        public int ImportSessionTraceRecords(IDataReader dataReader)
        {
            // The physical table name CBT_TR_SESS_TRACS differs from the entity name
            // CBT_TR_SESSION_TRACE, so it is spelled out here.
            var tableName = "CBT_TR_SESS_TRACS";
            // The field list from the struct class decides which columns, with which types, are
            // taken from the reader and written.
            var fields = TABLE_CBT_TR_SESSION_TRACES.GetFields();
            return ImportRecordsForEach(dataReader, tableName, fields);
        }
        #endregion

        #region ICBTRecordImport 批量插入的插入方法
        /// <summary>
        /// 将数据表记录（数据访问：CBT_TR_SESSION_TRACE）导入数据库
        /// </summary>
        /// <param name="dataReader">数据读取接口</param>
        /// <returns>导入的记录数量</returns>
        public int ImportSessionTraceRecordsForBatch(IDataReader dataReader)
        {
            // Same table and fields as ImportSessionTraceRecords; only the base helper differs, so
            // a schema change must keep both methods in step.
            var tableName = "CBT_TR_SESS_TRACS";
            var fields = TABLE_CBT_TR_SESSION_TRACES.GetFields();
            return ImportRecordsForBatch(dataReader, tableName, fields);
        }
        #endregion

        #region  ICBTRecordExport 导出一场测试的考生记录的方法
        /// <summary>
        /// 导出数据表记录（数据访问：CBT_TR_SESSION_TRACE）到数据读取接口
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <returns>数据读取接口</returns>
        public IDataReader ExportSessionTraceRecordsByTesting(String testing)
        {
            //数据访问语句
            var sqlText = "select * from CBT_TR_SESS_TRACS where SESSION in (select SID from CBT_TR_SESSS where TESTING=@TESTING)";
            //返回数据读取接口
            return this.ExecuteReaderBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }
        #endregion

        #region ICBTRecordExport 导出多个考生记录的方法
        /// <summary>
        /// 根据考生的CandidateQuery导出数据表记录（数据访问：CBT_TR_SESSION_TRACE）到数据读取接口
        /// 
        /// CandidateQuery格式：[SID],[Account],[Name],[JobNumber],[CertID],[Gender],[GroupName],[ORGID],[AreaCode]
        /// </summary>  
        /// <param name="testing">测试的SID</param>
        /// <param name="candidates">以考生账号为元素的数组，例如 new string[]{"A","C"}</param>
        /// <returns>数据读取接口，请过后记得释放接口</returns>
        public IDataReader ExportSessionTraceRecordsByCandidates(String testing, IEnumerable<String> candidates)
        {
            //数据访问语句
            var sqlText = "select * from CBT_TR_SESS_TRACS where SESSION in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidates) + "))";

            //返回数据读取接口
            return this.ExecuteReaderBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                );
        }
        #endregion

        #region ICBTRecordExport 删除一场测试的记录的方法
        /// <summary>
        /// 删除一场测试的考生记录（数据访问：CBT_TR_SESSION_TRACE）
        /// 避开TESTING字段直接查询
        /// </summary>
        /// <param name="testing">测试的SID</param>
        public int DeleteSessionTraceRecordsByTesting(string testing)
        {
            //数据访问语句
            var sqlText = "delete from CBT_TR_SESS_TRACS where SESSION in (select SID from CBT_TR_SESSS where TESTING=@TESTING)";
            //返回被影响的条数
            return this.ExecuteNonQueryBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                , null
                );
        } 
        #endregion

        #region ---CBTTRSessionTraceDAO Insert 向多个考生记录中插入一条记录
        /// <summary>
        /// 向数据表 CBT_TR_SESS_TRACS中插入一条记录
        /// </summary>        
        /// <returns>相应条数</returns>
        public int InsertSessionTrace(CBT_TR_SESSION_TRACE entity)
        {
            //数据访问语句
            var sqlText = "insert into CBT_TR_SESS_TRACS(SID,SESSION,SESSION_TOKEN,HOST) values(@SID,@SESSION,@SESSION_TOKEN,@HOST)";
            // Only SID, SESSION, SESSION_TOKEN and HOST are written; any other column of the table
            // receives its database default or NULL.
            return this.ExecuteNonQueryBySql(sqlText
                , (command) =>
                {
                    // Each value is bound as a string parameter, so entity values are never pasted
                    // into the SQL text.
                    Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                    Database.AddInParameter(command, "SESSION", DbType.String, entity.SESSION);
                    Database.AddInParameter(command, "SESSION_TOKEN", DbType.String, entity.SESSION_TOKEN);
                    Database.AddInParameter(command, "HOST", DbType.String, entity.HOST);
                }
                , null);
        }
        #endregion        

        #region ICBTTRSessionTraceDAO 不带权限条件的快速删除候选人考生记录     
        /// <summary>
        /// 快速删除候选人考生记录
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidateSIDs">考生SID组</param>
        /// <returns>被影响的条数</returns>
        public int DeleteSessionTracesByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty list returns 0 without touching the database and before an empty IN ()
            // clause would be built; a null list throws from Count(), and the sequence is
            // enumerated again when formatted below.
            if (candidateSIDs.Count() == 0) return 0;
            //数据访问语句
            var sqlText = "delete from CBT_TR_SESS_TRACS where SESSION in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidateSIDs) + "))";
            // Returns the number of trace rows removed, for example 0 when none of the accounts
            // has a session in this testing.
            return this.ExecuteNonQueryBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                , null
                );
        }
        #endregion

        #region ICBTTRSessionTraceDAO 带权限条件的快速删除候选人考生记录        
        /// <summary>
        /// 快速删除候选人考生记录
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidateQuery">候选人的查询，该查询应该返回候选人的SID</param>
        /// <returns>被影响的条数</returns>
        public int DeleteSessionTracesByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is inserted verbatim as SQL text inside IN (...), so it must be a
            // complete subquery returning one column comparable to CREATE_ACCOUNT; unlike the list
            // version, it has no empty-input shortcut.
            var sqlText = "delete from CBT_TR_SESS_TRACS where SESSION in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + candidateQuery + "))";
            return this.ExecuteNonQueryBySql(sqlText
                , command => Database.AddInParameter(command, "TESTING", DbType.String, testing)
                , null
                );
        }
        #endregion

        #region ICBTRSessionTraceDAO 按照会话主键查询明细符合主键的记录的方法
        /// <summary>
        /// 按照会话主键字段列表CBT_TR_SESS_TRACS进行查询，返回结果型为：CBT_TR_SESSION_TRACE
        /// </summary>
        /// <param name="sessionSID">会话的SID</param>
        /// <returns>如果没有返回空列表</returns>
        public List<CBT_TR_SESSION_TRACE> LoadSessionTracesBySessionSID(string sessionSID)
        {
            // Filters on SESSION alone, returning every trace recorded for the session.
            var sql = "select * from CBT_TR_SESS_TRACS where SESSION=@SESSION";
            using (var reader = ExecuteReaderBySql(sql
                ,command=> Database.AddInParameter(command, "SESSION", DbType.String, sessionSID)))
            {
                // The list is fully built before the using block disposes the reader; an unknown
                // session gives an empty list.
                return CBT_TR_SESSION_TRACE.MakeAllFromDataReader(reader);
            }   
        } 
        #endregion        

        #region ICBTRSessionTraceDAO 按照主键查询明细符合主键的记录的方法
        /// <summary>
        /// 按照主键字段列表["SESSION","SID"]进行查询，返回结果型为：CBT_TR_SESSION_TRACE
        /// </summary>
        /// <param name="sessionSID">会话的SID</param>
        /// <param name="sessionTraceSID">会话Trace的SID</param>
        /// <returns>如果没有，则返回空CBT_TR_SESSION_TRACE</returns>
        public CBT_TR_SESSION_TRACE LoadSessionTracesBySID(string sessionSID, string sessionTraceSID)
        {
            // Both key columns are bound, so at most one row is expected for a given session and
            // trace SID pair.
            var sql = "select * from CBT_TR_SESS_TRACS where SESSION=@SESSION and SID=@SID";
            using (var reader = this.ExecuteReaderBySql(sql
                , command =>
                {
                    Database.AddInParameter(command, "SESSION", DbType.String, sessionSID);
                    Database.AddInParameter(command, "SID", DbType.String, sessionTraceSID);
                }))
            {
                // The entity is built while the reader is still open; the using block closes the
                // reader afterwards.
                return CBT_TR_SESSION_TRACE.MakeFromDataReader(reader);
            }
        }
        #endregion        
    }
}
