/*
 * Reads and writes rows of the WELSAVIO_CBM_MK_EXAMS table in SQLite through helper methods
 * inherited from EntLibSQLiteDAO. The import, export and clear-all methods handle the whole table
 * at once. The insert, delete and load methods work on single WELSAVIO_CBM_MARKING_EXAM rows keyed
 * by SID. Each statement is a fixed SQL string whose values are bound as named string parameters
 * inside a callback that the helper runs on the command. Readers are either disposed here after
 * mapping or handed to the caller.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    public partial class EntLibSQLiteNCRECBMMKExamDAO
        : EntLibSQLiteDAO
        , INCRECBMMKExamDAO
    {

        public EntLibSQLiteNCRECBMMKExamDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region 实现 INCRECBMMKExamDAO 接口：

        #region 数据导入－导出－清除：

        /// <summary>
        /// Imports rows from the reader into WELSAVIO_CBM_MK_EXAMS one record at a time, mapping only
        /// the columns listed by TABLE_WELSAVIO_CBM_MK_EXAMS.GetFields(); returns the count the helper
        /// reports.
        /// </summary>
        public int ImportMKExamRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MK_EXAMS", TABLE_WELSAVIO_CBM_MK_EXAMS.GetFields());
        }

        /// <summary>
        /// Uses the same table name and field list as ImportMKExamRecords; only the inherited
        /// import helper differs, and its return value is passed straight through.
        /// </summary>
        public int ImportMKExamRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatchWithoutTrans(dataReader, "WELSAVIO_CBM_MK_EXAMS", TABLE_WELSAVIO_CBM_MK_EXAMS.GetFields());
        }

        /// <summary>
        /// The reader is returned open and is not disposed here, so the caller owns it and must
        /// dispose it once done reading.
        /// </summary>
        public IDataReader ExportMKExamRecords()
        {
            string strSQL =
                "select * " +
                "from WELSAVIO_CBM_MK_EXAMS";
            return this.ExecuteReaderBySql(strSQL);
        }

        /// <summary>
        /// There is no where clause, so every row of the table is removed; the count returned is
        /// whatever the helper reports.
        /// </summary>
        public int DeleteMKExamRecords()
        {
            string strSQL =
                "delete " +
                "from WELSAVIO_CBM_MK_EXAMS";
            return this.ExecuteNonQueryBySql(strSQL);
        }


        #endregion


        public int InsertMarkingExam(WELSAVIO_CBM_MARKING_EXAM entity)
        {
            string strSQL =
                "insert into WELSAVIO_CBM_MK_EXAMS" +
                "(SID" +
                ",NAME" +
                ",CODE" +
                ",TR_EXAM_SID" +
                ")" +
                " values" +
                "(@SID" +
                ",@NAME" +
                ",@CODE" +
                ",@TR_EXAM_SID" +
                ")";
            // The lambda adds one string parameter per placeholder, so values never become part of
            // the SQL text; each name must match an @ placeholder in the statement above.
            return this.ExecuteNonQueryBySql(strSQL, command =>
            {
                this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                this.Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                this.Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                this.Database.AddInParameter(command, "TR_EXAM_SID", DbType.String, entity.TR_EXAM_SID);
            });
        }

        public int DeleteMarkingExamBySID(string markingExamSID)
        {
            string strSQL =
                "delete from WELSAVIO_CBM_MK_EXAMS" +
                " where SID=@SID";
            return this.ExecuteNonQueryBySql(strSQL, command =>
            {
                this.Database.AddInParameter(command, "SID", DbType.String, markingExamSID);
            });
        }

        public WELSAVIO_CBM_MARKING_EXAM LoadMarkingExamBySID(string markingExamSID)
        {
            string strSQL =
                "select * " +
                "from WELSAVIO_CBM_MK_EXAMS " +
                "where SID=@SID";
            using (IDataReader dataReader = this.ExecuteReaderBySql(strSQL, command =>
            {
                this.Database.AddInParameter(command, "SID", DbType.String, markingExamSID);
            }))
            {
                // The using block disposes the reader as soon as MakeFromDataReader returns, so
                // the entity has to be filled from the reader before this method exits.
                return WELSAVIO_CBM_MARKING_EXAM.MakeFromDataReader(dataReader);
            }
        }

        public List<WELSAVIO_CBM_MARKING_EXAM> LoadMarkingExams()
        {
            string strSQL =
                "select * " +
                "from WELSAVIO_CBM_MK_EXAMS " +
                "order by CODE";
            // Rows come back sorted by CODE, which sets the order of the returned list.
            using (IDataReader dataReader = this.ExecuteReaderBySql(strSQL))
            {
                return WELSAVIO_CBM_MARKING_EXAM.MakeAllFromDataReader(dataReader);
            }
        }


        #endregion
    }
}
