/*
 * Holds one name/value pair from a settings table and builds such pairs from an IDataReader. Rows
 * are mapped one at a time through ReadFromDataReader, either once for a single row or until the
 * reader is exhausted.
 */
using System.Collections.Generic;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    public class WELSAVIO_CBT_TESTING_SETTING
    {
        public WELSAVIO_CBT_TESTING_SETTING()
        {
        }

        /// <summary>
        /// The key argument is stored as PARAM_NAME and the value as PARAM_VALUE.
        /// </summary>
        public WELSAVIO_CBT_TESTING_SETTING(string key, string value)
        {
            this.PARAM_NAME = key;
            this.PARAM_VALUE = value;
        }

        public static WELSAVIO_CBT_TESTING_SETTING ReadFromDataReader(IDataReader reader)
        {
            WELSAVIO_CBT_TESTING_SETTING entity = new WELSAVIO_CBT_TESTING_SETTING();
            entity.PARAM_NAME = SQLValue.GetString(reader["PARAM_NAME"]);
            entity.PARAM_VALUE = SQLValue.GetString(reader["PARAM_VALUE"]);

            return entity;
        }

        public static WELSAVIO_CBT_TESTING_SETTING MakeFromDataReader(IDataReader reader)
        {
            // Returns null when no row is left, so a caller cannot tell a missing setting from an
            // exhausted reader.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            else
            {
                return null;
            }
        }

        public static List<WELSAVIO_CBT_TESTING_SETTING> MakeAllFromDataReader(IDataReader reader)
        {
            List<WELSAVIO_CBT_TESTING_SETTING> testingSettings = new List<WELSAVIO_CBT_TESTING_SETTING>();

            // Duplicate PARAM_NAME rows are kept as separate items; no uniqueness is enforced
            // here.
            while (reader.Read())
            {
                testingSettings.Add(ReadFromDataReader(reader));
            }

            return testingSettings;
        }

        #region 实体域

        public virtual string PARAM_NAME { get; set; }
        public virtual string PARAM_VALUE { get; set; }
        #endregion
    }
}
