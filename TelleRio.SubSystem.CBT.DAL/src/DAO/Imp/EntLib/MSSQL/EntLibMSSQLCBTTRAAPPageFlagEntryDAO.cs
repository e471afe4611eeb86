/*
 * Reads and writes page flag entry rows in CBT_TR_AAP_PAGE_FLAG_ENTRIES on SQL Server, through the
 * Enterprise Library Database held by the base class. Every row belongs to a paper through
 * APPLY_ASSESSMENT_PAPER. Lookups by testing or by candidate reach rows through nested subqueries
 * over papers, apply assessments and sessions. Export methods hand back an open IDataReader for
 * the caller to dispose, while the Load methods build entity lists and dispose their own reader.
 * No method opens a transaction, so callers that combine several calls must supply one.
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
    /// 企业库MSSQL数据库的CBT测试运行考试卷页旗帜及其条目操作类。
    /// </summary>
    public class EntLibMSSQLCBTTRAAPPageFlagEntryDAO : EntLibMSSQLDAO, ICBTTRAAPPageFlagEntryDAO
    {
        #region CBT测试运行考试卷页旗帜及其条目操作类构造函数

        /// <summary>
        /// <para>构造函数。</para>
        /// <para>根据连接字符串创建相应的企业库MSSQL数据库对象实例。</para>
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibMSSQLCBTTRAAPPageFlagEntryDAO(String connectionString) : base(connectionString) { }

        #endregion

        #region 办证数据导入导出删操作：录入、获取、删除

        /* 接口声明请参考：ICBTRecordImport */

        /// <summary>
        /// 导入考试卷页旗帜及其条目记录集合。
        /// </summary>
        /// <param name="dataReader">数据记录流</param>
        /// <returns>已录入的记录数量</returns>
        public int ImportPageFlagEntryRecords(IDataReader dataReader)
        {
            // Row-by-row import through the base helper, using the table name and the column list
            // from TABLE_CBT_TR_AAP_PAGE_FLAG_ENTRIES.
            return ImportRecordsForEach(dataReader, "CBT_TR_AAP_PAGE_FLAG_ENTRIES", TABLE_CBT_TR_AAP_PAGE_FLAG_ENTRIES.GetFields());
        }

        /// <summary>
        /// 使用批次插入，导入考试卷页旗帜及其条目记录集合。
        /// </summary>
        /// <param name="dataReader">数据记录流</param>
        /// <returns>已录入的记录数量</returns>
        public int ImportPageFlagEntryRecordsForBatch(IDataReader dataReader)
        {
            // Batch variant with the same table name and column list, so both import paths write
            // the same columns.
            return ImportRecordsForBatch(dataReader, "CBT_TR_AAP_PAGE_FLAG_ENTRIES", TABLE_CBT_TR_AAP_PAGE_FLAG_ENTRIES.GetFields());
        }

        /// <summary>
        /// 获取考试卷页旗帜及其条目记录集合，按测验检索。
        /// </summary>
        /// <param name="testing">考试卷页旗帜及其条目所属的测验SID</param>
        /// <returns>数据记录流</returns>
        public IDataReader ExportPageFlagEntryRecordsByTesting(String testing)
        {
            //查询记录
            String queryString = "select * from CBT_TR_AAP_PAGE_FLAG_ENTRIES where APPLY_ASSESSMENT_PAPER in "
                + "(select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING)";
            // This path links papers to the testing directly through their TESTING column, without
            // going through sessions.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            // The reader is returned open, and the caller must dispose it to release the
            // underlying connection.
            return Database.ExecuteReader(queryCmd);
        }

        /// <summary>
        /// 获取考试卷页旗帜及其条目记录集合，按测验、测验会话考生检索。
        /// </summary>
        /// <param name="testing">考试卷页旗帜及其条目所属的测验SID</param>
        /// <param name="candidates">测验会话考生账号集合</param>
        /// <returns>数据记录流</returns>
        public IDataReader ExportPageFlagEntryRecordsByCandidates(String testing, IEnumerable<String> candidates)
        {
            //查询记录
            String queryString = "select * from CBT_TR_AAP_PAGE_FLAG_ENTRIES where APPLY_ASSESSMENT_PAPER in "
                + "(select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in "
                + "(select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in "
                + "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null")
                + "))))";
            // The chain runs from entries to papers of apply assessments, to apply assessments
            // owned by sessions of this testing, to sessions created by the given accounts. With
            // no candidates, the list becomes in (null), which matches no row because a comparison
            // with null is never true, so the reader comes back empty instead of failing on in ().
            // Candidate values go into the SQL text, and only @TESTING is bound.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(queryCmd);
        }

        /// <summary>
        /// 删除考试卷页旗帜及其条目记录集合，按测验检索。
        /// </summary>
        /// <param name="testing">考试卷页旗帜及其条目所属的测验SID</param>
        /// <returns>已删除的记录数量</returns>
        public int DeletePageFlagEntryRecordsByTesting(String testing)
        {
            //删除记录
            String queryString = "delete from CBT_TR_AAP_PAGE_FLAG_ENTRIES where APPLY_ASSESSMENT_PAPER in "
                + "(select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING)";
            // Removes the entries of every paper in the testing. ExecuteNonQuery returns the
            // number of rows deleted.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(queryCmd);
        }

        #endregion

        #region 办证数据原子级操作：插入、更新、删除、提取

        /* 接口声明请参考：ICBTRecordAtomOperation */

        /* 提示：增删操作不推荐在DAO中打开事务。 */

        /// <summary>
        /// 插入考试卷页旗帜条目。
        /// </summary>
        /// <param name="entity">测试运行考试卷页旗帜条目数据对象</param>
        /// <returns>影响到的行数</returns>
        public int InsertPageFlagEntry(CBT_TR_AAP_PAGE_FLAG_ENTRY entity)
        {
            // No SID column is written. UpdatePageFlagEntryState finds rows by paper, item,
            // subitem and interaction, so two rows that share those four values would both be
            // changed by one update.
            string queryString_Add = "insert into CBT_TR_AAP_PAGE_FLAG_ENTRIES(APPLY_ASSESSMENT_PAPER,ITEM,SUBITEM,INTERACTION,PAGE,STATE,PARAMETERS) "
                                    + "values(@APPLY_ASSESSMENT_PAPER,@ITEM,@SUBITEM,@INTERACTION,@PAGE,@STATE,@PARAMETERS)";
            DbCommand cmd_Add = GetSqlStringCommand(Database, queryString_Add);
            Database.AddInParameter(cmd_Add, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            Database.AddInParameter(cmd_Add, "ITEM", DbType.String, entity.ITEM);
            Database.AddInParameter(cmd_Add, "SUBITEM", DbType.String, entity.SUBITEM);
            Database.AddInParameter(cmd_Add, "INTERACTION", DbType.String, entity.INTERACTION);
            Database.AddInParameter(cmd_Add, "PAGE", DbType.String, entity.PAGE);
            // Bound as Int32 to match the (Int32) cast of the flag state in
            // CBTTRAAPPageFlagFactory.
            Database.AddInParameter(cmd_Add, "STATE", DbType.Int32, entity.STATE);
            Database.AddInParameter(cmd_Add, "PARAMETERS", DbType.String, entity.PARAMETERS);
            return Database.ExecuteNonQuery(cmd_Add);
        }

        /// <summary>
        /// 更新考试卷页旗帜条目的状态。
        /// </summary>
        /// <param name="entity">测试运行考试卷页旗帜条目数据对象</param>
        /// <returns>影响到的行数</returns>
        public int UpdatePageFlagEntryState(CBT_TR_AAP_PAGE_FLAG_ENTRY entity)
        {
            // Only STATE changes, and PAGE and PARAMETERS keep their stored values. PAGE is not in
            // the where clause, so a match on the other four keys updates the row whichever page
            // it is on.
            string queryString_Update = "update CBT_TR_AAP_PAGE_FLAG_ENTRIES set "
                                        + "STATE=@STATE "
                                        + "where "
                                        + "APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER "
                                        + "and ITEM=@ITEM "
                                        + "and SUBITEM=@SUBITEM "
                                        + "and INTERACTION=@INTERACTION";
            DbCommand cmd_Update = GetSqlStringCommand(Database, queryString_Update);
            Database.AddInParameter(cmd_Update, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            Database.AddInParameter(cmd_Update, "ITEM", DbType.String, entity.ITEM);
            Database.AddInParameter(cmd_Update, "SUBITEM", DbType.String, entity.SUBITEM);
            Database.AddInParameter(cmd_Update, "INTERACTION", DbType.String, entity.INTERACTION);
            Database.AddInParameter(cmd_Update, "STATE", DbType.Int32, entity.STATE);

            // Returns the number of matched rows. A result of 0 means no such entry exists, and
            // nothing is inserted in that case.
            return Database.ExecuteNonQuery(cmd_Update);
        }

        /// <summary>
        /// 按考生账号集合删除考试卷页旗帜及其条目。
        /// </summary>
        /// <param name="testing">测验SID</param>
        /// <param name="candidateSIDs">考生账号集合</param>
        /// <returns>影响到的行数</returns>
        public int DeletePageFlagEntriesByCandidates(String testing, IEnumerable<String> candidateSIDs)
        {
            //是否需要
            if (candidateSIDs.Count() == 0) return 0;

            //拼接查询语句：CREATE_ACCOUNT in ('1', '2', '3')
            String queryString = "delete from CBT_TR_AAP_PAGE_FLAG_ENTRIES where APPLY_ASSESSMENT_PAPER in "
                + "(select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in "
                + "(select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in "
                + "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + SQLHelper.FormatParamsToString(candidateSIDs)
                + "))))";

            // The early return of 0 for an empty set keeps an empty in () out of the SQL text,
            // which SQL Server would reject. The export method instead writes null in that case.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(queryCmd);
        }

        /// <summary>
        /// 按考生账号集合查询删除考试卷页旗帜及其条目。
        /// </summary>
        /// <param name="testing">测验SID</param>
        /// <param name="candidateQuery">考生账号集合查询</param>
        /// <returns>影响到的行数</returns>
        public int DeletePageFlagEntriesByCandidateQuery(String testing, String candidateQuery)
        {
            //拼接查询语句
            String queryString = "delete from CBT_TR_AAP_PAGE_FLAG_ENTRIES where APPLY_ASSESSMENT_PAPER in "
                + "(select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in "
                + "(select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in "
                + "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + candidateQuery
                + "))))";

            // candidateQuery is placed inside in ( ) exactly as given, so it must be SQL that
            // yields CREATE_ACCOUNT values. Only @TESTING is bound to the command, so that text
            // cannot refer to other parameters.
            DbCommand queryCmd = GetSqlStringCommand(Database, queryString);
            Database.AddInParameter(queryCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(queryCmd);
        }

        /// <summary>
        /// 按考试卷提取卷页旗帜及其条目对象集合。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的考试卷SID</param>
        /// <returns>卷页旗帜及其条目对象集合</returns>
        public List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaper(String applyAssessmentPaperSID)
        {
            String queryString_Get = "select * from CBT_TR_AAP_PAGE_FLAG_ENTRIES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";
            DbCommand cmd_Get = GetSqlStringCommand(Database, queryString_Get);
            Database.AddInParameter(cmd_Get, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            // MakeAllFromDataReader reads the whole result into a list before the using block
            // disposes the reader. The return inside using still runs that dispose.
            using (IDataReader dataReader = Database.ExecuteReader(cmd_Get))
            {
                //返回对象集合
                return CBT_TR_AAP_PAGE_FLAG_ENTRY.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 按考试卷提取考试卷页旗帜及其条目对象集合。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的考试卷SID</param>
        /// <param name="pageSID">指定的卷面SID</param>
        /// <returns>卷页旗帜及其条目对象集合</returns>
        public List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaperAndPage(String applyAssessmentPaperSID, String pageSID)
        {
            // Same as the load by paper, narrowed to one page.
            String queryString_Get = "select * from CBT_TR_AAP_PAGE_FLAG_ENTRIES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE";
            DbCommand cmd_Get = GetSqlStringCommand(Database, queryString_Get);
            Database.AddInParameter(cmd_Get, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            Database.AddInParameter(cmd_Get, "PAGE", DbType.String, pageSID);
            using (IDataReader dataReader = Database.ExecuteReader(cmd_Get))
            {
                //返回对象集合
                return CBT_TR_AAP_PAGE_FLAG_ENTRY.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 按考试卷提取考试卷页旗帜及其条目对象集合。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的考试卷SID</param>
        /// <param name="pageSIDs">指定的卷面SID集合</param>
        /// <returns>卷页旗帜及其条目对象集合</returns>
        public List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaperAndPages(String applyAssessmentPaperSID, IEnumerable<String> pageSIDs)
        {
            //是否需要
            if (pageSIDs.Count() == 0) return new List<CBT_TR_AAP_PAGE_FLAG_ENTRY>();

            // An empty pageSIDs has already returned an empty list, so the in () list here always
            // has at least one value. Page SIDs are embedded as text, and only the paper SID is
            // bound.
            String queryString_Get = "select * from CBT_TR_AAP_PAGE_FLAG_ENTRIES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE in ("
                + SQLHelper.FormatParamsToString(pageSIDs) + ")";
            DbCommand cmd_Get = GetSqlStringCommand(Database, queryString_Get);
            Database.AddInParameter(cmd_Get, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            using (IDataReader dataReader = Database.ExecuteReader(cmd_Get))
            {
                //返回对象集合
                return CBT_TR_AAP_PAGE_FLAG_ENTRY.MakeAllFromDataReader(dataReader);
            }
        }
        #endregion
    }
}
