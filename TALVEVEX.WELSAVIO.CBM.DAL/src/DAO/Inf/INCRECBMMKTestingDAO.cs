using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    /// <summary>
    /// Marking testings (评卷批): import and export, insert, delete, loads and existence counts.
    /// </summary>
    public interface INCRECBMMKTestingDAO
    {
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKTestingRecords(IDataReader dataReader);
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKTestingRecordsForBatch(IDataReader dataReader);
        /// <summary>
        /// 4Export
        /// </summary>
        IDataReader ExportMKTestingRecords();
        /// <summary>
        /// 4Export
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <returns></returns>
        IDataReader ExportMKTestingRecordsByTRTestingSID(string trTestingSID);

        /// <summary>
        /// 4Import
        /// </summary>
        /// <returns></returns>
        int DeleteMKTestingRecords();
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <returns></returns>
        int DeleteMKTestingRecordsByTRTestingSID(string trTestingSID);
        /// <summary>
        /// 4Engine And Import
        /// </summary>
        /// <returns></returns>
        int LoadMKTestingRecordCountByAll();

        /// <summary>
        /// 批量插入评卷批
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertMarkingTesting(WELSAVIO_CBM_MARKING_TESTING entity);


        /// <summary>
        /// Returns affected rows, so 0 means no testing had that SID.
        /// </summary>
        int DeleteMarkingTestingBySID(string markingTestingSID);

        
        WELSAVIO_CBM_MARKING_TESTING LoadMarkingTestingBySID(string markingTestingSID);

        /// <summary>
        /// 根据考试加载评卷批
        /// </summary>
        /// <param name="exam"></param>
        /// <returns></returns>
        List<WELSAVIO_CBM_MARKING_TESTING> LoadMarkingTestingsByExam(string exam);
        

        /// <summary>
        /// Both count methods act as existence checks, where 0 means absent.
        /// </summary>
        int LoadMarkingTestingCountBySID(string markingTestingSID);
        /// <summary>
        /// A code is checked within one exam, so the same code may occur under different exams.
        /// </summary>
        int LoadMarkingTestingCountByCode(string exam, string code);

        /// <summary>
        /// Maps a marking testing SID back to its TR testing SID.
        /// </summary>
        string LoadTRTestingSIDBySID(string mkTestingSID);
    }
}
