/*
 * Provides export, delete and count queries for the marking exam table, keyed on the real exam
 * SID. The table and column names are written literally into each SQL string rather than taken
 * from constants, so renaming the table means editing every string here.
 */
using System;
using System.Data;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 表 WELSAVIO_CBM_MK_EXAMS 按真实考试导出、删除与计数（SQLite方式）
    /// </summary>
    public partial class EntLibSQLiteNCRECBMMKExamDAO
    {
        public IDataReader ExportMKExamRecordsByTRExamSID(string trExamSID)
        {
            return this.ExecuteReaderBySql("select * from WELSAVIO_CBM_MK_EXAMS where TR_EXAM_SID=@TR_EXAM_SID",
                command => this.Database.AddInParameter(command, "TR_EXAM_SID", DbType.String, trExamSID));
        }

        public int DeleteMKExamRecordsByTRExamSID(string trExamSID)
        {
            return this.ExecuteNonQueryBySql("delete from WELSAVIO_CBM_MK_EXAMS where TR_EXAM_SID=@TR_EXAM_SID",
                command => this.Database.AddInParameter(command, "TR_EXAM_SID", DbType.String, trExamSID));
        }

        public int LoadMKExamRecordCountByAll()
        {
            // Convert.ToInt32 narrows the boxed count, whichever numeric type the provider returns
            // it as.
            return Convert.ToInt32(this.ExecuteScalarBySql("select count(*) from WELSAVIO_CBM_MK_EXAMS"));
        }
    }
}
