/*
 * Reads and writes the marking-assessment rows of WELSAVIO_CBM_MARKING_ASSESSMENTS. The two import
 * methods pass a data reader, the table name and the table's field list to inherited import
 * helpers. The other methods build a parameterised text command with GetSqlStringCommand and run
 * it as a reader, a non-query or a scalar. Load methods wrap the reader in a using block and turn
 * it into entities before returning. Export methods hand back the open reader, so the caller owns
 * it and must dispose it.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
    
namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Marking sites live in WELSAVIO_CBM_MARKING_ASSESSMENTS. Each method runs a single statement on
    /// this.Database and returns its result.
    /// </summary>
    public class EntLibMSSQLNCRECBMMKAssessmentDAO : EntLibMSSQLDAO, INCRECBMMKAssessmentDAO
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EntLibMSSQLNCRECBMMKAssessmentDAO(string connectionString) : base(connectionString) { }

        #region ImportMKAssessmentRecords,模块数据导入/导出

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportMKAssessmentRecords(IDataReader dataReader)
        {
            string tableName = "WELSAVIO_CBM_MARKING_ASSESSMENTS";

            // Passes the inherited helper the table name and the field list from
            // TABLE_WELSAVIO_CBM_MK_ASSESSMENTS, and returns its count unchanged.
            return ImportRecordsForEach(dataReader, tableName, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.GetFields());
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportMKAssessmentRecordsForBatch(IDataReader dataReader)
        {
            string tableName = "WELSAVIO_CBM_MARKING_ASSESSMENTS";
            // Takes the same inputs as ImportMKAssessmentRecords and differs only in which
            // inherited helper receives them.
            return ImportRecordsForBatchWithoutTrans(dataReader, tableName, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.GetFields());
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        public IDataReader ExportMKAssessmentRecords()
        {
            string sql = "select * from WELSAVIO_CBM_MARKING_ASSESSMENTS";
            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            // The reader is not disposed here, because disposing it would end the result before
            // the caller reads it.
            return this.Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int DeleteMKAssessmentRecords()
        {
            // With no where clause every row of the table is removed, and the number of rows
            // deleted is returned.
            string sql = "delete from WELSAVIO_CBM_MARKING_ASSESSMENTS";
            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            return this.Database.ExecuteNonQuery(cmd);
        }

        #endregion ImportMKAssessmentRecords,模块数据导入/导出

        #region 阅卷考点（TALVEVEX.WELSAVIO.CBM.DAL.Entity.WELSAVIO_CBM_MARKING_ASSESSMENT）

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entity"></param>
        public int InsertMarkingAssessment(WELSAVIO_CBM_MARKING_ASSESSMENT entity)
        {
            // Column names and @-parameter names must stay in the same order and match the
            // AddInParameter names below, which are given without the @ prefix.
            string sql = "insert into WELSAVIO_CBM_MARKING_ASSESSMENTS(SID,MK_TESTING,NAME,CODE,MANUAL_EXIST_STATE,TR_ASSESSMENT_SID)"
                + " values(@SID,@MK_TESTING,@NAME,@CODE,@MANUAL_EXIST_STATE,@TR_ASSESSMENT_SID)";
            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(cmd, "MK_TESTING", DbType.String, entity.MK_TESTING);
            this.Database.AddInParameter(cmd, "NAME", DbType.String, entity.NAME);
            this.Database.AddInParameter(cmd, "CODE", DbType.String, entity.CODE);
            this.Database.AddInParameter(cmd, "MANUAL_EXIST_STATE", DbType.Boolean, entity.MANUAL_EXIST_STATE);
            this.Database.AddInParameter(cmd, "TR_ASSESSMENT_SID", DbType.String, entity.TR_ASSESSMENT_SID);

            // Returns the number of rows inserted, which is 1 when the insert succeeds.
            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="markingAssessmentSID"></param>
        public int DeleteMarkingAssessmentBySID(string markingAssessmentSID)
        {
            string sql = "delete from WELSAVIO_CBM_MARKING_ASSESSMENTS where SID=@SID";
            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, "SID", DbType.String, markingAssessmentSID);

            // Returns 0 when no row has that SID.
            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 载入
        /// </summary>
        /// <param name="markingAssessmentSID"></param>
        /// <returns></returns>
        public WELSAVIO_CBM_MARKING_ASSESSMENT LoadMarkingAssessmentBySID(string markingAssessmentSID)
        {
            string sql = "select * from WELSAVIO_CBM_MARKING_ASSESSMENTS where SID=@SID";
            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, "SID", DbType.String, markingAssessmentSID);
            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                // The reader is disposed when the entity has been built, so the entity must not
                // keep a reference to it.
                return WELSAVIO_CBM_MARKING_ASSESSMENT.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// 载入
        /// </summary>
        /// <param name="markingAssessmentSIDs"></param>
        /// <returns></returns>
        public Dictionary<string, WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentBySIDs(IEnumerable<string> markingAssessmentSIDs)
        {
            Dictionary<string, WELSAVIO_CBM_MARKING_ASSESSMENT> dic = new Dictionary<string, WELSAVIO_CBM_MARKING_ASSESSMENT>();

            // The sequence is enumerated up to three times (here and in both loops below), so it
            // must yield the same items each time. Returning early also avoids building "in ()",
            // which is invalid SQL.
            if (markingAssessmentSIDs.Count() == 0)
                return dic;

            List<string> paramNames = new List<string>();
            foreach (string sid in markingAssessmentSIDs)
                paramNames.Add("@SID" + paramNames.Count);
            // For three SIDs this produces "where SID in (@SID0,@SID1,@SID2)".
            string sql = "select * from WELSAVIO_CBM_MARKING_ASSESSMENTS where SID in (" + string.Join(",", paramNames) + ")";
            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            int index = 0;
            // The index restarts at 0 and follows the same order as the loop above, so each value
            // is bound to the name generated for it.
            foreach (string sid in markingAssessmentSIDs)
                this.Database.AddInParameter(cmd, "SID" + index++, DbType.String, (object)sid ?? DBNull.Value);
            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    WELSAVIO_CBM_MARKING_ASSESSMENT entity = WELSAVIO_CBM_MARKING_ASSESSMENT.ReadFromDataReader(reader);
                    // Keys come from the SID read back from the row, not from the input. SIDs with
                    // no matching row are simply absent, and a duplicate input SID still yields
                    // only one row because IN matches each row once.
                    dic.Add(entity.SID, entity);
                }

                return dic;
            }
        }

        /// <summary>
        /// 根据阅卷考试编号载入阅卷考点列表
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public List<WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentsByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_CBM_MARKING_ASSESSMENTS where MK_TESTING=@MK_TESTING";
            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, "MK_TESTING", DbType.String, testing);

            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                // Returns every row for the testing as a list, built by MakeAllFromDataReader
                // before the reader is disposed.
                return WELSAVIO_CBM_MARKING_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// 根据阅卷考试编号，人工指定点标志位载入阅卷考点列表
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="manualExistState"></param>
        /// <returns></returns>
        public List<WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentsByManualExistState(string testing, bool manualExistState)
        {
            // Both conditions must hold, so rows of the same testing with the opposite
            // MANUAL_EXIST_STATE are excluded.
            string sql = "select * from WELSAVIO_CBM_MARKING_ASSESSMENTS where MK_TESTING=@MK_TESTING and MANUAL_EXIST_STATE=@MANUAL_EXIST_STATE";
            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, "MK_TESTING", DbType.String, testing);
            this.Database.AddInParameter(cmd, "MANUAL_EXIST_STATE", DbType.Boolean, manualExistState);

            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBM_MARKING_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }

        #endregion 阅卷考点（TALVEVEX.WELSAVIO.CBM.DAL.Entity.WELSAVIO_CBM_MARKING_ASSESSMENT）

        /// <summary>
        /// Filters only on TR_ASSESSMENT_SID, and the open reader is returned for the caller to
        /// read and dispose.
        /// </summary>
        public IDataReader ExportMKAssessmentRecordsByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from WELSAVIO_CBM_MARKING_ASSESSMENTS where TR_ASSESSMENT_SID=@TR_ASSESSMENT_SID");
            Database.AddInParameter(command, "TR_ASSESSMENT_SID", DbType.String, trAssessmentSID);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Removes every row with the given TR_ASSESSMENT_SID and returns how many were deleted,
        /// which is 0 when none match.
        /// </summary>
        public int DeleteMKAssessmentRecordsByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            DbCommand command = GetSqlStringCommand(Database, "delete from WELSAVIO_CBM_MARKING_ASSESSMENTS where TR_ASSESSMENT_SID=@TR_ASSESSMENT_SID");
            Database.AddInParameter(command, "TR_ASSESSMENT_SID", DbType.String, trAssessmentSID);
            return Database.ExecuteNonQuery(command);
        }

        public int LoadMKAssessmentRecordCountByAll()
        {
            DbCommand command = GetSqlStringCommand(Database, "select count(*) from WELSAVIO_CBM_MARKING_ASSESSMENTS");
            // count(*) comes back as an object from ExecuteScalar, and Convert.ToInt32 turns it
            // into the returned int.
            return System.Convert.ToInt32(Database.ExecuteScalar(command));
        }
    }
}
