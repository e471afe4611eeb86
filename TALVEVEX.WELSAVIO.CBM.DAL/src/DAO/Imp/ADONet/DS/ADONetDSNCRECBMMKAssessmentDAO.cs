/*
 * Serves marking-assessment rows from the in-memory DataSet passed to the constructor and kept by
 * the base class ADONetDSNCRECBMMKDAO. Each bulk member hands the table name
 * WELSAVIO_CBM_MARKING_ASSESSMENTS to a shared base helper, and imports also pass the
 * TABLE_WELSAVIO_CBM_MK_ASSESSMENTS field list, so import, export, delete and count all act on one
 * table of that DataSet. Filtered export and delete select rows by the TR_ASSESSMENT_SID column.
 * The entity-level members of INCRECBMMKAssessmentDAO each throw NotSupportedException, so a
 * caller holding this DAO can move whole tables in and out but cannot insert, load or delete
 * single entities.
 */
using System.Data;

using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;


namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS
{
    /// <summary>
    /// Path:DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKAssessmentDAO
    /// CreateTime:2011-04-11 14:28:28
    /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
    /// Comment:阅卷评估记录DAO(ADONet.DS)
    /// </summary>
    public class ADONetDSNCRECBMMKAssessmentDAO : ADONetDSNCRECBMMKDAO, INCRECBMMKAssessmentDAO
    {
       /// <summary>             
        /// 阅卷评估记录DAO构造函数(ADONet.DS)
        /// </summary>
        public ADONetDSNCRECBMMKAssessmentDAO(DataSet dataSet)
            : base(dataSet)
        {
        }
        #region WELSAVIO_CBM_MK_ASSESSMENT

        #region MKAssessment Export

        #region Element

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKAssessmentDAO.ImportMKAssessmentRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导入阅卷评估记录数据
        /// </summary>
        /// <param name="dataReader">数据读取对象</param>
        /// <returns>导入行数</returns>
        public int ImportMKAssessmentRecords(System.Data.IDataReader dataReader)
        {
            // Rows are imported one at a time into WELSAVIO_CBM_MARKING_ASSESSMENTS, using the
            // TABLE_WELSAVIO_CBM_MK_ASSESSMENTS field list.
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MARKING_ASSESSMENTS", TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.GetFields());
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKAssessmentDAO.ImportMKAssessmentRecordsForBatch
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导入阅卷评估记录数据
        /// </summary>
        /// <param name="dataReader">数据读取对象</param>
        /// <returns>导入行数</returns>
        public int ImportMKAssessmentRecordsForBatch(System.Data.IDataReader dataReader)
        {
            // Same table and field list as the row-by-row import above, but routed through the
            // base helper ImportRecordsForBatch; both return the count the helper reports, so a
            // caller can swap one for the other without changing the target table.
            return ImportRecordsForBatch(dataReader, "WELSAVIO_CBM_MARKING_ASSESSMENTS", TABLE_WELSAVIO_CBM_MK_ASSESSMENTS.GetFields());
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKAssessmentDAO.ExportMKAssessmentRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:导出阅卷评估记录数据
        /// </summary>
        /// <returns>获取的数据读取对象</returns>
        public IDataReader ExportMKAssessmentRecords()
        {
            // No filter is applied, so the reader covers every assessment row; this method does
            // not dispose the reader, so closing it is left to the caller.
            return ExportRecordsByAll("WELSAVIO_CBM_MARKING_ASSESSMENTS");
        }
            
        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKAssessmentDAO.ExportMKAssessmentRecordsByTRAssessmentSID
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实评估项内码导出阅卷评估记录数据
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trAssessmentSID">真实评估项SID</param>
        /// <returns>导出的数据记录</returns>
        public IDataReader ExportMKAssessmentRecordsByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            // The filter holds a single DataFieldValue, so rows are selected on TR_ASSESSMENT_SID
            // alone; for example, trAssessmentSID "A1" selects the rows whose TR_ASSESSMENT_SID
            // matches "A1".
            var fieldValues = new DataFieldValue<string>[]
            {
                new DataFieldValue<string>("TR_ASSESSMENT_SID", trAssessmentSID)
            };
            // Uses the same table name as the unfiltered export, so both readers expose the same
            // columns and differ only in which rows they cover.
            return ExportRecordsByStringFields("WELSAVIO_CBM_MARKING_ASSESSMENTS", fieldValues);
        }
            
            #endregion
            #endregion

            #region MKAssessment Delete

            #region Element

            /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKAssessmentDAO.DeleteMKAssessmentRecords
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:删除阅卷评估记录数据
        /// </summary>
        /// <returns>删除的数据行数</returns>
        public int DeleteMKAssessmentRecords()
        {
            // There is no condition, so every assessment row in the DataSet table goes, unlike the
            // filtered delete below, which keeps the rows of other assessments.
            return DeleteRecordsByAll("WELSAVIO_CBM_MARKING_ASSESSMENTS");
        }

        /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKAssessmentDAO.DeleteMKAssessmentRecordsByTRAssessmentSID
        /// CreateTime:2010-09-08 13:06:59
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:按真实评估项内码删除阅卷评估记录数据
        /// </summary>
        /// <param name="trTestingSID">真实考试科目Sid键</param>
        /// <param name="trAssessmentSID">真实评估项SID</param>
        /// <returns>删除数据的记录数</returns>
        public int DeleteMKAssessmentRecordsByTRAssessmentSID(string trTestingSID, string trAssessmentSID)
        {
            // Uses the single-field helper rather than the array form used by the export, but
            // filters on the same TR_ASSESSMENT_SID column, so filtered export and filtered delete
            // select rows the same way.
            return DeleteRecordsByStringField("WELSAVIO_CBM_MARKING_ASSESSMENTS", "TR_ASSESSMENT_SID", trAssessmentSID);
        }
        #endregion
        #endregion

            #region MKAssessment Count
            #region Element

            /// <summary>
        /// Path:TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS.ADONetDSNCRECBMMKAssessmentDAO.LoadMKAssessmentRecordCountByAll
        /// CreateTime:2010-09-08 13:06:58
        /// 此代码由CodeBuilder生成，修改后可能引起重大异常，请技术人员慎重修改
        /// Comment:全部获取记录数
        /// </summary>
        /// <returns>结果记录数</returns>
        public int LoadMKAssessmentRecordCountByAll()
        {
            // Counts the whole table; this class has no per-assessment count, so a count for one
            // assessment has to be taken from the filtered export instead.
            return LoadRecordCountByAll("WELSAVIO_CBM_MARKING_ASSESSMENTS");
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// 实体操作不适用于内存数据集(同 Testing/Unit DAO)
        /// </summary>
        public int InsertMarkingAssessment(WELSAVIO_CBM_MARKING_ASSESSMENT entity)
        {
            // This method and every entity-level method below throw NotSupportedException before
            // touching the DataSet, so such a call fails at once rather than returning an empty
            // result or zero.
            throw new System.NotSupportedException();
        }

        public int DeleteMarkingAssessmentBySID(string markingAssessmentSID)
        {
            throw new System.NotSupportedException();
        }

        public WELSAVIO_CBM_MARKING_ASSESSMENT LoadMarkingAssessmentBySID(string markingAssessmentSID)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws for every input, including an empty SID sequence; there is no empty-dictionary
        /// shortcut.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentBySIDs(System.Collections.Generic.IEnumerable<string> markingAssessmentSIDs)
        {
            throw new System.NotSupportedException();
        }

        public System.Collections.Generic.List<WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentsByTesting(string testing)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Throws whatever the value of manualExistState is.
        /// </summary>
        public System.Collections.Generic.List<WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentsByManualExistState(string testing, bool manualExistState)
        {
            throw new System.NotSupportedException();
        }
    }
}
