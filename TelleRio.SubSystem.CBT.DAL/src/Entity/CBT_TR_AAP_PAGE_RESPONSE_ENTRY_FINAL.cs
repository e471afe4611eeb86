/*
 * Holds one row of the final page-response entry table as seven string properties and converts it
 * to and from ADO.NET data. Reading looks up the same seven column names on an IDataReader and
 * passes each value through SQLValue.GetString. MakeFromDataReader advances the reader once, while
 * MakeAllFromDataReader drains it. Writing copies the seven properties into a DataRow, and
 * AddToDataRow creates that row from a table's schema and appends it. The column names in both
 * directions must match the table, view or DataTable being used.
 */
using System.Data;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL实体
    /// 
    /// 数据表说明：
    /// <para>考生页面应答的终结条目表</para>
    /// </summary>
    public class CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL
    {
        //页面应答应答条目的进入的主键字段
        private string _PAGE_RESPONSE; 

        //条目
        private string _ITEM; 

        //子条目
        private string _SUBITEM; 

        //交互
        private string _INTERACTION; 

        //应答内容
        private string _ANSWER_CONTENT; 

        //显示内容
        private string _ANSWER_DISPLAY; 

        //应答参数
        private string _ANSWER_PARAMETERS;

        /// <summary>
        /// 构造方法
        /// </summary>
        public CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL()
        {          

        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL(string pageResponse,string item,string subItem,string interaction,string answerContent,string answerDisplay,string answerParameters)
        {          
     		// Assignments go through the virtual properties, so any override in a derived class
     		// already runs inside this constructor.
     		this.PAGE_RESPONSE=pageResponse;
     		this.ITEM=item;
     		this.SUBITEM=subItem;
     		this.INTERACTION=interaction;
     		this.ANSWER_CONTENT=answerContent;
     		this.ANSWER_DISPLAY=answerDisplay;
     		this.ANSWER_PARAMETERS=answerParameters;
        }
        
        #region 阅读器帮助方法
        /// <summary>
        /// 从阅读器中读取
        /// </summary>
        /// <param name="reader">阅读器</param>
        /// <returns>实体</returns>
        public static CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL ReadFromDataReader(IDataReader reader)
        {
            // Uses the parameterless constructor plus an object initializer; a reader lacking any
            // of these seven column names fails at the name indexer.
            return new CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL()
            {
                PAGE_RESPONSE = SQLValue.GetString(reader["PAGE_RESPONSE"]),
                ITEM = SQLValue.GetString(reader["ITEM"]),
                SUBITEM = SQLValue.GetString(reader["SUBITEM"]),
                INTERACTION = SQLValue.GetString(reader["INTERACTION"]),
                ANSWER_CONTENT = SQLValue.GetString(reader["ANSWER_CONTENT"]),
                ANSWER_DISPLAY = SQLValue.GetString(reader["ANSWER_DISPLAY"]),
                ANSWER_PARAMETERS = SQLValue.GetString(reader["ANSWER_PARAMETERS"])
            };
        }

        /// <summary>
        /// 从阅读器中读取
        /// </summary>
        /// <param name="reader">阅读器</param>
        /// <returns>实体</returns>
        /// <remarks>
        /// 只加载头行
        /// </remarks>
        public static CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL MakeFromDataReader(IDataReader reader)
        {
            // Calls Read exactly once, so it returns the row after the reader's current position;
            // if a row was already consumed it is skipped, and any rows after the first remain
            // unread.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            else
            {
                // A reader with no further rows yields null, not an empty entity.
                return null;
            }
        }

        /// <summary>
        /// 从阅读器中读取所有可阅读的内容
        /// </summary>
        /// <param name="reader">阅读器</param>
        /// <returns>实体</returns>
        public static List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL> list = new List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL>();
            // Reads from the current position to the end; a reader with no rows gives an empty
            // list, never null.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;          
        }        
        #endregion

        #region 数据行帮助方法
        /// <summary>
        /// 向数据行中写入
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="row">数据行</param>
        public static void WriteToDataRow(CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL entity, DataRow row)
        {
            // The row must come from a table with all seven columns; a missing column name makes
            // the DataRow indexer throw.
            row["PAGE_RESPONSE"] = entity.PAGE_RESPONSE;           
            row["ITEM"] = entity.ITEM;           
            row["SUBITEM"] = entity.SUBITEM;           
            row["INTERACTION"] = entity.INTERACTION;           
            row["ANSWER_CONTENT"] = entity.ANSWER_CONTENT;           
            row["ANSWER_DISPLAY"] = entity.ANSWER_DISPLAY;           
            row["ANSWER_PARAMETERS"] = entity.ANSWER_PARAMETERS;          
        }

        /// <summary>
        /// 向数据行中写入
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="table">数据表</param>
        public static void AddToDataRow(CBT_TR_AAP_PAGE_RESPONSE_ENTRY_FINAL entity, DataTable table)
        {
            // NewRow gives a row with the table's schema, but it is not part of the table until
            // Rows.Add below, so filling it first keeps partial rows out of the table.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }
        #endregion

        #region 属性
		/// <summary>
		/// 属性：页面应答，字段：PAGE_RESPONSE，字段中文描述：页面应答
		/// 
		/// 说明：
		/// <para>页面应答应答条目的进入的主键字段</para>
        /// 
        /// 字段限制：
        /// <para>主键。外键。NOT NULL</para>
		/// </summary>
		/// <value>字符串的值</value>
        public virtual string PAGE_RESPONSE
		{
			// The setter does no checks, so the key, foreign-key and NOT NULL rules listed above
			// are enforced only by the database.
			get { return this._PAGE_RESPONSE; }
			set { this._PAGE_RESPONSE = value; }
		}

		/// <summary>
		/// 属性：条目，字段：ITEM，字段中文描述：条目
		/// 
		/// 说明：
		/// <para>条目</para>
		/// </summary>
		/// <value>字符串的值</value>
        public virtual string ITEM
		{
			get { return this._ITEM; }
			set { this._ITEM = value; }
		}

		/// <summary>
		/// 属性：子条目，字段：SUBITEM，字段中文描述：子条目
		/// 
		/// 说明：
		/// <para>子条目</para>
		/// </summary>
		/// <value>字符串的值</value>
        public virtual string SUBITEM
		{
			get { return this._SUBITEM; }
			set { this._SUBITEM = value; }
		}

		/// <summary>
		/// 属性：交互，字段：INTERACTION，字段中文描述：交互
		/// 
		/// 说明：
		/// <para>交互</para>
        /// 
        /// 字段限制：
        /// <para>属于ITEM的下一级的INTERACTION</para>
		/// </summary>
		/// <value>字符串的值</value>
        public virtual string INTERACTION
		{
			get { return this._INTERACTION; }
			set { this._INTERACTION = value; }
		}

		/// <summary>
		/// 属性：应答内容，字段：ANSWER_CONTENT，字段中文描述：应答内容
		/// 
		/// 说明：
		/// <para>应答内容</para>
		/// </summary>
		/// <value>字符串的值</value>
        public virtual string ANSWER_CONTENT
		{
			get { return this._ANSWER_CONTENT; }
			set { this._ANSWER_CONTENT = value; }
		}

		/// <summary>
		/// 属性：显示内容，字段：ANSWER_DISPLAY，字段中文描述：显示内容
		/// 
		/// 说明：
		/// <para>显示内容</para>
		/// </summary>
		/// <value>字符串的值</value>
        public virtual string ANSWER_DISPLAY
		{
			get { return this._ANSWER_DISPLAY; }
			set { this._ANSWER_DISPLAY = value; }
		}

		/// <summary>
		/// 属性：应答参数，字段：ANSWER_PARAMETERS，字段中文描述：应答参数
		/// 
		/// 说明：
		/// <para>应答参数</para>
		/// </summary>
		/// <value>字符串的值</value>
        public virtual string ANSWER_PARAMETERS
		{
			// Like the other six properties, this only wraps its field; the name ANSWER_PARAMETERS
			// used in ReadFromDataReader and WriteToDataRow must match the column.
			get { return this._ANSWER_PARAMETERS; }
			set { this._ANSWER_PARAMETERS = value; }
		}

                        
        #endregion
    }
}
