/*
 * Maps one row of the CBT_QB_PAPES_RESOURCES table, a named binary resource tied to a paper by
 * PAPER_SID, onto plain properties. The static readers build instances from an IDataReader: one
 * reads the current row, one advances to a single row, and one drains every row. The properties
 * carry SQLFieldMap attributes naming each column. SID is marked as primary key and DIV_VAL as a
 * foreign key to QB_DIVERSITIES(VAL). All other columns are marked non-nullable.
 */
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity
{
    using TelleRio.SubSystem.CBT.DAL.Util;
    using System;
    using System.Data;

    /// <summary>
    /// 数据库表[CBT_QB_PAPES_RESOURCES]实体类。
    /// </summary>
    public class CBT_QB_PAPER_RESOURCE
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CBT_QB_PAPER_RESOURCE()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CBT_QB_PAPER_RESOURCE(string sid, byte[] data, string extension, string paperSID, string name, DateTime createDate, int size, string divVal)
        {
            // SIZE is taken as given and is not derived from data, so nothing here makes it equal
            // to data.Length; callers keep the two consistent.
            SID = sid;
            DATA = data;
            EXTENSION = extension;
            PAPER_SID = paperSID;
            NAME = name;
            CREATE_DATE = createDate;
            SIZE = size;
            DIV_VAL = divVal;
        }

        #endregion 构造函数

        #region 公开方法

        /// <summary>
        /// 从IDataReader中读取内容加载实体类
        /// </summary>
        /// <param name="reader">IDataReader对象</param>
        /// <returns>CBT_QB_PAPER_RESOURCE对象</returns>
        public static CBT_QB_PAPER_RESOURCE ReadFromDataReader(IDataReader reader)
        {
            // Reads the row the reader is already positioned on, looking each of the eight columns
            // up by name. Read must have returned true before this call.
            CBT_QB_PAPER_RESOURCE entity = new CBT_QB_PAPER_RESOURCE();
            entity.SID = SQLValue.GetString(reader["SID"]);
            // DATA goes through GetBinary and is held as a byte array, so the whole resource
            // content is loaded into memory with the row.
            entity.DATA = SQLValue.GetBinary(reader["DATA"]);
            entity.EXTENSION = SQLValue.GetString(reader["EXTENSION"]);
            entity.PAPER_SID = SQLValue.GetString(reader["PAPER_SID"]);
            entity.NAME = SQLValue.GetString(reader["NAME"]);
            // CREATE_DATE and SIZE use typed getters matching their DateTime and int properties.
            entity.CREATE_DATE = SQLValue.GetDateTime(reader["CREATE_DATE"]);
            entity.SIZE = SQLValue.GetInt(reader["SIZE"]);
            entity.DIV_VAL = SQLValue.GetString(reader["DIV_VAL"]);
            return entity;
        }

        /// <summary>
        /// 从IDataReader对象中读取记录利用其构造对象
        /// </summary>
        /// <param name="reader">数据库表访问对象IDataReader</param>
        public static CBT_QB_PAPER_RESOURCE MakeFromDataReader(IDataReader reader)
        {
            // Advances once: null when the reader is empty, otherwise the first row, leaving any
            // further rows unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 从IDataReader对象中读取实体类列表
        /// </summary>
        /// <param name="reader">IDataReader对象</param>
        /// <returns>实体类列表</returns>
        public static System.Collections.Generic.List<CBT_QB_PAPER_RESOURCE> MakeAllFromDataReader(System.Data.IDataReader reader)
        {
            System.Collections.Generic.List<CBT_QB_PAPER_RESOURCE> entities = new System.Collections.Generic.List<CBT_QB_PAPER_RESOURCE>();
            // Reads until Read returns false, so the reader ends exhausted. An empty result gives
            // an empty list rather than null.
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
        /// 资源数据
        /// </summary>
        [SQLFieldMap("DATA", Description = "资源数据", IsNullable = false)]
        public virtual byte[] DATA { get; set; }

        /// <summary>
        /// 资源文件拓展名
        /// </summary>
        [SQLFieldMap("EXTENSION", Description = "资源文件拓展名", IsNullable = false)]
        public virtual string EXTENSION { get; set; }

        /// <summary>
        /// 所属试卷资源包ID
        /// </summary>
        [SQLFieldMap("PAPER_SID", Description = "所属试卷资源包ID", IsNullable = false)]
        public virtual string PAPER_SID { get; set; }

        /// <summary>
        /// 资源名称
        /// </summary>
        [SQLFieldMap("NAME", Description = "资源名称", IsNullable = false)]
        public virtual string NAME { get; set; }

        /// <summary>
        /// 资源文件创建时间
        /// </summary>
        [SQLFieldMap("CREATE_DATE", Description = "资源文件创建时间", IsNullable = false)]
        public virtual DateTime CREATE_DATE { get; set; }

        /// <summary>
        /// 资源文件大小，单位：Bytes
        /// </summary>
        [SQLFieldMap("SIZE", Description = "资源文件大小，单位：Bytes", IsNullable = false)]
        public virtual int SIZE { get; set; }

        /// <summary>
        /// 题库分类
        /// </summary>
        [SQLFieldMap("DIV_VAL", Description = "题库分类", IsForeignKey = true, ForeignKeyRefs = "QB_DIVERSITIES(VAL)")]
        public virtual string DIV_VAL { get; set; }

        #endregion 对象属性
    }
}
