/*
 * Maps database rows to a plain record holding an id, a name, start and end page sequence numbers
 * and a division value. ReadFromDataReader converts the columns of the current row through
 * SQLValue. MakeFromDataReader reads at most one row, and MakeAllFromDataReader collects every
 * remaining row into a list.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    public class CBT_QB_TL_CUSTOM
    {
        public CBT_QB_TL_CUSTOM()
        {
        }

        public CBT_QB_TL_CUSTOM(string sid, string name, int startPageSeq, int endPageSeq, string divVal)
        {
            this.SID = sid;
            this.NAME = name;
            this.START_PAGE_SEQ = startPageSeq;
            this.END_PAGE_SEQ = endPageSeq;
            this.DIV_VAL = divVal;
        }

        /// <summary>
        /// Reads only the row the reader already sits on and does not advance it, so the caller
        /// must call Read first. Columns are looked up by name, so all five must be present in the
        /// result set.
        /// </summary>
        public static CBT_QB_TL_CUSTOM ReadFromDataReader(IDataReader reader)
        {
            return new CBT_QB_TL_CUSTOM
            {
                SID = SQLValue.GetString(reader["SID"])
                , NAME = SQLValue.GetString(reader["NAME"])
                , START_PAGE_SEQ = SQLValue.GetInt(reader["START_PAGE_SEQ"])
                , END_PAGE_SEQ = SQLValue.GetInt(reader["END_PAGE_SEQ"])
                , DIV_VAL = SQLValue.GetString(reader["DIV_VAL"])
                ,
            };
        }

        public static CBT_QB_TL_CUSTOM MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader once: an empty result gives null, and any rows after the first
            // stay unread.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        public static List<CBT_QB_TL_CUSTOM> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_TL_CUSTOM> cbT_QB_TL_CUSTOMList = new List<CBT_QB_TL_CUSTOM>();
            // An empty result gives an empty list, never null.
            while (reader.Read())
            {
                cbT_QB_TL_CUSTOMList.Add(ReadFromDataReader(reader));
            }
            return cbT_QB_TL_CUSTOMList;
        }
        public virtual string SID
        {
            get;
            set;
        }
        public virtual string NAME
        {
            get;
            set;
        }
        public virtual int START_PAGE_SEQ
        {
            get;
            set;
        }
        public virtual int END_PAGE_SEQ
        {
            get;
            set;
        }
        public virtual string DIV_VAL
        {
            get;
            set;
        }
    }
}
