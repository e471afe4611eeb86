/*
 * Exports registration rows from a dBASE table through OLE DB. ExportBmkRecordsByTesting keeps
 * only rows whose ZKZH begins with one of a fixed set of two-character prefixes. It then wraps the
 * result in TempDataReader, which answers the ZWH and TESTING columns itself instead of reading
 * them from the table. ExportBmkRecordsByKeyword returns the table unfiltered and unwrapped, and
 * all other members throw NotSupportedException.
 */
using System;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Reader;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib
{
    public class EntLibOleDbDbfNCREODIBmkDAO : EntLibOleDbDbfDAO, INCREODIBmkDAO
    {
        public EntLibOleDbDbfNCREODIBmkDAO(string tableFilePath)
            : base(tableFilePath)
        {}

        public int ImportBmkRecords(IDataReader dataReader)
        {
            throw new NotSupportedException();
        }

        public int ImportBmkRecordsForBatch(IDataReader dataReader)
        {
            throw new NotSupportedException();
        }

        public IDataReader ExportBmkRecordsByTesting(string testing)
        {
            // LEFT(zkzh,2) compares only the first two characters: a ZKZH starting 35 or 45 is
            // kept, while one starting 34 or 46 is dropped. Here the table is named by TableName,
            // not by the full file path.
            string query = "select * from " + TableName + " where LEFT(zkzh,2) in ('35','36','37','38','39','41','42','43','44','45') ";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            // The raw reader is handed to TempDataReader together with the testing value, so every
            // exported row reports that value in its TESTING column.
            return new TempDataReader(Database.ExecuteReader(cmd),testing);
        }

        /// <summary>
        /// Passes every column through to the wrapped reader except two names matched exactly and
        /// case-sensitively. ZWH always reads as the string 0, and TESTING always reads as the
        /// value given at construction. A lower-case zwh falls through to the base reader.
        /// </summary>
        public class TempDataReader : ObjectDataReaderBase
        {
            private string _Testing;
            public string Testing
            {
                get { return _Testing; }
                set { _Testing = value; }
            }
            public TempDataReader(IDataReader dataReader, string testing)
                : base(dataReader)
            {
                Testing = testing;
            }

            public override object this[string name]
            {
                get
                {
                    if (name == "ZWH")
                    {
                        return "0";
                    }
                    else if (name == "TESTING")
                    {
                        return Testing;
                    }
                    else
                        return base[name];
                }
            }

            /// <summary>
            /// Throws, so this reader serves only column lookups by name and not whole-object
            /// reads.
            /// </summary>
            public override object ReadObject()
            {
                throw new NotSupportedException();
            }
        }

        public IDataReader ExportBmkRecordsByKeyword(string key, string testing)
        {
            // Unlike ExportBmkRecordsByTesting, this names the table by TableFilePath and returns
            // the raw reader. As a result, ZWH and TESTING come from the table itself and no
            // prefix filter applies.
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
