/*
 * Holds one row of the gap-match interaction table as five string values and builds instances from
 * an IDataReader. ReadFromDataReader converts the columns of the reader's current row by name
 * through SQLValue.GetString and does not move the reader. MakeFromDataReader advances one row
 * first and returns null when no row is left. MakeAllFromDataReader advances until the reader is
 * exhausted and collects one entity per row. A caller either calls Read before ReadFromDataReader
 * or lets the Make methods do it, but does not mix the two on the same row.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// CBT_QB_GAPMATCH_INTERACTION 
	/// (挖空题目，键盘输入、答案匹配项表)
	/// 实体类型 
	/// </summary>
	public class CBT_QB_GAPMATCH_INTERACTION
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public CBT_QB_GAPMATCH_INTERACTION(){}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="sid">SID</param>
		/// <param name="prompt">提示(含HTML的AHC格式)</param>
		/// <param name="blockQuote">切块选项(含HTML的AHC格式)</param>
		/// <param name="gapTextXml">主段落(含HTML的AHC格式)</param>
		/// <param name="divVal">分割值</param>
		public CBT_QB_GAPMATCH_INTERACTION(string sid, 
			string prompt, 
			string blockQuote, 
			string gapTextXml, 
			string divVal)
		{
			// Values are set through the virtual properties rather than the fields, so a subclass
			// that overrides a setter also sees the constructor's values.
			this.SID = sid;
			this.PROMPT = prompt;
			this.BLOCK_QUOTE = blockQuote;
			this.GAP_TEXT_XML = gapTextXml;
			this.DIV_VAL = divVal;
		}
		
		/// <summary>
		/// 从当前记录读取并生成实体
		/// 当读取异常时默认实体
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>实体对象</returns>
		public static CBT_QB_GAPMATCH_INTERACTION ReadFromDataReader(IDataReader reader)
		{
			// Columns are found by name, so their order in the result set does not matter, but all
			// five names must be present. The reader must already be positioned on a row.
			return new CBT_QB_GAPMATCH_INTERACTION()
			{
				SID = SQLValue.GetString(reader["SID"]),
				PROMPT = SQLValue.GetString(reader["PROMPT"]),
				BLOCK_QUOTE = SQLValue.GetString(reader["BLOCK_QUOTE"]),
				GAP_TEXT_XML = SQLValue.GetString(reader["GAP_TEXT_XML"]),
				DIV_VAL = SQLValue.GetString(reader["DIV_VAL"])
			};

		}
		
		/// <summary>
		/// 读取下一条记录并生成实体
		/// 通过调用Read方法
		/// 若未读取到相应记录返回Null
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>实体对象</returns>
		public static CBT_QB_GAPMATCH_INTERACTION MakeFromDataReader(IDataReader reader)
		{
			// Read advances the reader. A false result means no row remains, and null is returned
			// instead of an entity.
			if(reader.Read())
				return ReadFromDataReader(reader);
			else
				return null;
		}
		
		/// <summary>
		/// 将数据读取器转换为实体对象集合
		/// 不需要进行初始Read调用
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>实体对象集合</returns>
		public static List<CBT_QB_GAPMATCH_INTERACTION> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_GAPMATCH_INTERACTION> entities = new List<CBT_QB_GAPMATCH_INTERACTION>();
			// Reading starts from the reader's current position, so rows already consumed are
			// skipped. A reader with no rows left yields an empty list, not null.
			while(reader.Read())
			{
				entities.Add(ReadFromDataReader(reader));
			}
			return entities;
		}
		
		/// <summary>
		/// SID字段
		/// </summary>
        public virtual string SID
        {
            get
            {
                return _SID;
            }
            set
            {
                _SID = value;
            }
        }
        /// <summary>
        /// 提示(含HTML的AHC格式)字段
        /// </summary>
        public virtual string PROMPT
        {
            get
            {
                return _PROMPT;
            }
            set
            {
                _PROMPT = value;
            }
        }
        /// <summary>
        /// 切块选项(含HTML的AHC格式)字段
        /// </summary>
        public virtual string BLOCK_QUOTE
        {
            get
            {
                return _BLOCK_QUOTE;
            }
            set
            {
                _BLOCK_QUOTE = value;
            }
        }
        /// <summary>
        /// 主段落(含HTML的AHC格式)字段
        /// </summary>
        public virtual string GAP_TEXT_XML
        {
            get
            {
                return _GAP_TEXT_XML;
            }
            set
            {
                _GAP_TEXT_XML = value;
            }
        }
        /// <summary>
        /// 分割值字段
        /// </summary>
        public virtual string DIV_VAL
        {
            get
            {
                return _DIV_VAL;
            }
            set
            {
                _DIV_VAL = value;
            }
        }
		
        /// <summary>
        /// Backing stores for the five properties. Nothing in the class reads or writes them except
        /// those properties.
        /// </summary>
        private string _SID;
        private string _PROMPT;
        private string _BLOCK_QUOTE;
        private string _GAP_TEXT_XML;
        private string _DIV_VAL;
	}
}
