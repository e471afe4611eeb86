/*
 * Holds one row of a testing-arrange table as six string columns and builds instances from an
 * IDataReader. ReadFromDataReader maps the reader's current row. MakeFromDataReader advances the
 * reader once and maps at most one row, while MakeAllFromDataReader drains the reader into a list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    public class WELSAVIO_CBT_TESTING_ARRANGE
    {
        #region 静态工场方法
        public WELSAVIO_CBT_TESTING_ARRANGE()
        {
        }

        public WELSAVIO_CBT_TESTING_ARRANGE(string sid, string testingCandidate, string testingAssessment, string testingOpen, string testingSeat, string testing)
        {
            this.SID = sid;
            this.TESTING_CANDIDATE = testingCandidate;
            this.TESTING_ASSESSMENT = testingAssessment;
            this.TESTING_OPEN = testingOpen;
            this.TESTING_SEAT = testingSeat;
            this.TESTING = testing;
        }

        public static WELSAVIO_CBT_TESTING_ARRANGE ReadFromDataReader(IDataReader reader)
        {
            WELSAVIO_CBT_TESTING_ARRANGE entity = new WELSAVIO_CBT_TESTING_ARRANGE();
            // Convert.ToString turns a DBNull column into an empty string, not null, unlike the
            // SQLValue.GetString mapping used by the other entities. A column missing from the
            // query makes the reader's name indexer throw.
            entity.SID = Convert.ToString(reader["SID"]);
            entity.TESTING_CANDIDATE = Convert.ToString(reader["TESTING_CANDIDATE"]);
            entity.TESTING_ASSESSMENT = Convert.ToString(reader["TESTING_ASSESSMENT"]);
            entity.TESTING_OPEN = Convert.ToString(reader["TESTING_OPEN"]);
            entity.TESTING_SEAT = Convert.ToString(reader["TESTING_SEAT"]);
            entity.TESTING = Convert.ToString(reader["TESTING"]);

            return entity;
        }

        /// <summary>
        /// Consumes one row; calling it again on the same reader maps the next row, and it returns
        /// null once the rows run out.
        /// </summary>
        public static WELSAVIO_CBT_TESTING_ARRANGE MakeFromDataReader(IDataReader reader)
        {
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            else
            {
                return null;
            }
        }

        public static List<WELSAVIO_CBT_TESTING_ARRANGE> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBT_TESTING_ARRANGE> testingArranges = new List<WELSAVIO_CBT_TESTING_ARRANGE>();

            // A reader with no rows yields an empty list, never null.
            while (reader.Read())
            {
                testingArranges.Add(ReadFromDataReader(reader));
            }

            return testingArranges;
        }
        #endregion

        #region 实体域

        public virtual string SID { get; set; }
        public virtual string TESTING_CANDIDATE { get; set; }
        public virtual string TESTING_ASSESSMENT { get; set; }
        public virtual string TESTING_OPEN { get; set; }
        public virtual string TESTING_SEAT { get; set; }
        public virtual string TESTING { get; set; }
        #endregion
    }
}
