using System.Data;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity {
    /// <summary>
    /// 本类(表)归属于子系统：QB
    /// QB题库子题目表对应的实体类，此表用于存储题目核心内容。
    /// </summary>
    public class CBT_QB_SUBITEM {
        private string sid;
        private string itemSID;
        private string familyCode;
        /// <summary>
        /// SEQ and ITEM_VIEW_SEQ are value-type ints: the parameterless constructor leaves both at
        /// 0, which cannot be told apart from a stored 0.
        /// </summary>
        private int seq;
        private string body;
        private string plainText;
        private int itemViewSeq;
        private string divVal;

        /// <summary>
        /// 构造函数，初始化 <see cref="CBT_QB_SUBITEM"/>
        /// </summary>
        public CBT_QB_SUBITEM() { }
        /// <summary>
        /// 构造函数，初始化 <see cref="CBT_QB_SUBITEM"/>
        /// </summary>
        /// <param name="sid">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="itemSID">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="familyCode">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="seq">与此属性对应的值</param>
        /// <param name="body">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="plainText">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="itemViewSeq">与此属性对应的值</param>
        /// <param name="divVal">与此属性对应的值，如果没有请传入 null</param>
        public CBT_QB_SUBITEM(
                string sid,
                string itemSID,
                string familyCode,
                int seq,
                string body,
                string plainText,
                int itemViewSeq,
                string divVal) {
            // Goes through the virtual setters so overrides apply to constructed objects as well
            // as to objects read from a reader.
            this.SID = sid;
            this.ITEM_SID = itemSID;
            this.FAMILY_CODE = familyCode;
            this.SEQ = seq;
            this.BODY = body;
            this.PLAIN_TEXT = plainText;
            this.ITEM_VIEW_SEQ = itemViewSeq;
            this.DIV_VAL = divVal;
        }

        /// <summary>
        /// 从 IDataReader 接口读取一个记录，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回读取器当前位置的记录</returns>
        public static CBT_QB_SUBITEM ReadFromDataReader(IDataReader reader) {
            // Reads only the current row; the caller must already have advanced the reader. SEQ
            // and ITEM_VIEW_SEQ are read as int, so the entity cannot hold a null for them and
            // whatever SQLValue.GetInt returns for a database null is stored instead.
            return new CBT_QB_SUBITEM() {
                SID = SQLValue.GetString(reader["SID"]),
                ITEM_SID = SQLValue.GetString(reader["ITEM_SID"]),
                FAMILY_CODE = SQLValue.GetString(reader["FAMILY_CODE"]),
                SEQ = SQLValue.GetInt(reader["SEQ"]),
                BODY = SQLValue.GetString(reader["BODY"]),
                PLAIN_TEXT = SQLValue.GetString(reader["PLAIN_TEXT"]),
                ITEM_VIEW_SEQ = SQLValue.GetInt(reader["ITEM_VIEW_SEQ"]),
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
        public static CBT_QB_SUBITEM MakeFromDataReader(IDataReader reader) {
            // Moves the reader forward one row and returns null when no row remains, so a missing
            // sub-question shows up as null, not as an exception.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }
        /// <summary>
        /// 读取一个由本实体类组成的集合列表，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回成功读取的记录集合列表，如果没有任何记录可读取，则返回空集合</returns>
        public static System.Collections.Generic.List<CBT_QB_SUBITEM> MakeAllFromDataReader(IDataReader reader) {
            // Reads until the reader is exhausted. An empty result gives an empty list. Rows keep
            // the order the query returned; nothing here sorts by SEQ or ITEM_VIEW_SEQ.
            System.Collections.Generic.List<CBT_QB_SUBITEM> lst = new System.Collections.Generic.List<CBT_QB_SUBITEM>();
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
        /// 获取或设置 FAMILY_CODE（字段：试卷大题标识）
        /// </summary>
        public virtual string FAMILY_CODE {
            get { return this.familyCode; }
            set { this.familyCode = value; }
        }
        /// <summary>
        /// 获取或设置 SEQ（字段：序号）
        /// </summary>
        public virtual int SEQ {
            get { return this.seq; }
            set { this.seq = value; }
        }
        /// <summary>
        /// 获取或设置 BODY（字段：内容）
        /// </summary>
        public virtual string BODY {
            get { return this.body; }
            set { this.body = value; }
        }
        /// <summary>
        /// 获取或设置 PLAIN_TEXT（字段：纯文本）
        /// </summary>
        public virtual string PLAIN_TEXT {
            get { return this.plainText; }
            set { this.plainText = value; }
        }
        /// <summary>
        /// 获取或设置 ITEM_VIEW_SEQ（字段：排序号）
        /// </summary>
        public virtual int ITEM_VIEW_SEQ {
            get { return this.itemViewSeq; }
            set { this.itemViewSeq = value; }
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
