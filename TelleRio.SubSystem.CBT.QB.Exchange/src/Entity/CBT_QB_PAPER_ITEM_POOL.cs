/*
 * Represents one row of the paper item-pool table, with SID, paper SID, name and split value held
 * as strings, and turns IDataReader rows into such objects. ReadFromDataReader maps the current
 * row by column name through SQLValue.GetString. MakeFromDataReader calls Read first and returns
 * null past the last row. MakeAllFromDataReader reads every remaining row into a list.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
	/// <summary>
	/// CBT_QB_PAPER_ITEM_POOL 
	/// (试题池表，用来保存试卷对应的池的随机结果)
	/// 实体类型 
	/// </summary>
	public class CBT_QB_PAPER_ITEM_POOL
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public CBT_QB_PAPER_ITEM_POOL(){}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="sid">SID</param>
		/// <param name="paperSID">试卷SID</param>
		/// <param name="name">名称</param>
		/// <param name="divVal">分割值</param>
		public CBT_QB_PAPER_ITEM_POOL(string sid, 
			string paperSID, 
			string name, 
			string divVal)
		{
			// Values are assigned through the virtual properties, so an overriding setter in a
			// subclass also runs for constructor values.
			this.SID = sid;
			this.PAPER_SID = paperSID;
			this.NAME = name;
			this.DIV_VAL = divVal;
		}
		
		/// <summary>
		/// 从当前记录读取并生成实体
		/// 当读取异常时默认实体
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>实体对象</returns>
		public static CBT_QB_PAPER_ITEM_POOL ReadFromDataReader(IDataReader reader)
		{
			// Needs a reader already positioned on a row that has the SID, PAPER_SID, NAME and
			// DIV_VAL columns. It never calls Read itself.
			return new CBT_QB_PAPER_ITEM_POOL()
			{
				SID = SQLValue.GetString(reader["SID"]),
				PAPER_SID = SQLValue.GetString(reader["PAPER_SID"]),
				NAME = SQLValue.GetString(reader["NAME"]),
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
		public static CBT_QB_PAPER_ITEM_POOL MakeFromDataReader(IDataReader reader)
		{
			// On a reader with two rows, the first two calls return entities and the third returns
			// null.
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
		public static List<CBT_QB_PAPER_ITEM_POOL> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_QB_PAPER_ITEM_POOL> entities = new List<CBT_QB_PAPER_ITEM_POOL>();
			// Loops until Read returns false. With no rows left the result is an empty list rather
			// than null.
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
        /// 试卷SID字段
        /// </summary>
        public virtual string PAPER_SID
        {
            get
            {
                return _PAPER_SID;
            }
            set
            {
                _PAPER_SID = value;
            }
        }
        /// <summary>
        /// 名称字段
        /// </summary>
        public virtual string NAME
        {
            get
            {
                return _NAME;
            }
            set
            {
                _NAME = value;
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
        /// Backing stores that only the matching properties read or write.
        /// </summary>
        private string _SID;
        private string _PAPER_SID;
        private string _NAME;
        private string _DIV_VAL;
	}
}
