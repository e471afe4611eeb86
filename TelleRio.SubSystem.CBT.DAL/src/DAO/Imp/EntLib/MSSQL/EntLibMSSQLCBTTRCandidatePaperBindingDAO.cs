/*
 * Reads and writes rows of CBT_TR_CANDIDATE_PAPER_BINDINGS, each row linking a candidate, a paper,
 * an assessment and a testing by string ID. Archive import goes through the base class's per-row
 * or batched import, using this table's field list. The export methods return an open IDataReader
 * that the caller must dispose. The other methods build a SQL string command on the shared
 * Database, bind values as named string parameters, and run it as a non-query, a scalar or a
 * reader. Candidate lists are written into the SQL text by SQLHelper.FormatParamsToString rather
 * than bound, so TESTING is the only parameter in those statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
	/// <summary>
	/// CBT系统-考生试卷关联表操作类 (EntLib + SQL Server 实现)
	/// </summary>
	public class EntLibMSSQLCBTTRCandidatePaperBindingDAO:EntLibMSSQLDAO,ICBTTRCandidatePaperBindingDAO,ICBTRecordImport
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connectionString">连接字符串</param>
		public EntLibMSSQLCBTTRCandidatePaperBindingDAO(string connectionString)
			: base(connectionString)
		{

		}

        /// <summary>
        /// 导入归档数据
        /// </summary>
        /// <param name="dataReader">数据源读取器</param>
        /// <returns>导入的记录数</returns>
        public int ImportCandidatePaperBindingRecords(IDataReader dataReader)
        {
            // Passes the table name and its field list from
            // TABLE_CBT_TR_CANDIDATE_PAPER_BINDINGS.GetFields() to the base class's row-by-row
            // import and returns its count unchanged.
            return this.ImportRecordsForEach(dataReader, "CBT_TR_CANDIDATE_PAPER_BINDINGS", TABLE_CBT_TR_CANDIDATE_PAPER_BINDINGS.GetFields());
        }

        /// <summary>
        /// 导入归档数据(分批实现)
        /// </summary>
        /// <param name="dataReader">数据源读取器</param>
        /// <returns>导入的记录数</returns>
        /// <remarks>分批实现会大大降低数据库响应次数, 效率比逐条的方式高2.35倍</remarks>
        public int ImportCandidatePaperBindingRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same table name and field list as the per-row import, but sends them
            // through the base class's batched import.
            return this.ImportRecordsForBatch(dataReader, "CBT_TR_CANDIDATE_PAPER_BINDINGS", TABLE_CBT_TR_CANDIDATE_PAPER_BINDINGS.GetFields());
        }

        /// <summary>
        /// 导出考生试卷关联记录
        /// </summary>
        /// <param name="testing">指定的考试SID标识</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportCandidatePaperBindingRecordsByTesting(string testing)
        {
            // Exports every binding of one testing, whatever its candidate or assessment.
            var strQuery = @"select * from CBT_TR_CANDIDATE_PAPER_BINDINGS where TESTING=@TESTING";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            // The reader is returned open and is not wrapped in using, so the caller owns it and
            // must dispose it.
            return Database.ExecuteReader(dbCommandWrapper);
        }

        /// <summary>
        /// 导出 指定考试的 指定考生集合的考生试卷关联记录
        /// </summary>
        /// <param name="testing">指定的考试SID标识</param>
        /// <param name="candidates">指定的考生集合</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportCandidatePaperBindingRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // When candidates is empty, the list becomes "in (null)". That matches no row under
            // SQL null comparison, so the reader is empty. The sequence is enumerated twice, once
            // by Any and once by the formatter, so a lazy source runs twice.
            var strQuery = @"select * from CBT_TR_CANDIDATE_PAPER_BINDINGS where TESTING=@TESTING and CANDIDATE in (" + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null") + @")";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            return Database.ExecuteReader(dbCommandWrapper);
        }

        /// <summary>
        /// 删除指定的考生试卷关联记录
        /// </summary>
        /// <param name="testing">指定的考试SID标识</param>
        /// <returns>删除的记录数</returns>
        public int DeleteCandidatePaperBindingRecordsByTesting(string testing)
        {
            var strQuery = @"delete from CBT_TR_CANDIDATE_PAPER_BINDINGS where TESTING=@TESTING";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            // Returns the number of rows removed for the testing, which is 0 when it had none.
            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        #region ICBTTRCandidatePaperBindingDAO 成员

        /// <summary>
        /// 插入一个考生试卷关联
        /// </summary>
        /// <param name="entity">考生试卷关联实体</param>
        /// <returns>成功插入的记录数</returns>
        public int InsertCandidatePaperBinding(CBT_TR_CANDIDATE_PAPER_BINDING entity)
        {
            // Writes the four ID columns as given. Nothing here checks whether the same binding
            // already exists, so whether a repeat insert fails depends on the table's constraints.
            var strQuery = @"insert into CBT_TR_CANDIDATE_PAPER_BINDINGS(CANDIDATE,PAPER,ASSESSMENT,TESTING)
                    values(@CANDIDATE,@PAPER,@ASSESSMENT,@TESTING)";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "CANDIDATE", DbType.String, entity.CANDIDATE);
            Database.AddInParameter(dbCommandWrapper, "PAPER", DbType.String, entity.PAPER);
            Database.AddInParameter(dbCommandWrapper, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, entity.TESTING);

            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 删除指定的考生试卷关联
        /// </summary>
        /// <param name="testing">测试</param>
        /// <param name="candidate">考生</param>
        /// <param name="assessment">测评</param>
        /// <param name="paper">试卷</param>
        /// <returns>成功删除的记录数</returns>
        public int DeleteCandidatePaperBinding(string testing, string candidate, string assessment, string paper)
        {
            // All four columns must match, so only that exact binding is removed; a result of 0
            // means it was not present.
            var strQuery = @"delete from CBT_TR_CANDIDATE_PAPER_BINDINGS where CANDIDATE=@CANDIDATE and PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dbCommandWrapper, "PAPER", DbType.String, paper);
            Database.AddInParameter(dbCommandWrapper, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 删除指定的考生试卷关联集合
        /// </summary>
        /// <param name="testing">测试SID</param>
        /// <param name="candidateSIDs">考生 SID</param>
        /// <returns>成功的记录数</returns>
        public int DeleteCandidatePaperBindingsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty set returns 0 without a database call. Count() walks the whole sequence,
            // and the formatter below enumerates it again.
            if (candidateSIDs.Count() == 0)
                return 0;

            // TESTING is the only bound value; the candidate IDs become literal SQL text inside
            // the IN list.
            var strQuery = @"delete from CBT_TR_CANDIDATE_PAPER_BINDINGS where TESTING=@TESTING and CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + @")";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 删除指定的考生试卷关联集合
        /// </summary>
        /// <param name="testing">测试SID</param>
        /// <param name="candidateQuery">考生查询</param>
        /// <returns>成功的记录数</returns>
        public int DeleteCandidatePaperBindingsByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is pasted verbatim inside IN (...), so it must be SQL that yields
            // CANDIDATE values, such as a select of candidate IDs. An empty string produces "in
            // ()", which SQL Server rejects as a syntax error.
            var strQuery = @"delete from CBT_TR_CANDIDATE_PAPER_BINDINGS where TESTING=@TESTING and CANDIDATE in (" + candidateQuery + @")";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 从试卷编排中删除 所有指定考生参加指定测评的关联关系
        /// </summary>
        /// <param name="candidate">考生 SID</param>
        /// <param name="assessment">测评SID</param>
        /// <param name="testing">测试SID</param>
        /// <returns>成功删除的记录数</returns>
        public int DeleteCandidatePaperBindingsByCandidateAndAssessment(string candidate, string assessment, string testing)
        {
            // This matches DeleteCandidatePaperBinding without the PAPER condition, so every paper
            // the candidate holds for that assessment in that testing is removed. Note that the
            // method takes candidate first and testing last, unlike its neighbours.
            var strQuery = @"delete from CBT_TR_CANDIDATE_PAPER_BINDINGS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommandWrapper, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dbCommandWrapper, "CANDIDATE", DbType.String, candidate);

            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 获取指定绑定数量
        /// </summary>
        /// <param name="testing">测试</param>
        /// <param name="candidate">考生</param>
        /// <param name="assessment">测评</param>
        /// <param name="paper">试卷</param>
        /// <returns>成功查询的记录数</returns>
        public int LoadCandidatePaperBindingCount(string testing, string candidate, string assessment, string paper)
        {
            var strQuery = @"select count(*) from CBT_TR_CANDIDATE_PAPER_BINDINGS where CANDIDATE=@CANDIDATE and PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dbCommandWrapper, "PAPER", DbType.String, paper);
            Database.AddInParameter(dbCommandWrapper, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            // count(*) always returns one row, so ExecuteScalar is never null here. The result is
            // 0 when the binding is absent, and above 1 only if the same binding was stored more
            // than once.
            return Convert.ToInt32(Database.ExecuteScalar(dbCommandWrapper));
        }

        /// <summary>
        /// 读取指定考生的指定测评的所有试卷列表
        /// </summary>
        /// <param name="testing">测验</param>
        /// <param name="candidate">考生</param>
        /// <param name="assessment">测评</param>
        /// <returns>指定考生的指定测评的所有试卷列表</returns>
        public List<string> LoadCandidatePaperBindingPapers(string testing, string candidate, string assessment)
        {
            var strQuery = @"select PAPER from CBT_TR_CANDIDATE_PAPER_BINDINGS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            var dbCommandWrapper = GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dbCommandWrapper, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dbCommandWrapper, "TESTING", DbType.String, testing);

            // The reader is disposed when the using block ends, after MakeFieldAllFromDataReader
            // has built the list from it.
            using (IDataReader dataReader = Database.ExecuteReader(dbCommandWrapper))
            {
                // Collects the PAPER column of each row. There is no DISTINCT, so a binding stored
                // twice gives a repeated paper ID.
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "PAPER");
            }
        }
        #endregion
    }
}
