/*
 * Maps one row of CBT_TR_HOSTS, which has five string columns, to an object. It builds instances
 * from a data reader in three ways: from the current row, as at most one row after a leading Read,
 * or as every remaining row in a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_HOSTS表记录（考试机）映射类型
    /// </summary>
    public class CBT_TR_HOST
    {
        public CBT_TR_HOST() { }

        public CBT_TR_HOST(string sid, string name, string mac, string ip, string testing)
        {
            SID = sid;
            NAME = name;
            MAC = mac;
            IP = ip;
            TESTING = testing;
        }

        public virtual string SID { get; set; }

        public virtual string NAME { get; set; }

        public virtual string MAC { get; set; }

        public virtual string IP { get; set; }

        public virtual string TESTING { get; set; }

        /// <summary>
        /// Every column goes through SQLValue.GetString, and the reader must already be on a row.
        /// </summary>
        public static CBT_TR_HOST ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_HOST
            {
                SID = SQLValue.GetString(reader["SID"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                MAC = SQLValue.GetString(reader["MAC"]),
                IP = SQLValue.GetString(reader["IP"]),
                TESTING = SQLValue.GetString(reader["TESTING"])
            };
        }

        public static CBT_TR_HOST MakeFromDataReader(IDataReader reader)
        {
            // A null result means the reader had no row left.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_TR_HOST> MakeAllFromDataReader(IDataReader reader)
        {
            // An empty result yields an empty list, and the reader is left at its end.
            List<CBT_TR_HOST> ret = new List<CBT_TR_HOST>();
            while (reader.Read())
            {
                ret.Add(ReadFromDataReader(reader));
            }
            return ret;
        }
    }
}
