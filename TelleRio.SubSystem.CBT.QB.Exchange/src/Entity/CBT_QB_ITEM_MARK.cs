using System.Data;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity {
    /// <summary>
    /// 本类(表)归属于子系统：QB
    /// QB题库题目标记表对应的实体类，此表用于存储题目中交互件的关联位置的描述信息。
    /// </summary>
    public class CBT_QB_ITEM_MARK {
        private string sid;
        private string itemSID;
        private string subItemSID;
        private string interactionSID;
        /// <summary>
        /// The mark XML is held as an opaque string; this class neither parses nor checks it.
        /// </summary>
        private string markXml;
        private string divVal;

        /// <summary>
        /// 构造函数，初始化 <see cref="CBT_QB_ITEM_MARK"/>
        /// </summary>
        public CBT_QB_ITEM_MARK() { }
        /// <summary>
        /// 构造函数，初始化 <see cref="CBT_QB_ITEM_MARK"/>
        /// </summary>
        /// <param name="sid">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="itemSID">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="subItemSID">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="interactionSID">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="markXml">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="divVal">与此属性对应的值，如果没有请传入 null</param>
        public CBT_QB_ITEM_MARK(
                string sid,
                string itemSID,
                string subItemSID,
                string interactionSID,
                string markXml,
                string divVal) {
            // Assigns through the virtual properties so that a subclass overriding a setter also
            // applies to constructor input.
            this.SID = sid;
            this.ITEM_SID = itemSID;
            this.SUBITEM_SID = subItemSID;
            this.INTERACTION_SID = interactionSID;
            this.MARK_XML = markXml;
            this.DIV_VAL = divVal;
        }

        /// <summary>
        /// 从 IDataReader 接口读取一个记录，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回读取器当前位置的记录</returns>
        public static CBT_QB_ITEM_MARK ReadFromDataReader(IDataReader reader) {
            // Reads only the current row; every one of the six named columns must be present in
            // the result set, or the indexer lookup fails.
            return new CBT_QB_ITEM_MARK() {
                SID = SQLValue.GetString(reader["SID"]),
                ITEM_SID = SQLValue.GetString(reader["ITEM_SID"]),
                SUBITEM_SID = SQLValue.GetString(reader["SUBITEM_SID"]),
                INTERACTION_SID = SQLValue.GetString(reader["INTERACTION_SID"]),
                MARK_XML = SQLValue.GetString(reader["MARK_XML"]),
                DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]),
            };
        }
        /// <summary>
        /// 从 IDataReader 接口读取一个记录，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回成功读取的记录，如果没有任何记录可读取，则返回 null</returns>
        public static CBT_QB_ITEM_MARK MakeFromDataReader(IDataReader reader) {
            // Advances one row; returns null when the reader has no rows left.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }
        /// <summary>
        /// 读取一个由本实体类组成的集合列表，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回成功读取的记录集合列表，如果没有任何记录可读取，则返回空集合</returns>
        public static System.Collections.Generic.List<CBT_QB_ITEM_MARK> MakeAllFromDataReader(IDataReader reader) {
            // Drains the reader into a list; an empty result gives an empty list. The reader is
            // not closed here, so disposing it stays with the caller.
            System.Collections.Generic.List<CBT_QB_ITEM_MARK> lst = new System.Collections.Generic.List<CBT_QB_ITEM_MARK>();
            while (reader.Read()) lst.Add(ReadFromDataReader(reader));
            return lst;
        }

        /// <summary>
        /// 获取或设置 SID（字段：编号）
        /// </summary>
        public virtual string SID {
            get { return this.sid; }
            set { this.sid = value; }
        }
        /// <summary>
        /// 获取或设置 ITEM_SID（字段：试题编号）
        /// </summary>
        public virtual string ITEM_SID {
            get { return this.itemSID; }
            set { this.itemSID = value; }
        }
        /// <summary>
        /// 获取或设置 SUBITEM_SID（字段：子试题编号）
        /// </summary>
        public virtual string SUBITEM_SID {
            get { return this.subItemSID; }
            set { this.subItemSID = value; }
        }
        /// <summary>
        /// 获取或设置 INTERACTION_SID（字段：交互件编号）
        /// </summary>
        public virtual string INTERACTION_SID {
            get { return this.interactionSID; }
            set { this.interactionSID = value; }
        }
        /// <summary>
        /// 获取或设置 MARK_XML（字段：坐标集合）
        /// </summary>
        public virtual string MARK_XML {
            get { return this.markXml; }
            set { this.markXml = value; }
        }
        /// <summary>
        /// 获取或设置 DIV_VAL（字段：分区编号）
        /// </summary>
        public virtual string DIV_VAL {
            get { return this.divVal; }
            set { this.divVal = value; }
        }
    }
}
