/*
 * Holds one row of exam-paper data and builds instances from an ADO.NET IDataReader.
 * ReadFromDataReader maps the reader's current row column by column, converting each value through
 * the SQLValue helpers. MakeFromDataReader and MakeAllFromDataReader advance the reader themselves
 * and delegate each row to it. GetSIDs reduces a set of entities to their SID keys.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;


namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// 考試卷等
    /// </summary>
    public class CBT_TR_TESTING
    {
        private string _sid;
        private string _exam;
        private System.DateTime _createTime;
        private string _name;
        private string _code;
        private string _attrVals;
        private int _usingState;
        private System.DateTime _effectiveBeginTime;
        private System.DateTime _effectiveEndTime;
        private int _versionSeq;

        /// <summary>
        /// Leaves every field at its default: null strings, DateTime.MinValue and 0.
        /// ReadFromDataReader fills them in afterwards.
        /// </summary>
        public CBT_TR_TESTING()
        {
        }

        /// <summary>
        /// Assigns through the virtual properties rather than the fields, so a subclass that
        /// overrides a setter sees these values during construction.
        /// </summary>
        public CBT_TR_TESTING(string sid, string exam,
             System.DateTime createTime,
             string name,
             string code,
             string attrVals,
             int usingState,
             System.DateTime effectiveBeginTime,
             System.DateTime effectiveEndTime,
             int versionSeq)
        {
            this.SID = sid;
            this.EXAM = exam;
            this.CREATE_TIME = createTime;
            this.NAME = name;
            this.CODE = code;
            this.ATTR_VALS = attrVals;
            this.USING_STATE = usingState;
            this.EFFECTIVE_BEGIN_TIME = effectiveBeginTime;
            this.EFFECTIVE_END_TIME = effectiveEndTime;
            this.VERSION_SEQ = versionSeq;
        }

        /// <summary>
        /// Does not call Read, so the caller must already have the reader positioned on a row.
        /// Every column name below must exist in the result set, and each value goes through the
        /// matching SQLValue conversion for its property type.
        /// </summary>
        public static CBT_TR_TESTING ReadFromDataReader(System.Data.IDataReader reader)
        {
            CBT_TR_TESTING entity = new CBT_TR_TESTING();

            entity.SID = SQLValue.GetString(reader["SID"]);
            entity.EXAM = SQLValue.GetString(reader["EXAM"]);
            entity.CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]);
            entity.NAME = SQLValue.GetString(reader["NAME"]);
            entity.CODE = SQLValue.GetString(reader["CODE"]);
            entity.ATTR_VALS = SQLValue.GetString(reader["ATTR_VALS"]);
            entity.USING_STATE = SQLValue.GetInt(reader["USING_STATE"]);
            entity.EFFECTIVE_BEGIN_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_BEGIN_TIME"]);
            entity.EFFECTIVE_END_TIME = SQLValue.GetDateTime(reader["EFFECTIVE_END_TIME"]);
            entity.VERSION_SEQ = SQLValue.GetInt(reader["VERSION_SEQ"]);

            return entity;
        }

        public static CBT_TR_TESTING MakeFromDataReader(System.Data.IDataReader reader)
        {
            // Advances the reader by at most one row and leaves any later rows unread. An empty
            // result gives null, so callers must check before use.
            if (reader.Read())
            {
                return CBT_TR_TESTING.ReadFromDataReader(reader);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Consumes the reader to its end and does not close it. An empty result yields an empty
        /// list, never null.
        /// </summary>
        public static List<CBT_TR_TESTING> MakeAllFromDataReader(System.Data.IDataReader reader)
        {
            List<CBT_TR_TESTING> result = new List<CBT_TR_TESTING>();
            while (reader.Read())
            {
                result.Add(CBT_TR_TESTING.ReadFromDataReader(reader));
            }
            return result;
        }

        /// <summary>
        /// Keeps the input order and any duplicate SIDs; for example, entities with SIDs "a", "b",
        /// "a" give ["a", "b", "a"]. A null sequence or a null element throws
        /// NullReferenceException.
        /// </summary>
        public static List<string> GetSIDs(IEnumerable<CBT_TR_TESTING> entities)
        {
            List<string> result = new List<string>();
            foreach (CBT_TR_TESTING def in entities)
            {
                result.Add(def.SID);
            }
            return result;
        }

        /// <summary>
        /// The properties are virtual so subclasses can override them. Each one reads and writes
        /// only its own backing field.
        /// </summary>
        public virtual string SID { get { return this._sid; } set { this._sid = value; } }
        public virtual string EXAM { get { return this._exam; } set { this._exam = value; } }
        public virtual System.DateTime CREATE_TIME { get { return this._createTime; } set { this._createTime = value; } }
        public virtual string NAME { get { return this._name; } set { this._name = value; } }
        public virtual string CODE { get { return this._code; } set { this._code = value; } }
        public virtual string ATTR_VALS { get { return this._attrVals; } set { this._attrVals = value; } }
        public virtual int USING_STATE { get { return this._usingState; } set { this._usingState = value; } }
        public virtual System.DateTime EFFECTIVE_BEGIN_TIME { get { return this._effectiveBeginTime; } set { this._effectiveBeginTime = value; } }
        public virtual System.DateTime EFFECTIVE_END_TIME { get { return this._effectiveEndTime; } set { this._effectiveEndTime = value; } }
        public virtual int VERSION_SEQ { get { return this._versionSeq; } set { this._versionSeq = value; } }
    }
}
