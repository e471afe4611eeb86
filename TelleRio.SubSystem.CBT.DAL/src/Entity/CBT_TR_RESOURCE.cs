/*
 * Holds one resource row (SID, testing, name, integer type and binary content) and builds
 * instances from an IDataReader using the SQLValue converters. The three static factories differ
 * in how they use the reader: one converts the current row, one advances once, and one drains the
 * remaining rows.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    public class CBT_TR_RESOURCE
    {
        private string _SID;
        private string _TESTING;
        private string _NAME;
        private int _TYPE;
        private byte[] _CONTENT;

        public CBT_TR_RESOURCE()
        {

        }

        /// <summary>
        /// Stores the content array reference as given; it is not copied.
        /// </summary>
        public CBT_TR_RESOURCE(string sid, string testing, string name, int type, byte[] content)
        {
            this.SID = sid;
            this.TESTING = testing;
            this.NAME = name;
            this.TYPE = type;
            this.CONTENT = content;
        }

        /// <summary>
        /// Converts the row the reader is already positioned on, so the caller must have called
        /// Read first. Each named column must exist in the result.
        /// </summary>
        public static CBT_TR_RESOURCE ReadFromDataReader(IDataReader reader)
        {
            return new CBT_TR_RESOURCE()
            {
                SID = SQLValue.GetString(reader["SID"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                TYPE = SQLValue.GetInt(reader["TYPE"]),
                CONTENT = SQLValue.GetBinary(reader["CONTENT"])
            };
        }

        public static CBT_TR_RESOURCE MakeFromDataReader(System.Data.IDataReader reader)
        {
            // Advances once and converts only the first row. It returns null when no row remains
            // and leaves the reader open.
            if (!reader.Read())
                return null;
            return CBT_TR_RESOURCE.ReadFromDataReader(reader);
        }

        public static List<CBT_TR_RESOURCE> MakeAllFromDataReader(System.Data.IDataReader reader)
        {
            List<CBT_TR_RESOURCE> list = new List<CBT_TR_RESOURCE>();
            // Converts every remaining row. An exhausted or empty reader gives an empty list,
            // never null.
            while (reader.Read())
                list.Add(CBT_TR_RESOURCE.ReadFromDataReader(reader));
            return list;
        }

        public virtual string SID
        {
            get { return this._SID; }
            set { this._SID = value; }
        }

        public virtual string TESTING
        {
            get { return this._TESTING; }
            set { this._TESTING = value; }
        }

        public virtual string NAME
        {
            get { return this._NAME; }
            set { this._NAME = value; }
        }

        public virtual int TYPE
        {
            get { return this._TYPE; }
            set { this._TYPE = value; }
        }

        /// <summary>
        /// Returns the stored array itself, so changes made through it also change this entity.
        /// </summary>
        public virtual byte[] CONTENT
        {
            get { return this._CONTENT; }
            set { this._CONTENT = value; }
        }
    }
}
