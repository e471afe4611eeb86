/*
 * Holds one row with a definition SID, a set SID, a sequence position, an apply type and a group
 * value, and builds instances from an IDataReader. ReadFromDataReader converts the current row
 * through SQLValue helpers. MakeFromDataReader and MakeAllFromDataReader advance the reader
 * themselves, then delegate to it, taking either one row or every remaining row.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    public class CBT_QB_ASR
    {
        //定义编号
        private string _DEF_SID;
        //属性集编号
        private string _SET_SID;
        //顺序位置
        private int _SEQ;
        //应用类型
        private int _APPLY_TYPE;
        //分组值
        private string _DIV_VAL;

        public CBT_QB_ASR()
        {

        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so overrides of the virtual
        /// setters also run here.
        /// </summary>
        public CBT_QB_ASR(string defSID, string setSID, int seq, int applyType, string divVal)
        {
            DEF_SID = defSID;
            SET_SID = setSID;
            SEQ = seq;
            APPLY_TYPE = applyType;
            DIV_VAL = divVal;
        }

        #region 转换

        /// <summary>
        /// Reads only the row the reader is already on and never calls Read, so the caller must
        /// have advanced it first.
        /// </summary>
        public static CBT_QB_ASR ReadFromDataReader(IDataReader reader)
        {
            return new CBT_QB_ASR()
            {
                DEF_SID = SQLValue.GetString(reader["DEF_SID"]),
                SET_SID = SQLValue.GetString(reader["SET_SID"]),
                SEQ = SQLValue.GetInt(reader["SEQ"]),
                APPLY_TYPE = SQLValue.GetInt(reader["APPLY_TYPE"]),
                DIV_VAL = SQLValue.GetString(reader["DIV_VAL"])
            };
        }

        /// <summary>
        /// Consumes at most one row and returns null when the reader has none left. Any further
        /// rows stay unread.
        /// </summary>
        public static CBT_QB_ASR MakeFromDataReader(IDataReader reader)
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

        /// <summary>
        /// Reads from the current position to the end, returning an empty list when no rows remain.
        /// </summary>
        public static List<CBT_QB_ASR> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_ASR> result = new List<CBT_QB_ASR>();
            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }
            return result;
        }

        #endregion

        #region 属性

        public virtual string DEF_SID
        {
            get { return this._DEF_SID; }
            set { this._DEF_SID = value; }
        }
        public virtual string SET_SID
        {
            get { return this._SET_SID; }
            set { this._SET_SID = value; }
        }
        public virtual int SEQ
        {
            get { return this._SEQ; }
            set { this._SEQ = value; }
        }
        public virtual int APPLY_TYPE
        {
            get { return this._APPLY_TYPE; }
            set { this._APPLY_TYPE = value; }
        }
        public virtual string DIV_VAL
        {
            get { return this._DIV_VAL; }
            set { this._DIV_VAL = value; }
        }

        #endregion
    }
}
