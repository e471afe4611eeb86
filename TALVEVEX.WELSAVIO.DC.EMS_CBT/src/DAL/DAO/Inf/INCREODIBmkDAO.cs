/*
 * Declares the operations on BMK registration records: import, export by session, keyword or ZKZH
 * list, deletion, MoreAnswer checks and building ZKZH query text for a region.
 * EntLibOdbcDbfNCREODIBmkDAO and EntLibOleDbDbfNCREODIBmkDAO support only the two export methods
 * and throw NotSupportedException for the rest.
 */
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Reader;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf
{
    public interface INCREODIBmkDAO
    {
        int ImportBmkRecords(IDataReader dataReader);
        int ImportBmkRecordsForBatch(IDataReader dataReader);
        IDataReader ExportBmkRecordsByTesting(string testing);
        IDataReader ExportBmkRecordsByKeyword(string key, string testing);
        int DeleteBmkRecordsByTesting(string testing);
        int DeleteBmksByZkzhs(string testing, IEnumerable<string> zkzhs);
        int DeleteBmksByZkzhQuery(string testing, string zkzhQuery);

        IDataReader ExportBmkRecordsByZKZH(List<string> ZKZHList, string testingSID);


        int CheckCountBMKMoreAnswer(string testingSID, string province = "", string center = "");
        int DeleteBMKMoreAnswer(string testingSID, string province = "", string center = "");
        DataTable SelectBMKMoreAnswerSid(string testingSID, string province = "", string center = "");

        /// <summary>
        /// These return query text as a string rather than running it.
        /// </summary>
        string BuildZkzhQueryByRegionProvince(string testingSID, string regionProvince);
        string BuildZkzhQueryByRegionProvinceAndAssessments(string testingSID, string regionProvince, string assessmentFormatStr);
    }
}
