/*
 * Data access for the WELSAVIO_CBM_MARKING_EXAMS table on SQL Server, through the Database object
 * inherited from EntLibMSSQLDAO. It covers bulk import from an IDataReader, export, full or
 * filtered delete, single-row insert, lookup by SID and a row count. Each method builds one
 * parameterised text command with GetSqlStringCommand, binds values with AddInParameter, and runs
 * it with ExecuteReader, ExecuteNonQuery or ExecuteScalar. Methods that return an IDataReader hand
 * it back open, so the caller reads and disposes it. The loading methods read their reader inside
 * a using block and return built entities.
 */
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;


namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 微软SQL Server 数据库下的基于EntLib数据库操作组件 表NCRE_CBM_MK_EXAMS数据访问组件
    /// </summary>
    /// <version>1.0</version>
    /// <date>2013-06-24</date>
    public class EntLibMSSQLNCRECBMMKExamDAO : EntLibMSSQLDAO, INCRECBMMKExamDAO
    {
        /// <summary>
        /// 微软SQL Server 数据库下的基于EntLib数据库操作组件 表NCRE_CBM_MK_EXAMS数据访问组件构造函数
        /// </summary>
        /// <version>1.0</version>
        /// <date>2013-06-24</date>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibMSSQLNCRECBMMKExamDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region INCRECBMMKExamDAO 成员

        /// <summary>
        /// 导入[WELSAVIO_CBM_MARKING_EXAMS]记录
        /// </summary>
        /// <param name="dataReader">[WELSAVIO_CBM_MARKING_EXAMS]记录DataReader</param>
        /// <returns>导入成功数量</returns>
        public int ImportMKExamRecords(IDataReader dataReader)
        {
            // Records are imported one at a time using the field list of TABLE_WELSAVIO_CBM_MK_EXAMS.
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MARKING_EXAMS", TABLE_WELSAVIO_CBM_MK_EXAMS.GetFields());
        }

        /// <summary>
        /// 导入[WELSAVIO_CBM_MARKING_EXAMS]记录
        /// 使用批量插入操作
        /// 批量插入操作不触发触发器
        /// </summary>
        /// <param name="dataReader">[WELSAVIO_CBM_MARKING_EXAMS]记录DataReader</param>
        /// <returns>导入成功数量</returns>
        public int ImportMKExamRecordsForBatch(IDataReader dataReader)
        {
            // Passes the same table name and field list as ImportMKExamRecords, so both import
            // paths read the same columns from the reader; only the base routine they call
            // differs.
            return ImportRecordsForBatchWithoutTrans(dataReader, "WELSAVIO_CBM_MARKING_EXAMS", TABLE_WELSAVIO_CBM_MK_EXAMS.GetFields());
        }

        /// <summary>
        /// 导出[WELSAVIO_CBM_MARKING_EXAMS]记录
        /// </summary>
        /// <returns>[WELSAVIO_CBM_MARKING_EXAMS]记录DataReader</returns>
        public IDataReader ExportMKExamRecords()
        {
            // select * returns every column in table order; the reader is returned open rather
            // than wrapped in using, so the caller owns it and must dispose it.
            string strSQLCommand = "select * from WELSAVIO_CBM_MARKING_EXAMS";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
            return this.Database.ExecuteReader(dbCommand);
        }

        /// <summary>
        /// 删除[WELSAVIO_CBM_MARKING_EXAMS]所有记录
        /// </summary>
        /// <returns>删除成功数量</returns>
        public int DeleteMKExamRecords()
        {
            // There is no where clause, so every row of the table is removed; the affected-row
            // count is returned, 0 when the table is already empty.
            string strSQLCommand = "delete from WELSAVIO_CBM_MARKING_EXAMS";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entity">记录实体</param>
        /// <returns>插入成功数量</returns>
        public int InsertMarkingExam(WELSAVIO_CBM_MARKING_EXAM entity)
        {
            // All four columns are bound as strings from the entity, and the return value is the
            // affected-row count, 1 for a successful insert.
            string strSQLCommand = "insert into WELSAVIO_CBM_MARKING_EXAMS(SID,NAME,CODE,TR_EXAM_SID) values(@SID,@NAME,@CODE,@TR_EXAM_SID)";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, entity.SID);
            this.Database.AddInParameter(dbCommand, "NAME", System.Data.DbType.String, entity.NAME);
            this.Database.AddInParameter(dbCommand, "CODE", System.Data.DbType.String, entity.CODE);
            this.Database.AddInParameter(dbCommand, "TR_EXAM_SID", System.Data.DbType.String, entity.TR_EXAM_SID);

            return this.Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 通过阅卷考次记录SID删除记录
        /// </summary>
        /// <param name="markingExamSID">待删除记录</param>
        /// <returns>删除成功数量</returns>
        public int DeleteMarkingExamBySID(string markingExamSID)
        {
            // string.Format has no placeholders here, so the SQL text passes through unchanged;
            // the SID is bound as a parameter, and the count is 0 when no row has that SID.
            string strSQLCommand = string.Format("delete from WELSAVIO_CBM_MARKING_EXAMS where SID=@SID");
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, markingExamSID);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 通过阅卷考次记录SID加载记录
        /// </summary>
        /// <param name="markingExamSID">阅卷考次记录SID</param>
        /// <returns>阅卷考次记录</returns>
        public WELSAVIO_CBM_MARKING_EXAM LoadMarkingExamBySID(string markingExamSID)
        {
            string strSQLCommand = string.Format("select * from WELSAVIO_CBM_MARKING_EXAMS where SID=@SID");
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, markingExamSID);
            // The reader is disposed when the using block ends, so MakeFromDataReader must finish
            // reading before the entity is returned.
            using (IDataReader idr = this.Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBM_MARKING_EXAM.MakeFromDataReader(idr);
            }
        }

        /// <summary>
        /// 查询考试结果上传完成的阅卷考次列表
        /// </summary>
        /// <returns>查询考试结果上传完成的阅卷考次列表</returns>
        public List<WELSAVIO_CBM_MARKING_EXAM> LoadMarkingExams()
        {
            // The query has no filter, so every row in the table is turned into an entity; the
            // reader is disposed after MakeAllFromDataReader returns.
            string strSQLCommand = string.Format("select * from WELSAVIO_CBM_MARKING_EXAMS");
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
            using (IDataReader idr = this.Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBM_MARKING_EXAM.MakeAllFromDataReader(idr);
            }
        }

        #endregion

        /// <summary>
        /// Same open-reader contract as ExportMKExamRecords, limited to rows whose TR_EXAM_SID
        /// equals the argument.
        /// </summary>
        public IDataReader ExportMKExamRecordsByTRExamSID(string trExamSID)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from WELSAVIO_CBM_MARKING_EXAMS where TR_EXAM_SID=@TR_EXAM_SID");
            Database.AddInParameter(command, "TR_EXAM_SID", DbType.String, trExamSID);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Removes only the rows tied to the given TR_EXAM_SID and returns how many went, 0 if none
        /// match.
        /// </summary>
        public int DeleteMKExamRecordsByTRExamSID(string trExamSID)
        {
            DbCommand command = GetSqlStringCommand(Database, "delete from WELSAVIO_CBM_MARKING_EXAMS where TR_EXAM_SID=@TR_EXAM_SID");
            Database.AddInParameter(command, "TR_EXAM_SID", DbType.String, trExamSID);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// count(*) comes back from ExecuteScalar as a boxed int; Convert.ToInt32 unboxes it,
        /// giving 0 for an empty table.
        /// </summary>
        public int LoadMKExamRecordCountByAll()
        {
            DbCommand command = GetSqlStringCommand(Database, "select count(*) from WELSAVIO_CBM_MARKING_EXAMS");
            return System.Convert.ToInt32(Database.ExecuteScalar(command));
        }
    }
}
