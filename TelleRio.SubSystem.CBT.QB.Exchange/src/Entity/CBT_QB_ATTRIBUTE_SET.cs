using System.Data;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity {
    /// <summary>
    /// 本类(表)归属于子系统：QB
    /// 题目属性集。
    /// </summary>
    public class CBT_QB_ATTRIBUTE_SET {
        private string sid;
        private string name;
        /// <summary>
        /// APPLY_SCOPE defaults to 0 when an instance is made by the parameterless constructor.
        /// </summary>
        private int applyScope;
        private string divVal;

        /// <summary>
        /// 构造函数，初始化 <see cref="CBT_QB_ATTRIBUTE_SET"/>
        /// </summary>
        public CBT_QB_ATTRIBUTE_SET() { }
        /// <summary>
        /// 构造函数，初始化 <see cref="CBT_QB_ATTRIBUTE_SET"/>
        /// </summary>
        /// <param name="sid">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="name">与此属性对应的值，如果没有请传入 null</param>
        /// <param name="applyScope">与此属性对应的值</param>
        /// <param name="divVal">与此属性对应的值，如果没有请传入 null</param>
        public CBT_QB_ATTRIBUTE_SET(
                string sid,
                string name,
                int applyScope,
                string divVal) {
            // Uses the virtual setters so derived classes see constructor values through their
            // overrides.
            this.SID = sid;
            this.NAME = name;
            this.APPLY_SCOPE = applyScope;
            this.DIV_VAL = divVal;
        }

        /// <summary>
        /// 从 IDataReader 接口读取一个记录，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回读取器当前位置的记录</returns>
        public static CBT_QB_ATTRIBUTE_SET ReadFromDataReader(IDataReader reader) {
            // Reads the current row only; APPLY_SCOPE goes through SQLValue.GetInt, so the entity
            // always has an int value there, even when the column is null.
            return new CBT_QB_ATTRIBUTE_SET() {
                SID = SQLValue.GetString(reader["SID"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                APPLY_SCOPE = SQLValue.GetInt(reader["APPLY_SCOPE"]),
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
        public static CBT_QB_ATTRIBUTE_SET MakeFromDataReader(IDataReader reader) {
            // Advances one row; null means the reader had no row left.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }
        /// <summary>
        /// 读取一个由本实体类组成的集合列表，赋值给本实体类
        /// </summary>
        /// <param name="reader">
        /// 数据读取器，通常可以通过 EntLib.EnterpriseLibrary.Data.Database.ExecuteReader 方法获取到数据读取器
        /// </param>
        /// <returns>返回成功读取的记录集合列表，如果没有任何记录可读取，则返回空集合</returns>
        public static System.Collections.Generic.List<CBT_QB_ATTRIBUTE_SET> MakeAllFromDataReader(IDataReader reader) {
            // Reads every remaining row; gives an empty list when there are none.
            System.Collections.Generic.List<CBT_QB_ATTRIBUTE_SET> lst = new System.Collections.Generic.List<CBT_QB_ATTRIBUTE_SET>();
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
        /// 获取或设置 NAME（字段：名称）
        /// </summary>
        public virtual string NAME {
            get { return this.name; }
            set { this.name = value; }
        }
        /// <summary>
        /// 获取或设置 APPLY_SCOPE（字段：适用范围）
        /// </summary>
        public virtual int APPLY_SCOPE {
            get { return this.applyScope; }
            set { this.applyScope = value; }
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
