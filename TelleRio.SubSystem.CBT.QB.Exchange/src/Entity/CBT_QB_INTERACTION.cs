namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using TelleRio.SubSystem.CBT.DAL.Util;

    /// <summary>
    /// 互动
    /// </summary>
	public class CBT_QB_INTERACTION
    {
        /// <summary>
        /// Parameterless constructor used by ReadFromDataReader, which sets all four properties
        /// afterward.
        /// </summary>
        public CBT_QB_INTERACTION()
		{
		}

        /// <summary>
        /// The seq argument carries the interaction type described on SEQ. It is stored without
        /// checking that it is one of the listed values.
        /// </summary>
        public CBT_QB_INTERACTION(
					string sid,
			        int seq,
					string subItemSID,
					string divVal
		)
		{
					this.SID = sid;
					this.SEQ = seq;
					this.SUBITEM_SID = subItemSID;
					this.DIV_VAL = divVal;
		}

        /// <summary>
        /// Maps only the current row and never moves the reader, so Read must have returned true
        /// first. SID, SEQ, SUBITEM_SID and DIV_VAL must all be columns of the query.
        /// </summary>
        public static CBT_QB_INTERACTION ReadFromDataReader(IDataReader reader)
        {
            CBT_QB_INTERACTION result = new CBT_QB_INTERACTION();

            result.SID = SQLValue.GetString(reader["SID"]);
            // SEQ is read as a non-nullable int, so every mapped interaction carries a type value.
            // A type outside the listed set is passed through unchanged.
            result.SEQ = SQLValue.GetInt(reader["SEQ"]);
            result.SUBITEM_SID = SQLValue.GetString(reader["SUBITEM_SID"]);
            result.DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]);

            return result;
        }

        /// <summary>
        /// Reads one row and maps it, or returns null when the result is empty. Any following rows
        /// stay unread.
        /// </summary>
        public static CBT_QB_INTERACTION MakeFromDataReader(IDataReader reader)
        {
            bool hasData = reader.Read();
            return hasData ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// Maps every row left after the reader's current position into a new list, empty but never
        /// null when nothing remains.
        /// </summary>
        public static List<CBT_QB_INTERACTION> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_INTERACTION> result = new List<CBT_QB_INTERACTION>();
            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }

            return result;
        }

        private string _Sid;
        private int _Seq;
        private string _SubitemSid;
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
        /// 互动类型 1 弹出备注(如果备注没有填写则不显示) 2 图片联动 3 视频联动
        /// </summary>
		/// <value>Database Type: INTEGER, the ADO.NET Type is MappingType::3 </value>
		public virtual Int32 SEQ
        {
            get { return _Seq; }
            set { _Seq = value; }
        }

        /// <summary>
        /// 子项ID
        /// </summary>
		/// <value>Database Type: TEXT, the ADO.NET Type is MappingType::1 </value>
		public virtual String SUBITEM_SID
        {
            get { return _SubitemSid; }
            set { _SubitemSid = value; }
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
