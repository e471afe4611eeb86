/*
 * Reads and writes the CBT_TR_ASSESSMENTS table through the Enterprise Library Database object and
 * the GetSqlStringCommand inherited from EntLibMSSQLDAO. Every SQL statement written here filters
 * on TESTING, and single-row operations also match ASSESSMENT_SID, so the two columns together
 * pick an assessment within a testing. Values go in as named parameters, except the IN lists built
 * by SQLHelper.FormatParamsToString; the two collection loaders return an empty map without
 * querying when given no keys. Export methods hand back an open reader for the caller to consume,
 * while Load methods read and dispose theirs before returning entities, lists or scalars.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// CBT项目视图CBT_TR_ASSESSMENT接口的EntLib实现
    /// @Deprecated
    /// </summary>
    public class EntLibMSSQLCBTTRAssessmentDAO : EntLibMSSQLDAO, ICBTTRAssessmentDAO, ICBTRecordImport
    {
        #region Methods

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibMSSQLCBTTRAssessmentDAO(string connectionString)
            : base(connectionString)
        {
            ;
        }

        #endregion


        #region ICBTTRAssessmentDAO 成员

        /// <summary>
        /// 导入视图CBT_TR_ASSESSMENT记录
        /// </summary>
        /// <param name="dataReader">源数据记录阅读器</param>
        /// <returns>导入记录数量</returns>
        public int ImportAssessmentRecords(IDataReader dataReader)
        {
            // Passes the reader, the table name and the TABLE_CBT_TR_ASSESSMENTS column list to
            // the inherited ImportRecordsForEach, and returns the count that helper reports.
            return ImportRecordsForEach(dataReader, "CBT_TR_ASSESSMENTS", TABLE_CBT_TR_ASSESSMENTS.GetFields());
        }

        public int ImportAssessmentRecordsForBatch(IDataReader dataReader)
        {
            // Takes the same inputs as ImportAssessmentRecords but sends them to the inherited
            // ImportRecordsForBatch.
            return ImportRecordsForBatch(dataReader, "CBT_TR_ASSESSMENTS", TABLE_CBT_TR_ASSESSMENTS.GetFields());
        }

        public IDataReader ExportAssessmentRecordsByTesting(string testing)
        {
            string commandText = "select * from CBT_TR_ASSESSMENTS where TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            // The reader is returned open and still holds its connection, so the caller must
            // consume and dispose it.
            return Database.ExecuteReader(dbCmd);
        }

        public IDataReader ExportAssessmentRecordsBySID(string testing, string assessmentSID)
        {
            string commandText = "select * from CBT_TR_ASSESSMENTS where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, assessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            // As with the testing export, the caller owns and disposes the returned reader.
            return Database.ExecuteReader(dbCmd);
        }

        public int DeleteAssessmentRecordsByTesting(string testing)
        {
            string commandText = "delete from CBT_TR_ASSESSMENTS where TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            // Returns the number of deleted rows, which is zero when the testing has none.
            return Database.ExecuteNonQuery(dbCmd);
        }

        public int InsertTRAssessment(CBT_TR_ASSESSMENT entity)
        {
            // CREATE_TIME comes from the server clock through getdate(), so the entity's value is
            // not written; the other nine columns are bound as parameters below.
            string commandText = "insert into CBT_TR_ASSESSMENTS(ASSESSMENT_SID,TESTING,CREATE_TIME,NAME,CODE,ATTR_VALS,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,TIMING_MAX_DURATION) values(@ASSESSMENT_SID,@TESTING,getdate(),@NAME,@CODE,@ATTR_VALS,@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@TIMING_MAX_DURATION)";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, entity.ASSESSMENT_SID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCmd, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(dbCmd, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(dbCmd, "ATTR_VALS", DbType.String, entity.ATTR_VALS);
            Database.AddInParameter(dbCmd, "USING_STATE", DbType.Int32, entity.USING_STATE);
            // Unlike the string and integer fields, the date and float fields pass through
            // SQLValue converters instead of going straight from the entity.
            Database.AddInParameter(dbCmd, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
            Database.AddInParameter(dbCmd, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
            Database.AddInParameter(dbCmd, "TIMING_MAX_DURATION", DbType.Single, SQLValue.FromSingle(entity.TIMING_MAX_DURATION));

            //执行语句
            return Database.ExecuteNonQuery(dbCmd);
        }

        public int UpdateTRAssessmentUsingStateBySID(string testing, string assessmentSID, int usingState)
        {
            // Changes only USING_STATE and returns the affected row count, which is zero when the
            // testing and SID pair matches nothing.
            string commandText = "update CBT_TR_ASSESSMENTS set USING_STATE=@USING_STATE where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, assessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCmd, "USING_STATE", DbType.Int32, usingState);

            //执行语句
            return Database.ExecuteNonQuery(dbCmd);
        }

        public int DeleteTRAssessmentBySID(string testing, string assessmentSID)
        {
            string commandText = "delete from CBT_TR_ASSESSMENTS where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, assessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);

            // Returns the deleted row count, zero when no row matches the pair.
            return Database.ExecuteNonQuery(dbCmd);
        }

        public CBT_TR_ASSESSMENT LoadTRAssessmentBySID(string testing, string assessmentSID)
        {
            string commandText = "select * from CBT_TR_ASSESSMENTS where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, assessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCmd))
            {
                // The reader arrives before any Read call, so MakeFromDataReader is left to
                // position it; the using block disposes the reader once the entity is built.
                return CBT_TR_ASSESSMENT.MakeFromDataReader(reader);
            }
        }

        public Dictionary<string, CBT_TR_ASSESSMENT> LoadTRAssessmentsBySIDs(string testing, IEnumerable<string> assessmentSIDs)
        {
            Dictionary<string, CBT_TR_ASSESSMENT> entitiesMap = new Dictionary<string, CBT_TR_ASSESSMENT>();
            // An empty SID list returns an empty map without touching the database, since an empty
            // IN list is not valid T-SQL.
            if (assessmentSIDs.Count() == 0)
            {
                return entitiesMap;
            }

            // TESTING is bound as a parameter, while the SID values go inline as the string
            // returned by SQLHelper.FormatParamsToString.
            string commandText = "select * from CBT_TR_ASSESSMENTS where TESTING=@TESTING and ASSESSMENT_SID in (" + SQLHelper.FormatParamsToString(assessmentSIDs) + ")";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    CBT_TR_ASSESSMENT entity = CBT_TR_ASSESSMENT.ReadFromDataReader(reader);
                    // Entries are keyed by ASSESSMENT_SID, and SIDs with no row get no entry.
                    // Dictionary.Add throws ArgumentException if two returned rows share a SID.
                    entitiesMap.Add(entity.ASSESSMENT_SID, entity);    
                }
                return entitiesMap;
            }
        }

        public List<CBT_TR_ASSESSMENT> LoadTRAssessmentsByTesting(string testing)
        {
            string commandText = "select * from CBT_TR_ASSESSMENTS where TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCmd))
            {
                return CBT_TR_ASSESSMENT.MakeAllFromDataReader(dataReader);
            }
        }

        public Dictionary<string, List<CBT_TR_ASSESSMENT>> LoadTRAssessmentsByUsingStateGPByTestings(int usingState, IEnumerable<string> testings)
        {
            Dictionary<string, List<CBT_TR_ASSESSMENT>> testingAssessmentsMap = new Dictionary<string, List<CBT_TR_ASSESSMENT>>();
            // An empty testing list returns an empty map without a query.
            if (testings.Count() == 0)
            {
                return testingAssessmentsMap;
            }

            string commandText = "select * from CBT_TR_ASSESSMENTS where USING_STATE=@USING_STATE and TESTING in (" + SQLHelper.FormatParamsToString(testings) + ")";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "USING_STATE", DbType.Int32, usingState);
            using (IDataReader reader = Database.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    CBT_TR_ASSESSMENT entity = CBT_TR_ASSESSMENT.ReadFromDataReader(reader);
                    // Rows are grouped by TESTING, and each list is created on its group's first
                    // row. For example, testings T1 and T2 with matching rows a and b, both in T1,
                    // give {T1: [a, b]} and no key for T2.
                    if (testingAssessmentsMap.ContainsKey(entity.TESTING) == false)
                    {
                        testingAssessmentsMap.Add(entity.TESTING, new List<CBT_TR_ASSESSMENT>());
                    }
                    testingAssessmentsMap[entity.TESTING].Add(entity);
                }
                return testingAssessmentsMap;
            }
        }

        public List<string> LoadTRAssessmentSIDsByTesting(string testing)
        {
            // Selects every column but keeps only the ASSESSMENT_SID value of each row.
            string commandText = "select * from CBT_TR_ASSESSMENTS where TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(dbCmd))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "ASSESSMENT_SID");
            }
        }

        public int LoadTRAssessmentCountByAssessmentName(string testing, string assessmentName)
        {
            // Counts assessments with exactly this NAME within the testing; Convert.ToInt32 turns
            // the count(*) scalar into an int.
            string commandText = "select count(*) from CBT_TR_ASSESSMENTS where TESTING=@TESTING and NAME=@NAME";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCmd, "NAME", DbType.String, assessmentName);
            return Convert.ToInt32(Database.ExecuteScalar(dbCmd));
        }

        public int LoadTRAssessmentUsingStateBySID(string testing, string assessmentSID)
        {
            string commandText = "select USING_STATE from CBT_TR_ASSESSMENTS where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, assessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);

            // ExecuteScalar gives null when no row matches and DBNull when the column is NULL;
            // SQLValue.GetInt converts whichever comes back.
            object result = Database.ExecuteScalar(dbCmd);
            return SQLValue.GetInt(result);
        }

        public float LoadTRAssessmentTimingMaxDurationBySID(string testing, string assessmentSID)
        {
            string commandText = "select TIMING_MAX_DURATION from CBT_TR_ASSESSMENTS where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, assessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);

            object result = Database.ExecuteScalar(dbCmd);
            // Follows the same scalar pattern as the using-state lookup, converted through
            // SQLValue.GetSingle.
            return SQLValue.GetSingle(result);
        }

        public int UpdateTRAssessmentSetting(CBT_TR_ASSESSMENT_SETTING entity)
        {
            // The setting is stored as a column of CBT_TR_ASSESSMENTS, so saving it updates the
            // existing assessment row and inserts nothing; zero comes back when no row matches.
            string commandText = "update CBT_TR_ASSESSMENTS set SETTING_TIP_TIMING_REMAIN=@SETTING_TIP_TIMING_REMAIN where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, entity.ASSESSMENT_SID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCmd, "SETTING_TIP_TIMING_REMAIN", DbType.Int32, entity.SETTING_TIP_TIMING_REMAIN);

            return Database.ExecuteNonQuery(dbCmd);
        }

        public CBT_TR_ASSESSMENT_SETTING LoadTRAssessmentSettingBySID(string testing, string assessmentSID)
        {
            // Selects only the three columns the setting entity carries; the reader goes unread to
            // MakeFromDataReader and is disposed afterwards.
            string commandText = "select ASSESSMENT_SID,TESTING,SETTING_TIP_TIMING_REMAIN from CBT_TR_ASSESSMENTS where ASSESSMENT_SID=@ASSESSMENT_SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbCmd = GetSqlStringCommand(Database, commandText);
            Database.AddInParameter(dbCmd, "ASSESSMENT_SID", DbType.String, assessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dbCmd))
            {
                return CBT_TR_ASSESSMENT_SETTING.MakeFromDataReader(reader);
            }
        }

        #endregion
    }
}
