/*
 * Reads registration rows from a dBASE table file through ODBC. It builds on EntLibOdbcDbfDAO,
 * which supplies TableFilePath, Database and GetSqlStringCommand. Only the two export methods
 * work: each selects every row of the table file and hands back the open reader, so the caller
 * must read and dispose it. Every import, delete, MoreAnswer and query-building member throws
 * NotSupportedException, so this class serves only as a read source.
 */
using System;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using System.Data;
using System.Data.Common;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib
{
    public class EntLibOdbcDbfNCREODIBmkDAO : EntLibOdbcDbfDAO, INCREODIBmkDAO
    {
        /// <summary>
        /// tableFilePath goes straight to the base class, and the export queries read it back as
        /// TableFilePath to name the table in the SQL text.
        /// </summary>
        public EntLibOdbcDbfNCREODIBmkDAO(string tableFilePath)
            : base(tableFilePath)
        {
        }

        public int ImportBmkRecords(IDataReader dataReader)
        {
            throw new NotSupportedException();
        }

        public int ImportBmkRecordsForBatch(IDataReader dataReader)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The table is named by its file path pasted into the SQL text, and the whole table file
        /// is returned unfiltered. Unlike EntLibOleDbDbfNCREODIBmkDAO, no ZKZH prefix filter
        /// applies, and no ZWH or TESTING values are filled in here.
        /// </summary>
        public IDataReader ExportBmkRecordsByTesting(string testing)
        {
            string query = "select * from " + TableFilePath;
            DbCommand cmd = GetSqlStringCommand(Database, query);
            return Database.ExecuteReader(cmd);
        }
        public IDataReader ExportBmkRecordsByKeyword(string key, string testing)
        {
            string query = "select * from " + TableFilePath;
            DbCommand cmd = GetSqlStringCommand(Database, query);
            return Database.ExecuteReader(cmd);
        }

        public int DeleteBmkRecordsByTesting(string testing)
        {
            throw new NotSupportedException();
        }

        public int DeleteBmksByZkzhs(string testing, System.Collections.Generic.IEnumerable<string> zkzhs)
        {
            throw new NotSupportedException();
        }

        public int DeleteBmksByZkzhQuery(string testing, string zkzhQuery)
        {
            throw new NotSupportedException();
        }
        
        public IDataReader ExportBmkRecordsByZKZH(System.Collections.Generic.List<string> ZKZHList, string testingSID)
        {
            throw new NotSupportedException();
        }

        public int DeleteBMKMoreAnswer(string testingSID, string province = "", string center = "")
        {
            throw new NotSupportedException();
        }

        public int CheckCountBMKMoreAnswer(string testingSID, string province = "", string center = "")
        {
            throw new NotSupportedException();
        }

        public System.Data.DataTable SelectBMKMoreAnswerSid(string testingSID, string province = "", string center = "")
        {
            throw new NotSupportedException();
        }


        public string BuildZkzhQueryByRegionProvince(string testingSID, string regionProvince)
        {
            throw new NotSupportedException();
        }

        public string BuildZkzhQueryByRegionProvinceAndAssessments(string testingSID, string regionProvince, string assessmentFormatStr)
        {
            throw new NotSupportedException();
        }
    }
}
