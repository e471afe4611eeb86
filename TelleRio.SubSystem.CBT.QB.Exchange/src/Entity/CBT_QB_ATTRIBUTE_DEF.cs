/*
 * Maps one row of the CBT_QB_ATTRIBUTE_DEFS table onto plain properties. The static readers build
 * instances from an IDataReader: one reads the current row, one advances to a single row, and one
 * drains every row. The properties carry SQLFieldMap attributes naming each column. SID is marked
 * as primary key and DIV_VAL as a foreign key to QB_DIVERSITIES(VAL). NAME, DEF_XML, TYPE and
 * APPLY_SCOPE are marked non-nullable.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    using TelleRio.SubSystem.CBT.DAL.Util;
    using System.Data;

    /// <summary>
    /// 数据库表[CBT_QB_ATTRIBUTE_DEFS]实体类。
    /// </summary>
    public class CBT_QB_ATTRIBUTE_DEF
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CBT_QB_ATTRIBUTE_DEF()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CBT_QB_ATTRIBUTE_DEF(string sid, string name, string defXml, int type, int applyScope, string divVal)
        {
            // Arguments come in the order sid, name, defXml, type, applyScope, divVal, which
            // differs from the property declaration order, so callers must follow this list.
            SID = sid;
            NAME = name;
            DEF_XML = defXml;
            TYPE = type;
            APPLY_SCOPE = applyScope;
            DIV_VAL = divVal;
        }

        #endregion 构造函数

        #region 公开方法

        /// <summary>
        /// 从IDataReader中读取内容加载实体类
        /// </summary>
        /// <param name="reader">IDataReader对象</param>
        /// <returns>CBT_QB_ATTRIBUTE_DEF对象</returns>
        public static CBT_QB_ATTRIBUTE_DEF ReadFromDataReader(IDataReader reader)
        {
            // Reads whatever row the reader is already on and looks each column up by name. Read
            // must have returned true beforehand, and the result set must contain all six columns.
            CBT_QB_ATTRIBUTE_DEF entity = new CBT_QB_ATTRIBUTE_DEF();
            entity.SID = SQLValue.GetString(reader["SID"]);
            entity.NAME = SQLValue.GetString(reader["NAME"]);
            entity.DEF_XML = SQLValue.GetString(reader["DEF_XML"]);
            // TYPE and APPLY_SCOPE are converted with GetInt because both are int properties; the
            // rest use GetString.
            entity.TYPE = SQLValue.GetInt(reader["TYPE"]);
            entity.APPLY_SCOPE = SQLValue.GetInt(reader["APPLY_SCOPE"]);
            entity.DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]);
            return entity;
        }

        /// <summary>
        /// 从IDataReader对象中读取记录利用其构造对象
        /// </summary>
        /// <param name="reader">数据库表访问对象IDataReader</param>
        public static CBT_QB_ATTRIBUTE_DEF MakeFromDataReader(IDataReader reader)
        {
            // Calls Read once, giving null when there is no row and otherwise the first row only;
            // later rows stay unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 从IDataReader对象中读取实体类列表
        /// </summary>
        /// <param name="reader">IDataReader对象</param>
        /// <returns>实体类列表</returns>
        public static System.Collections.Generic.List<CBT_QB_ATTRIBUTE_DEF> MakeAllFromDataReader(System.Data.IDataReader reader)
        {
            System.Collections.Generic.List<CBT_QB_ATTRIBUTE_DEF> entities = new System.Collections.Generic.List<CBT_QB_ATTRIBUTE_DEF>();
            // Consumes the reader to its end, so it cannot be reread; with no rows the result is
            // an empty list, never null.
            while (reader.Read())
            {
                entities.Add(ReadFromDataReader(reader));
            }
            return entities;
        }

        #endregion 公开方法

        #region 对象属性

        /// <summary>
        /// 唯一标识
        /// </summary>
        [SQLFieldMap("SID", Description = "唯一标识", IsPrimaryKey = true)]
        public virtual string SID { get; set; }

        /// <summary>
        /// 题库分类
        /// </summary>
        [SQLFieldMap("DIV_VAL", Description = "属性定义XML\n ", IsForeignKey = true, ForeignKeyRefs = "QB_DIVERSITIES(VAL)")]
        public virtual string DIV_VAL { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        [SQLFieldMap("NAME", Description = "属性名称", IsNullable = false)]
        public virtual string NAME { get; set; }

        /// <summary>
        /// 属性定义XML
        /// </summary>
        [SQLFieldMap("DEF_XML", Description = "属性定义XML", IsNullable = false)]
        public virtual string DEF_XML { get; set; }

        /// <summary>
        /// 属性类型
        /// </summary>
        [SQLFieldMap("TYPE", Description = "属性类型", IsNullable = false)]
        public virtual int TYPE { get; set; }

        /// <summary>
        /// 属性应用范围
        /// </summary>
        [SQLFieldMap("APPLY_SCOPE", Description = "属性应用范围\n ", IsNullable = false)]
        public virtual int APPLY_SCOPE { get; set; }

        #endregion 对象属性
    }
}
