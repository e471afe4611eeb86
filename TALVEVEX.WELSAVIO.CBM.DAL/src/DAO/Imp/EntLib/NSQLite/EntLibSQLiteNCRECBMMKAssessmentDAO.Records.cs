/*
 * Adds export, delete and count queries on the marking assessment table to the SQLite assessment
 * DAO. Each query is built from the table's name constants and run through the DAO's shared
 * execute helpers, with at most one bound string parameter.
 */
using System;
using System.Data;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 表 WELSAVIO_CBM_MK_ASSES 按真实评估项导出、删除与计数（SQLite方式）
    /// </summary>
    public partial class EntLibSQLiteNCRECBMMKAssessmentDAO
    {
        //方法：按真实评估项内码导出评卷考评记录（与 DataSet 实现一致，只按 TR_ASSESSMENT_SID 过滤）
        public IDataReader ExportMKAssessmentRecordsByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            string sqlString = "select * from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.TR_ASSESSMENT_SID + "=@TR_ASSESSMENT_SID";
            // The reader is passed on to the caller, who reads it and then closes it. The lambda
            // only binds the assessment SID before the command runs.
            return this.ExecuteReaderBySql(sqlString, command =>
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.TR_ASSESSMENT_SID, DbType.String, trAssessmentSID));
        }

        //方法：按真实评估项内码删除评卷考评记录
        public int DeleteMKAssessmentRecordsByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            string sqlString = "delete from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.TR_ASSESSMENT_SID + "=@TR_ASSESSMENT_SID";
            // Returns whatever count the non-query helper reports, which for a delete is the
            // number of rows removed, or 0 when no row has that SID.
            return this.ExecuteNonQueryBySql(sqlString, command =>
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.TR_ASSESSMENT_SID, DbType.String, trAssessmentSID));
        }

        //方法：全部记录数
        public int LoadMKAssessmentRecordCountByAll()
        {
            // The scalar comes back as a boxed object. Convert.ToInt32 accepts any numeric type
            // the SQLite provider boxes the count as, including a 64-bit integer.
            return Convert.ToInt32(this.ExecuteScalarBySql("select count(*) from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name));
        }
    }
}
