/*
 * Reads and writes the CBT_TR_CANDIDATE_HOST_BINDINGS table, whose rows pair a CANDIDATE with a
 * HOST inside a TESTING, through the Enterprise Library Database object inherited from
 * EntLibMSSQLDAO. Every SQL statement written here filters on TESTING. Single bindings are matched
 * on all three columns, and bulk reads or deletes pick candidates through an IN list. Export
 * methods return an open reader for the caller to dispose, while the count and host lookups read
 * and release theirs before returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// CBT项目视图CBT_TR_CANDIDATE_HOST_BINDING接口的EntLib实现
    /// @Deprecated
    /// </summary>
    public class EntLibMSSQLCBTTRCandidateHostBindingDAO : EntLibMSSQLDAO, ICBTTRCandidateHostBindingDAO, ICBTRecordImport
    {
        #region Methods

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibMSSQLCBTTRCandidateHostBindingDAO(string connectionString)
            : base(connectionString)
        {
            ;
        }

        #endregion


        #region ICBTTRCandidateHostBindingDAO 成员

        /// <summary>
        /// 导入视图CBT_TR_CANDIDATE_HOST_BINDING记录
        /// </summary>
        /// <param name="dataReader">源数据记录阅读器</param>
        /// <returns>导入记录数量</returns>
        public int ImportCandidateHostBindingRecords(IDataReader dataReader)
        {
            // Passes the reader, the table name and the TABLE_CBT_TR_CANDIDATE_HOST_BINDINGS
            // columns to the inherited ImportRecordsForEach, and returns its count.
            return ImportRecordsForEach(dataReader, "CBT_TR_CANDIDATE_HOST_BINDINGS", TABLE_CBT_TR_CANDIDATE_HOST_BINDINGS.GetFields());
        }

        public int ImportCandidateHostBindingRecordsForBatch(IDataReader dataReader)
        {
            // Takes the same inputs but sends them to the inherited ImportRecordsForBatch.
            return ImportRecordsForBatch(dataReader, "CBT_TR_CANDIDATE_HOST_BINDINGS", TABLE_CBT_TR_CANDIDATE_HOST_BINDINGS.GetFields());
        }

        public IDataReader ExportCandidateHostBindingRecordsByTesting(string testing)
        {
            string commandText = "select * from CBT_TR_CANDIDATE_HOST_BINDINGS where TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            // The caller owns the returned reader and must dispose it to release its connection.
            return Database.ExecuteReader(dbCmd);
        }

        public IDataReader ExportCandidateHostBindingRecordsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // With no candidates the list becomes IN (null), which matches no row because any
            // comparison with NULL is unknown, so the caller still gets a valid, empty reader
            // instead of an early return.
            string commandText = "select * from CBT_TR_CANDIDATE_HOST_BINDINGS where TESTING=@TESTING and CANDIDATE in (" + (candidateSIDs.Any() ? SQLHelper.FormatParamsToString(candidateSIDs) : "null") + ")";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCmd);
        }

        public int DeleteCandidateHostBindingRecordsByTesting(string testing)
        {
            string commandText = "delete from CBT_TR_CANDIDATE_HOST_BINDINGS where TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCmd);
        }

        public int InsertCandidateHostBinding(CBT_TR_CANDIDATE_HOST_BINDING entity)
        {
            // Inserts the triple as given; LoadCandidateHostBindingCount reports whether the same
            // triple already exists.
            string commandText = "insert into CBT_TR_CANDIDATE_HOST_BINDINGS(CANDIDATE,HOST,TESTING) values(@CANDIDATE,@HOST,@TESTING)";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "CANDIDATE", DbType.String, entity.CANDIDATE);
            Database.AddInParameter(dbCmd, "HOST", DbType.String, entity.HOST);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, entity.TESTING);

            //执行语句
            return Database.ExecuteNonQuery(dbCmd);
        }

        public int DeleteCandidateHostBinding(string testing, string candidate, string host)
        {
            // Removes only bindings that match all three values, and returns the deleted row
            // count.
            string commandText = "delete from CBT_TR_CANDIDATE_HOST_BINDINGS where CANDIDATE=@CANDIDATE and HOST=@HOST and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dbCmd, "HOST", DbType.String, host);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCmd);
        }

        public int DeleteCandidateHostBindingsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty candidate list returns 0 without a query, since an empty IN list is not
            // valid T-SQL.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }

            string commandText = "delete from CBT_TR_CANDIDATE_HOST_BINDINGS where TESTING=@TESTING and CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ")";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCmd);
        }

        public int DeleteCandidateHostBindingsByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery goes into the statement verbatim as a subquery, so it must be a
            // SELECT that returns one column of candidate values; only TESTING is parameterised.
            string commandText = "delete from CBT_TR_CANDIDATE_HOST_BINDINGS where TESTING=@TESTING and CANDIDATE in (" + candidateQuery + ")";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbCmd);
        }

        public int LoadCandidateHostBindingCount(string testing, string candidate, string host)
        {
            // Counts bindings for the exact candidate, host and testing triple, so 0 means no such
            // binding exists.
            string commandText = "select count(*) from CBT_TR_CANDIDATE_HOST_BINDINGS where CANDIDATE=@CANDIDATE and HOST=@HOST and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);

            Database.AddInParameter(dbCmd, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dbCmd, "HOST", DbType.String, host);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            return Convert.ToInt32(Database.ExecuteScalar(dbCmd));
        }

        public List<string> LoadCandidateBindingHosts(string testing, string candidate)
        {
            string commandText = "select HOST from CBT_TR_CANDIDATE_HOST_BINDINGS where CANDIDATE=@CANDIDATE and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);

            Database.AddInParameter(dbCmd, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCmd))
            {
                // Collects the HOST value from every row bound to the candidate within the
                // testing.
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "HOST");
            }
         }

        #endregion
    }
}
