/*
 * Holds one marking item standard row, with its SID, MARKING_ITEM, MARK_STANDARD,
 * MARK_STANDARD_NAME, SEQ and SN. The static readers map IDataReader columns by the names in
 * TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS and convert each value through SQLValue. ReadFromDataReader
 * converts only the current row. The two Make methods advance the reader themselves, reading
 * either one row or all remaining rows.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using System;
using System.Collections.Generic;
using System.Text;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
    public class WELSAVIO_CBM_MARKING_ITEM_STANDARD
    {
        public WELSAVIO_CBM_MARKING_ITEM_STANDARD()
        {
        }

        /// <summary>
        /// Sets every property; the parameterless constructor instead leaves the strings null and
        /// SEQ at 0.
        /// </summary>
        public WELSAVIO_CBM_MARKING_ITEM_STANDARD(String sid, String markingItem, String markStandard, String markStandardName, int seq, String sn)
            : this()
        {
            this.SID = sid;
            this.MARKING_ITEM = markingItem;
            this.MARK_STANDARD = markStandard;
            this.MARK_STANDARD_NAME = markStandardName;
            this.SEQ = seq;
            this.SN = sn;
        }

        public static WELSAVIO_CBM_MARKING_ITEM_STANDARD ReadFromDataReader(System.Data.IDataReader reader)
        {
            // This does not call Read, so the caller must already have the reader on a row. Each
            // listed column must exist in the result, or the indexer lookup fails.
            return new WELSAVIO_CBM_MARKING_ITEM_STANDARD()
            {
                SID = SQLValue.GetString(reader[TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_SID]),
                MARKING_ITEM = SQLValue.GetString(reader[TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_MARKING_ITEM]),
                MARK_STANDARD = SQLValue.GetString(reader[TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_MARK_STANDARD]),
                MARK_STANDARD_NAME = SQLValue.GetString(reader[TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_MARK_STANDARD_NAME]),
                SEQ = SQLValue.GetInt(reader[TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_SEQ]),
                SN = SQLValue.GetString(reader[TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS.FIELD_NAME_SN]) 
            };
        }

        public static WELSAVIO_CBM_MARKING_ITEM_STANDARD MakeFromDataReader(System.Data.IDataReader reader)
        {
            // Advances the reader once. An empty result gives null, and any further rows are left
            // unread for the caller.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        public static List<WELSAVIO_CBM_MARKING_ITEM_STANDARD> MakeAllFromDataReader(System.Data.IDataReader reader)
        {
            var entities = new List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>();
            // Reads to the end of the result. No rows give an empty list, never null, and the
            // reader is not closed here.
            while (reader.Read())
            {
                entities.Add(ReadFromDataReader(reader));
            }
            return entities;
        }
        
        #region Field

        /// <summary>
        /// Backing fields for the virtual properties below, which a subclass may override.
        /// </summary>
        private String sID;
        private String mARKING_ITEM;
        private String mARK_STANDARD;
        private String mARK_STANDARD_NAME;
        private int seq;
        private String sN;

        #endregion Field

        #region Property

        public virtual String SID
        {
            get { return this.sID; }
            set { this.sID = value; }
        }
        public virtual String MARKING_ITEM
        {
            get { return this.mARKING_ITEM; }
            set { this.mARKING_ITEM = value; }
        }
        public virtual String MARK_STANDARD
        {
            get { return this.mARK_STANDARD; }
            set { this.mARK_STANDARD = value; }
        }
        public virtual String MARK_STANDARD_NAME
        {
            get { return this.mARK_STANDARD_NAME; }
            set { this.mARK_STANDARD_NAME = value; }
        }
        public virtual int SEQ
        {
            get { return this.seq; }
            set { this.seq = value; }
        }
        public virtual String SN
        {
            get { return this.sN; }
            set { this.sN = value; }
        }
        #endregion Property
    }
}
