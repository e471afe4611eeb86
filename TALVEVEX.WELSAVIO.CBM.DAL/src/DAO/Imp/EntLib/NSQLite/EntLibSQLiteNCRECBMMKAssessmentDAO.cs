/*
 * Reads and writes the marking assessment table on SQLite: bulk import from a reader (row by row
 * or in batches), full export, full delete, single-row insert and delete, and lookups by SID, by a
 * set of SIDs, by testing, and by testing plus manual existence state. Each method builds SQL text
 * from the table's name and column constants. It then passes that text, with a lambda that binds
 * parameters, to the base class's ExecuteNonQueryBySql or ExecuteReaderBySql. Lookup readers are
 * disposed here once the entities are built, but the export reader is handed back open to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 表 WELSAVIO_CBM_MK_ASSES 数据访问者对象（EntLib模式，SQLite方式）
    /// </summary>
    public partial class EntLibSQLiteNCRECBMMKAssessmentDAO : EntLibSQLiteDAO, DAO.Inf.INCRECBMMKAssessmentDAO
    {
        //构造器：通过连接字符串进行构造
        public EntLibSQLiteNCRECBMMKAssessmentDAO(string connectionString)
            : base(connectionString)
        {
        }

        //方法：导入评卷考评记录集合（使用数据读取器的方式迭代导入，注意：内部不含事务处理）
        public int ImportMKAssessmentRecords(IDataReader dataReader)
        {
            // The table name and its field list from GetFields decide which columns the base
            // import writes; the returned count is whatever the base import reports.
            return base.ImportRecordsForEach(dataReader, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.GetFields());
        }

        //方法：导入评卷考评记录集合（使用数据读取器的方式批量导入，注意：内部不含事务处理）
        public int ImportMKAssessmentRecordsForBatch(IDataReader dataReader)
        {
            return base.ImportRecordsForBatchWithoutTrans(dataReader, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.GetFields());
        }

        //方法：导出评卷考评记录集合（获取数据读取器）
        public IDataReader ExportMKAssessmentRecords()
        {
            // There is no where clause, so the reader covers every row of the table.
            string sqlString = "select * from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name;

            // No parameters are needed, so null is passed instead of a binding lambda; the reader
            // is returned undisposed and the caller must close it.
            return this.ExecuteReaderBySql(sqlString, null);
        }

        //方法：删除评卷考评记录集合
        public int DeleteMKAssessmentRecords()
        {
            string sqlString = "delete from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name;
            // Without a where clause every row is removed; the return value is the base call's
            // result.
            return this.ExecuteNonQueryBySql(sqlString, null);
        }
        
        //方法：插入NCRE_CBM_MARKING_ASSESSMENT实体对象到数据库
        public int InsertMarkingAssessment(WELSAVIO_CBM_MARKING_ASSESSMENT entity)
        {
            // The values placeholders are literal text, so binding works only if each parameter
            // name built from a column constant below matches its placeholder.
            string SQL = "insert into " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name + "(" +
                TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID + "," +
                TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MK_TESTING + "," +
                TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.NAME + "," +
                TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.CODE + "," +
                TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MANUAL_EXIST_STATE + "," +
                TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.TR_ASSESSMENT_SID +
                ") values(@SID,@MK_TESTING,@NAME,@CODE,@MANUAL_EXIST_STATE,@TR_ASSESSMENT_SID)";

            // The lambda adds the parameters to the command before it runs; MANUAL_EXIST_STATE is
            // bound as Boolean, the same type the state query below uses.
            return this.ExecuteNonQueryBySql(SQL, (command) =>
            {
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID, DbType.String, entity.SID);
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MK_TESTING, DbType.String, entity.MK_TESTING);
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.NAME, DbType.String, entity.NAME);
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.CODE, DbType.String, entity.CODE);
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MANUAL_EXIST_STATE, DbType.Boolean, entity.MANUAL_EXIST_STATE);
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.TR_ASSESSMENT_SID, DbType.String, entity.TR_ASSESSMENT_SID);
            });
        }

        //方法：根据评卷考评SID删除一个NCRE_CBM_MARKING_ASSESSMENT实体对象[若不存在则忽略]
        public int DeleteMarkingAssessmentBySID(string markingAssessmentSID)
        {
            string SQL = "delete from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID + "=@SID";

            return this.ExecuteNonQueryBySql(SQL, (command) =>
            {
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID, DbType.String, markingAssessmentSID);
            });
        }

        //方法：根据评卷考评SID字符串获取NCRE_CBM_MARKING_ASSESSMENT实体对象，若不存在则返回null
        public WELSAVIO_CBM_MARKING_ASSESSMENT LoadMarkingAssessmentBySID(string markingAssessmentSID)
        {
            string SQL = "select * from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID + "=@SID";

            using (IDataReader reader = this.ExecuteReaderBySql(SQL, (command) =>
            {
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID, DbType.String, markingAssessmentSID);
            }))
            {
                // The using block disposes the reader only after MakeFromDataReader has built the
                // entity from it.
                return WELSAVIO_CBM_MARKING_ASSESSMENT.MakeFromDataReader(reader);
            }
        }

        //方法：根据评卷考评SID集合获取NCRE_CBM_MARKING_ASSESSMENT实体对象列表集合
        //说明：若无数据则返回空的集合对象
        public Dictionary<string, WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentBySIDs(IEnumerable<string> markingAssessmentSIDs)
        {
            Dictionary<string, WELSAVIO_CBM_MARKING_ASSESSMENT> dic = new Dictionary<string, WELSAVIO_CBM_MARKING_ASSESSMENT>();
            // The early return avoids producing "in ()", which is not valid SQL.
            if (markingAssessmentSIDs.Count() == 0)
            {
                return dic;
            }

            // The input is copied to a list once, so the placeholder names and the parameter
            // bindings below walk the same values in the same order.
            List<string> sidList = markingAssessmentSIDs.ToList();
            string[] paramNames = new string[sidList.Count];
            for (int i = 0; i < sidList.Count; i++)
            {
                // Each placeholder is "@" plus the column name plus its index, so three SIDs give
                // that name suffixed 0, 1 and 2.
                paramNames[i] = "@" + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID + i;
            }

            string SQL = "select * from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID +
                " in (" + string.Join(",", paramNames) + ")";

            using (IDataReader dataReader= this.ExecuteReaderBySql(SQL, (command) =>
            {
                for (int i = 0; i < sidList.Count; i++)
                {
                    // The same index i as in paramNames pairs each placeholder with the SID at
                    // that position.
                    this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.SID + i, DbType.String, sidList[i]);
                }
            }))
            {
                while (dataReader.Read())
                {
                    WELSAVIO_CBM_MARKING_ASSESSMENT entity = WELSAVIO_CBM_MARKING_ASSESSMENT.ReadFromDataReader(dataReader);
                    // Dictionary.Add throws if two rows share a SID; requested SIDs with no row
                    // are simply absent from the result.
                    dic.Add(entity.SID, entity);
                }

                return dic;
            }
        }

        //方法：根据场次SID字符串获取打卷考评列表集合
        //说明：若无数据则返回空的集合对象
        public List<WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentsByTesting(string testing)
        {
            string SQL = "select * from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MK_TESTING + "=@MK_TESTING";

            using (IDataReader dataReader = this.ExecuteReaderBySql(SQL, (command) =>
                {
                    this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MK_TESTING, DbType.String, testing);
                }))
            {
                // The reader is disposed after MakeAllFromDataReader has built the whole list.
                return WELSAVIO_CBM_MARKING_ASSESSMENT.MakeAllFromDataReader(dataReader);
            }
        }

        //方法：根据场次SID和人工抽取是否存在状态获取打卷考评列表集合
        //说明：若无数据则返回空的集合对象
        public List<WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentsByManualExistState(string testing, bool manualExistState)
        {
            // A row must match both the testing and the manual existence state to be returned.
            string SQL = "select * from " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.Name + " where " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MK_TESTING + "=@MK_TESTING" +
                " and " + TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MANUAL_EXIST_STATE + "=@MANUAL_EXIST_STATE";

            using (IDataReader dataReader = this.ExecuteReaderBySql(SQL, (command) =>
            {
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MK_TESTING, DbType.String, testing);
                this.Database.AddInParameter(command, TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.MANUAL_EXIST_STATE, DbType.Boolean, manualExistState);
            }))
            {
                return WELSAVIO_CBM_MARKING_ASSESSMENT.MakeAllFromDataReader(dataReader);
            }
        }
    }
}
