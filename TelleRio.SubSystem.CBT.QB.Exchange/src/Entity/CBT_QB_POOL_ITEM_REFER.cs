using System.Data;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity {
    /// <summary>
    /// 本类(表)归属于子系统：QB
    /// QB题库题目表对应的实体类，此表用于存储了自定义题库型试卷所绑定的题目集。
    /// 当切换题库时需要用到的引用关系表，即：当自定义题库型试卷绑定题库后，就存在了自定义题库型试卷关联的题库题目记录。
    /// </summary>
    public class CBT_QB_POOL_ITEM_REFER {
        /// <summary>
        /// The pool, item and partition values are kept as strings; this class stores no key or
        /// uniqueness rule, so duplicate links are kept as given.
        /// </summary>
        private string poolSID;
        private string itemSID;
        private string divVal;

        /// <summary>
        /// 构造函数，初始化 <see cref="CBT_QB_POOL_ITEM_REFER"/>
        /// </summary>
        public CBT_QB_POOL_ITEM_REFER() { }
        /// <summary>
        /// 构造函数，初始化 <see cref="CBT_QB_POOL_ITEM_REFER"/>
        /// </summary>
        /// <param name="poolSID">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="itemSID">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="divVal">与此属性对应的值，如果没有请传入 null</param>
        public CBT_QB_POOL_ITEM_REFER(
                string poolSID,
                string itemSID,
                string divVal) {
            // Assigns through the virtual properties rather than the fields, so a derived class
            // that overrides a setter also sees constructor values.
            this.POOL_SID = poolSID;
            this.ITEM_SID = itemSID;
            this.DIV_VAL = divVal;
        }

        /// <summary>
        /// 从 IDataReader 接口读取一个记录，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回读取器当前位置的记录</returns>
        public static CBT_QB_POOL_ITEM_REFER ReadFromDataReader(IDataReader reader) {
            // Reads only the current row and never advances the reader, so the caller must have
            // called Read and got true first. Columns are looked up by name, so the result set
            // needs POOL_SID, ITEM_SID and DIV_VAL whatever their order.
            return new CBT_QB_POOL_ITEM_REFER() {
                POOL_SID = SQLValue.GetString(reader["POOL_SID"]),
                ITEM_SID = SQLValue.GetString(reader["ITEM_SID"]),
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
        public static CBT_QB_POOL_ITEM_REFER MakeFromDataReader(IDataReader reader) {
            // Advances the reader by one row. An empty result gives null, so callers must check
            // for null before use.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }
        /// <summary>
        /// 读取一个由本实体类组成的集合列表，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回成功读取的记录集合列表，如果没有任何记录可读取，则返回空集合</returns>
        public static System.Collections.Generic.List<CBT_QB_POOL_ITEM_REFER> MakeAllFromDataReader(IDataReader reader) {
            // Consumes every remaining row of the reader. No rows gives an empty list, never null,
            // and rows already read by the caller are not included.
            System.Collections.Generic.List<CBT_QB_POOL_ITEM_REFER> lst = new System.Collections.Generic.List<CBT_QB_POOL_ITEM_REFER>();
            while (reader.Read()) lst.Add(ReadFromDataReader(reader));
            return lst;
        }

        /// <summary>
        /// 获取或设置 POOL_SID（字段：题库编号）
        /// </summary>
        public virtual string POOL_SID {
            get { return this.poolSID; }
            set { this.poolSID = value; }
        }
        /// <summary>
        /// 获取或设置 ITEM_SID（字段：题目编号）
        /// </summary>
        public virtual string ITEM_SID {
            get { return this.itemSID; }
            set { this.itemSID = value; }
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
