using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    /// <summary>
    /// Marking exams (评卷组): bulk import and export, insert, delete and load operations.
    /// </summary>
    public interface INCRECBMMKExamDAO
    {
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKExamRecords(IDataReader dataReader);
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKExamRecordsForBatch(IDataReader dataReader);
        /// <summary>
        /// 4Export
        /// </summary>
        IDataReader ExportMKExamRecords();
        /// <summary>
        /// 4Export
        /// </summary>
        /// <param name="trExamSID"></param>
        /// <returns></returns>
        IDataReader ExportMKExamRecordsByTRExamSID(string trExamSID);

        /// <summary>
        /// 4Import
        /// </summary>
        /// <returns></returns>
        int DeleteMKExamRecords();
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="trExamSID"></param>
        /// <returns></returns>
        int DeleteMKExamRecordsByTRExamSID(string trExamSID);
        /// <summary>
        /// 4Engine And Import
        /// </summary>
        /// <returns></returns>
        int LoadMKExamRecordCountByAll();
        
        
        /// <summary>
        /// 批量插入评卷组
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertMarkingExam(WELSAVIO_CBM_MARKING_EXAM entity);


        /// <summary>
        /// Returns an affected-row count, so 0 means no exam matched.
        /// </summary>
        int DeleteMarkingExamBySID(string markingExamSID);

        
        /// <summary>
        /// Loads a single exam by its marking SID.
        /// </summary>
        WELSAVIO_CBM_MARKING_EXAM LoadMarkingExamBySID(string markingExamSID);

        /// <summary>
        /// 加载全部评卷组
        /// </summary>
        /// <returns></returns>
        List<WELSAVIO_CBM_MARKING_EXAM> LoadMarkingExams();
    }
}
