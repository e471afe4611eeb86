/*
 * Holds one row of a candidate table as six string columns and builds instances from an
 * IDataReader. ReadFromDataReader maps the current row, and both public factory methods call it.
 * MakeFromDataReader advances the reader at most once, while MakeAllFromDataReader reads every
 * remaining row.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    public class WELSAVIO_TEST_CANDIDATE
    {
        public WELSAVIO_TEST_CANDIDATE()
        {
        }

        public WELSAVIO_TEST_CANDIDATE(string sid, string zkzh, string bmh, string xm, string sfzh, string photoDataName)
        {
            // The arguments are stored in the same order as the columns read by
            // ReadFromDataReader.
            this.SID = sid;
            this.ZKZH = zkzh;
            this.BMH = bmh;
            this.XM = xm;
            this.SFZH = sfzh;
            this.PHOTO_DATA_NAME = photoDataName;
        }

        #region 静态工场方法

        public static WELSAVIO_TEST_CANDIDATE ReadFromDataReader(IDataReader reader)
        {
            WELSAVIO_TEST_CANDIDATE entity = new WELSAVIO_TEST_CANDIDATE();
            // Each value goes through SQLValue.GetString; a column missing from the query makes
            // the indexer throw.
            entity.SID = SQLValue.GetString(reader["SID"]);
            entity.ZKZH = SQLValue.GetString(reader["ZKZH"]);
            entity.BMH = SQLValue.GetString(reader["BMH"]);
            entity.XM = SQLValue.GetString(reader["XM"]);
            entity.SFZH = SQLValue.GetString(reader["SFZH"]);
            entity.PHOTO_DATA_NAME = SQLValue.GetString(reader["PHOTO_DATA_NAME"]);

            return entity;
        }

        public static WELSAVIO_TEST_CANDIDATE MakeFromDataReader(IDataReader reader)
        {
            // Returns null when the reader has no row left.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            else
            {
                return null;
            }
        }

        public static List<WELSAVIO_TEST_CANDIDATE> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_TEST_CANDIDATE> testCandidates = new List<WELSAVIO_TEST_CANDIDATE>();

            // An empty reader yields an empty list; rows are added in reader order.
            while (reader.Read())
            {
                testCandidates.Add(ReadFromDataReader(reader));
            }

            return testCandidates;
        }
        #endregion

        public virtual string SID { get; set; }
        public virtual string ZKZH { get; set; }
        public virtual string BMH { get; set; }
        public virtual string XM { get; set; }
        public virtual string SFZH { get; set; }
        public virtual string PHOTO_DATA_NAME { get; set; }
    }
}
