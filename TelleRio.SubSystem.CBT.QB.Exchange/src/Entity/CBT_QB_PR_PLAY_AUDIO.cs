/*
 * Maps rows from an IDataReader onto an entity that holds two strings, SID and DIV_VAL.
 * ReadFromDataReader converts only the reader's current row. The two Make methods call Read
 * themselves before using it, so a caller picks one by whether the reader has already been
 * advanced.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    /// <summary>
    /// TelleRio.SubSystem.CBT.DAL实体类CBT_QB_PR_PLAY_AUDIO。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class CBT_QB_PR_PLAY_AUDIO
    {
        #region Contructor

        public CBT_QB_PR_PLAY_AUDIO()
        { }

        public CBT_QB_PR_PLAY_AUDIO(string sid, string divVal)
        {
            SID = sid;
            DIV_VAL = divVal;
        }

        #endregion
        
        #region static convert
        /// <summary>
        /// Does not call Read: the reader must already sit on a row, and the result must contain
        /// the columns SID and DIV_VAL.
        /// </summary>
        public static CBT_QB_PR_PLAY_AUDIO ReadFromDataReader(System.Data.IDataReader reader)
        {
            CBT_QB_PR_PLAY_AUDIO entityVal = new CBT_QB_PR_PLAY_AUDIO();
            entityVal.SID = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(reader["SID"]);
            entityVal.DIV_VAL = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(reader["DIV_VAL"]);
            return entityVal;
        }

        public static CBT_QB_PR_PLAY_AUDIO MakeFromDataReader(System.Data.IDataReader reader)
        {
            // Consumes at most one row; when no row is left it returns null rather than an empty
            // entity.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_QB_PR_PLAY_AUDIO> MakeAllFromDataReader(System.Data.IDataReader reader)
        {
            List<CBT_QB_PR_PLAY_AUDIO> entityVals = new List<CBT_QB_PR_PLAY_AUDIO>();
            // An empty result yields an empty list, never null.
            while (reader.Read())
            {
                entityVals.Add(ReadFromDataReader(reader));
            }
            return entityVals;
        }

        #endregion

        #region Model
        private string _sid;
        private string _div_val;
        /// <summary>
        /// 音频播放进程记录SID
        /// </summary>
        public virtual string SID
        {
            set { this._sid = value; }
            get { return this._sid; }
        }
        /// <summary>
        /// 扩展表JSON数据
        /// </summary>
        public virtual string DIV_VAL
        {
            set { this._div_val = value; }
            get { return this._div_val; }
        }
        #endregion
    }
}
