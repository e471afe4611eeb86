/*
 * Declares the operations a BMK check store offers. These cover importing from a reader, exporting
 * by session or by paged keyword search, and deleting by session or by ZKZH list. They also cover
 * loading the LoseAnswer, MoreAnswer and NoSame results and their counts.
 * EntLibOdbcDbfNCREODIDAOFactory throws instead of supplying an implementation.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Reader;


namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf
{
    public interface INCREODIBmkCheckDAO
    {
        int ImportBmkCheckRecords(IDataReader dataReader);
        IDataReader ExportBmkCheckRecordsByTesting(string testing);
        /// <summary>
        /// pageSize and pageIndex select one page of matches. ExportBmkCheckRecordsCountByKeyword
        /// takes the same filters without paging.
        /// </summary>
        IDataReader ExportBmkCheckRecordsByKeyword(string key, string testing, string provinceCode, string testCenterCode, int pageSize, int pageIndex);
        int DeleteBmkCheckRecordsByTesting(string testing);
        int DeleteBmkChecksByZkzhs(string testing, IEnumerable<string> zkzhs);

        /// <summary>
        /// Province and center default to empty strings rather than null.
        /// </summary>
        DataTable LoadCheckData(string testingSID, string province = "", string center = "");
        DataTable LoadBMKLoseAnswerCount(string testingSID, string columnsql, string wheresql, string orderbysql);
        DataTable LoadBMKMoreAnswerCount(string testingSID, string columnsql, string wheresql, string orderbysql);
        DataTable LoadNoSameBMKCount(string testingSID, string columnsql, string wheresql, string orderbysql);
        List<WELSAVIO_BMK> LoadBMKLoseAnswer(string testingSID, string province = "", string center = "");
        List<WELSAVIO_BMK> LoadBMKMoreAnswer(string testingSID, string province = "", string center = "");
        DataTable LoadNoSameBMK(string testingSID, string province = "", string center = "");
        List<string> LoadCenterListByBMK(string testingSID);
        List<string> LoadCenterListByBMKCheck(string testingSID);
        int ExportBmkCheckRecordsCountByKeyword(string keyword, string testingSID, string provinceCode, string testCenterCode);
        int DeleteBMKLoseAnswer(string testingSID, string province = "", string center = "");
    }
}
