namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using TelleRio.SubSystem.CBT.DAL.Util;

    /// <summary>
    /// 计时区
    /// </summary>
	public class CBT_QB_TIMING_BUNDLE
    {
        /// <summary>
        /// Parameterless constructor used by ReadFromDataReader, which then fills every property
        /// from the row.
        /// </summary>
        public CBT_QB_TIMING_BUNDLE()
		{
		}

        /// <summary>
        /// Stores the arguments as given. No check is made that the start page comes before the end
        /// page or that the minimum duration is below the maximum.
        /// </summary>
        public CBT_QB_TIMING_BUNDLE(
					string sid,
					string paperSID,
					string name,
			        int startPageSeq,
			        int endPageSeq,
			        Nullable<int> minDuration,
			        Nullable<int> maxDuration,
			        Nullable<int> seq,
					string divVal
		)
		{
					this.SID = sid;
					this.PAPER_SID = paperSID;
					this.NAME = name;
					this.START_PAGE_SEQ = startPageSeq;
					this.END_PAGE_SEQ = endPageSeq;
					this.MIN_DURATION = minDuration;
					this.MAX_DURATION = maxDuration;
					this.SEQ = seq;
					this.DIV_VAL = divVal;
		}

        /// <summary>
        /// Reads the reader's current row only and does not advance it, so Read must already have
        /// returned true. Every column named here must be in the result set, or the indexer throws.
        /// </summary>
        public static CBT_QB_TIMING_BUNDLE ReadFromDataReader(IDataReader reader)
        {
            CBT_QB_TIMING_BUNDLE result = new CBT_QB_TIMING_BUNDLE();

            result.SID = SQLValue.GetString(reader["SID"]);
            result.PAPER_SID = SQLValue.GetString(reader["PAPER_SID"]);
            result.NAME = SQLValue.GetString(reader["NAME"]);
            // Page bounds are plain ints, so the column is taken as required for the bundle's page
            // range.
            result.START_PAGE_SEQ = SQLValue.GetInt(reader["START_PAGE_SEQ"]);
            result.END_PAGE_SEQ = SQLValue.GetInt(reader["END_PAGE_SEQ"]);
            // GetInt yields a plain int, so a NULL column is checked first and kept as null
            // rather than whatever GetInt returns for it. The same applies to MAX_DURATION and
            // SEQ below.
            result.MIN_DURATION = Convert.IsDBNull(reader["MIN_DURATION"]) ? (Nullable<int>)null : new Nullable<int>(SQLValue.GetInt(reader["MIN_DURATION"]));
            result.MAX_DURATION = Convert.IsDBNull(reader["MAX_DURATION"]) ? (Nullable<int>)null : new Nullable<int>(SQLValue.GetInt(reader["MAX_DURATION"]));
            result.SEQ = Convert.IsDBNull(reader["SEQ"]) ? (Nullable<int>)null : new Nullable<int>(SQLValue.GetInt(reader["SEQ"]));
            result.DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]);

            return result;
        }

        /// <summary>
        /// Advances the reader by exactly one row and maps it. Returns null when there is no row.
        /// Any further rows are left unread for the caller.
        /// </summary>
        public static CBT_QB_TIMING_BUNDLE MakeFromDataReader(IDataReader reader)
        {
            bool hasData = reader.Read();
            return hasData ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// Maps every remaining row from the reader's current position onward. Gives an empty list,
        /// never null, when no rows remain. Rows already consumed by an earlier Read are not
        /// included.
        /// </summary>
        public static List<CBT_QB_TIMING_BUNDLE> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_QB_TIMING_BUNDLE> result = new List<CBT_QB_TIMING_BUNDLE>();
            while (reader.Read())
            {
                result.Add(ReadFromDataReader(reader));
            }

            return result;
        }

        private string _Sid;
        private string _PaperSid;
        private string _Name;
        private int _StartPageSeq;
        private int _EndPageSeq;
        private Nullable<int> _MinDuration;
        private Nullable<int> _MaxDuration;
        private Nullable<int> _Seq;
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
        /// 试卷sid
        /// </summary>
		/// <value>Database Type: TEXT, the ADO.NET Type is MappingType::1 </value>
		public virtual String PAPER_SID
        {
            get { return _PaperSid; }
            set { _PaperSid = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
		/// <value>Database Type: TEXT, the ADO.NET Type is MappingType::1 </value>
		public virtual String NAME
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 开始页
        /// </summary>
		/// <value>Database Type: INTEGER, the ADO.NET Type is MappingType::3 </value>
		public virtual Int32 START_PAGE_SEQ
        {
            get { return _StartPageSeq; }
            set { _StartPageSeq = value; }
        }

        /// <summary>
        /// 结束页
        /// </summary>
		/// <value>Database Type: INTEGER, the ADO.NET Type is MappingType::3 </value>
		public virtual Int32 END_PAGE_SEQ
        {
            get { return _EndPageSeq; }
            set { _EndPageSeq = value; }
        }

        /// <summary>
        /// 最小时长
        /// </summary>
		/// <value>Database Type: INTEGER, the ADO.NET Type is MappingType::3 </value>
        public virtual Nullable<Int32> MIN_DURATION
        {
            get { return _MinDuration; }
            set { _MinDuration = value; }
        }

        /// <summary>
        /// 最大时长
        /// </summary>
		/// <value>Database Type: INTEGER, the ADO.NET Type is MappingType::3 </value>
        public virtual Nullable<Int32> MAX_DURATION
        {
            get { return _MaxDuration; }
            set { _MaxDuration = value; }
        }

        /// <summary>
        /// 序号
        /// </summary>
		/// <value>Database Type: INTEGER, the ADO.NET Type is MappingType::3 </value>
        public virtual Nullable<Int32> SEQ
        {
            get { return _Seq; }
            set { _Seq = value; }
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
