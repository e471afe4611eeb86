/*
 * Turns rows from an open data reader into objects holding a record id, a position value and a
 * free-form text field. ReadFromDataReader copies the columns of the reader's current row; the two
 * Make methods call it after advancing the reader, one for a single row and one for every row
 * left. The reader must be positioned by Read before any column is accessed.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using TelleRio.SubSystem.CBT.DAL.Util;

    /// <summary>
    /// 禁用视频快进快退
    /// </summary>
	public class CBT_QB_PR_PLAY_VIDEO
    {
        public CBT_QB_PR_PLAY_VIDEO()
		{
		}

        public CBT_QB_PR_PLAY_VIDEO(
					string sid,
			        int positionValue,
					string divVal
		)
		{
					this.SID = sid;
					this.POSITION_VALUE = positionValue;
					this.DIV_VAL = divVal;
		}

        /// <summary>
        /// Does not advance the reader, so the caller must already have called Read and received
        /// true.
        /// </summary>
        public static CBT_QB_PR_PLAY_VIDEO ReadFromDataReader(IDataReader reader)
        {
            CBT_QB_PR_PLAY_VIDEO result = new CBT_QB_PR_PLAY_VIDEO();

            result.SID = SQLValue.GetString(reader["SID"]);
            result.POSITION_VALUE = SQLValue.GetInt(reader["POSITION_VALUE"]);
            result.DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]);

            return result;
        }

        public static CBT_QB_PR_PLAY_VIDEO MakeFromDataReader(IDataReader reader)
        {
            // Advances exactly once, so only the first row is mapped and any later rows stay
            // unread; null means the result set was empty.
            bool hasData = reader.Read();
            return hasData ? ReadFromDataReader(reader) : null;
        }

        public static List<CBT_QB_PR_PLAY_VIDEO> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_PR_PLAY_VIDEO> result = new List<CBT_QB_PR_PLAY_VIDEO>();
            // An empty result set yields an empty list, never null.
            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }

            return result;
        }

        private string _Sid;
        private int _PositionValue;
        private string _DivVal;
        

        // Property accessor methods

        /// <summary>
        /// 主键
        /// </summary>
		/// <value>Database Type: TEXT, the ADO.NET Type is MappingType::1 </value>
		public virtual String SID
        {
            get { return _Sid; }
            set { _Sid = value; }
        }

        /// <summary>
        /// 时刻点(单位秒)
        /// </summary>
		/// <value>Database Type: INTEGER, the ADO.NET Type is MappingType::3 </value>
		public virtual Int32 POSITION_VALUE
        {
            get { return _PositionValue; }
            set { _PositionValue = value; }
        }

        /// <summary>
        /// 自由字段(数据类型，xxx|xxxx|xxx) &lt;br&gt;记录导入试卷xml中自定义属性
        /// </summary>
		/// <value>Database Type: TEXT, the ADO.NET Type is MappingType::1 </value>
		public virtual String DIV_VAL
        {
            get { return _DivVal; }
            set { _DivVal = value; }
        }
    }
}
