/*
 * Holds one row of a testing-room table as five string columns and builds instances from an
 * IDataReader. All three factory methods map a row through ReadFromDataReader. MakeFromDataReader
 * advances the reader at most once, and MakeAllFromDataReader reads until the rows run out.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    public class WELSAVIO_CBT_TESTING_ROOM
    {
        #region 静态工场方法
        public WELSAVIO_CBT_TESTING_ROOM()
        {
        }

        public WELSAVIO_CBT_TESTING_ROOM(string sid, string name, string code, string testingCenter, string testing)
        {
            this.SID = sid;
            this.NAME = name;
            this.CODE = code;
            this.TESTING_CENTER = testingCenter;
            this.TESTING = testing;
        }

        public static WELSAVIO_CBT_TESTING_ROOM ReadFromDataReader(IDataReader reader)
        {
            WELSAVIO_CBT_TESTING_ROOM entity = new WELSAVIO_CBT_TESTING_ROOM();
            // Each column is converted by SQLValue.GetString; all five columns must be present in
            // the query or the indexer throws.
            entity.SID = SQLValue.GetString(reader["SID"]);
            entity.NAME = SQLValue.GetString(reader["NAME"]);
            entity.CODE = SQLValue.GetString(reader["CODE"]);
            entity.TESTING_CENTER = SQLValue.GetString(reader["TESTING_CENTER"]);
            entity.TESTING = SQLValue.GetString(reader["TESTING"]);

            return entity;
        }

        public static WELSAVIO_CBT_TESTING_ROOM MakeFromDataReader(IDataReader reader)
        {
            // The caller must not have advanced the reader already, or this maps the second row
            // instead of the first.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            else
            {
                return null;
            }
        }

        public static List<WELSAVIO_CBT_TESTING_ROOM> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBT_TESTING_ROOM> testingRooms = new List<WELSAVIO_CBT_TESTING_ROOM>();

            // Rows keep reader order; no rows gives an empty list.
            while (reader.Read())
            {
                testingRooms.Add(ReadFromDataReader(reader));
            }

            return testingRooms;
        }
        #endregion

        public virtual string SID { get; set; }
        public virtual string NAME { get; set; }
        public virtual string CODE { get; set; }
        public virtual string TESTING_CENTER { get; set; }
        public virtual string TESTING { get; set; }
    }
}
