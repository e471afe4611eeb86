/*
 * Maps rows of an exam-session query to WELSAVIO_EMS_TEST objects, one object per row.
 * ReadFromDataReader converts the current row's columns through SQLValue. MakeFromDataReader and
 * MakeAllFromDataReader advance the reader and call ReadFromDataReader, returning either the first
 * row or every remaining row. None of these methods close or dispose the reader, so the caller
 * keeps ownership of it.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity
{
    public class WELSAVIO_EMS_TEST
    {
        public WELSAVIO_EMS_TEST()
        {
        }

        public WELSAVIO_EMS_TEST(string id, string examSID, string testName, DateTime testDate, int active)
        {
            ID = id;
            EXAM_SID = examSID;
            TEST_NAME = testName;
            TEST_DATE = testDate;
            ACTIVE = active;
        }

        /// <summary>
        /// Reads the row the reader already points at and never calls Read itself. Column names are
        /// matched as written here, so the query's result must use the same lower-case and
        /// mixed-case spellings.
        /// </summary>
        public static WELSAVIO_EMS_TEST ReadFromDataReader(IDataReader reader)
        {
            return new WELSAVIO_EMS_TEST
            {
                ID = SQLValue.GetString(reader["id"]),
                EXAM_SID = SQLValue.GetString(reader["exam_sid"]),
                TEST_NAME = SQLValue.GetString(reader["testName"]),
                TEST_DATE = SQLValue.GetDateTime(reader["testDate"]),
                ACTIVE = SQLValue.GetInt(reader["active"])
            };
        }

        /// <summary>
        /// Moves one row forward and returns null when the reader is exhausted, otherwise the row
        /// it lands on; later rows stay unread.
        /// </summary>
        public static WELSAVIO_EMS_TEST MakeFromDataReader(IDataReader reader)
        {
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// Reads to the end of the result, so no rows give an empty list and never null.
        /// </summary>
        public static List<WELSAVIO_EMS_TEST> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_EMS_TEST> testList = new List<WELSAVIO_EMS_TEST>();
            while (reader.Read())
            {
                testList.Add(WELSAVIO_EMS_TEST.ReadFromDataReader(reader));
            }
            return testList;
        }

        private string _id;
        public virtual string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _examSID;
        public virtual string EXAM_SID
        {
            get { return _examSID; }
            set { _examSID = value; }
        }
        private string _testName;
        public virtual string TEST_NAME
        {
            get { return _testName; }
            set { _testName = value; }
        }
        private DateTime _testDate;
        public virtual DateTime TEST_DATE
        {
            get { return _testDate; }
            set { _testDate = value; }
        }
        private int _active;
        public virtual int ACTIVE
        {
            get { return _active; }
            set { _active = value; }
        }
    }
}
