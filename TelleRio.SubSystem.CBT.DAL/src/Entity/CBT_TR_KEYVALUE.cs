/*
 * Holds a key/value pair, read from the table named by TABLE_NAME, and maps reader rows into it.
 * As in the other entities, single-row mapping advances the reader first and returns null when no
 * row remains, while MakeAllFromDataReader maps every remaining row.
 */
using System.Collections.Generic;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_KEYVALUE
    {
        public const string TABLE_NAME = "CBT_TR_KEYVALUES";

        /// <summary>
        /// KEY and VALUE are public fields, not properties, so they can be set directly in object
        /// initializers.
        /// </summary>
        public string KEY;

        public string VALUE;

        public static CBT_TR_KEYVALUE ReadFromDataReader(System.Data.IDataReader reader)
        {
            return new CBT_TR_KEYVALUE
            {
                KEY = SQLValue.GetString(reader["KEY"])
            ,
                VALUE = SQLValue.GetString(reader["VALUE"])
            };
        }

        public static CBT_TR_KEYVALUE MakeFromDataReader(System.Data.IDataReader reader)
        {
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_KEYVALUE> MakeAllFromDataReader(System.Data.IDataReader reader)
        {
            List<CBT_TR_KEYVALUE> ret = new List<CBT_TR_KEYVALUE>();

            while (reader.Read())
            {
                ret.Add(ReadFromDataReader(reader));
            }

            return ret;
        }

        #region 构造函数

        public CBT_TR_KEYVALUE()
            : base()
        { }

        public CBT_TR_KEYVALUE(string key, string value)
        {
            this.KEY = key;
            this.VALUE = value;
        }

        #endregion 构造函数
    }
}
