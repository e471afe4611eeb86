/*
 * Holds one marking item row, with its unit, sequence and the names and sequence numbers of its
 * section, partition and item structures. The static factories fill it from an IDataReader column
 * by column through SQLValue. ReadFromDataReader copies only the current row. MakeFromDataReader
 * and MakeAllFromDataReader first move the reader forward, taking one row or all remaining rows.
 * The properties are plain virtual accessors over private fields.
 */
using System.Collections.Generic;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity
{
    /// <summary>
    /// Plain row entity with no validation; any field may be set to any value.
    /// </summary>
    public class WELSAVIO_CBM_MARKING_ITEM
    {
        /// <summary>
        /// Used by ReadFromDataReader's object initializer, so a new instance starts with null
        /// strings and zero sequence numbers.
        /// </summary>
        public WELSAVIO_CBM_MARKING_ITEM() { }
        /// <summary>
        /// Takes the columns in table order; the four int parameters (seq, sectionStructSeq,
        /// sectionStructPartitionSeq, itemStructSeq) sit between the strings, so swapping two ints
        /// or two strings compiles but stores wrong values.
        /// </summary>
        public WELSAVIO_CBM_MARKING_ITEM(string sid, string unit,
            int seq, string item, string itemName,
            string sectionStruct, string sectionStructName, int sectionStructSeq,
            string sectionStructPartition, string sectionStructPartitionName, int sectionStructPartitionSeq,
            string itemStruct, string itemStructName, int itemStructSeq)
            : this()
        {
            this.SID = sid;
            this.UNIT = unit;
            this.SEQ = seq;
            this.ITEM = item;
            this.ITEM_NAME = itemName;
            this.SECTION_STRUCT = sectionStruct;
            this.SECTION_STRUCT_NAME = sectionStructName;
            this.SECTION_STRUCT_SEQ = sectionStructSeq;
            this.SECTION_STRUCT_PARTITION = sectionStructPartition;
            this.SECTION_STRUCT_PARTITION_NAME = sectionStructPartitionName;
            this.SECTION_STRUCT_PARTITION_SEQ = sectionStructPartitionSeq;
            this.ITEM_STRUCT = itemStruct;
            this.ITEM_STRUCT_NAME = itemStructName;
            this.ITEM_STRUCT_SEQ = itemStructSeq;
        }


        /// <summary>
        /// Does not call Read, so the caller must already have moved the reader onto a row; each
        /// column is looked up by name, so the result set must contain all fourteen names, in any
        /// order.
        /// </summary>
        public static WELSAVIO_CBM_MARKING_ITEM ReadFromDataReader(IDataReader reader)
        {
            // The six string columns go through SQLValue.GetString and the four sequence columns
            // through SQLValue.GetInt, whatever those do with database nulls.
            return new WELSAVIO_CBM_MARKING_ITEM()
            {
                SID = SQLValue.GetString(reader["SID"]),
                UNIT = SQLValue.GetString(reader["UNIT"]),
                SEQ = SQLValue.GetInt(reader["SEQ"]),
                ITEM = SQLValue.GetString(reader["ITEM"]),
                ITEM_NAME = SQLValue.GetString(reader["ITEM_NAME"]),
                SECTION_STRUCT = SQLValue.GetString(reader["SECTION_STRUCT"]),
                SECTION_STRUCT_NAME = SQLValue.GetString(reader["SECTION_STRUCT_NAME"]),
                SECTION_STRUCT_SEQ = SQLValue.GetInt(reader["SECTION_STRUCT_SEQ"]),
                SECTION_STRUCT_PARTITION = SQLValue.GetString(reader["SECTION_STRUCT_PARTITION"]),
                SECTION_STRUCT_PARTITION_NAME = SQLValue.GetString(reader["SECTION_STRUCT_PARTITION_NAME"]),
                SECTION_STRUCT_PARTITION_SEQ = SQLValue.GetInt(reader["SECTION_STRUCT_PARTITION_SEQ"]),
                ITEM_STRUCT = SQLValue.GetString(reader["ITEM_STRUCT"]),
                ITEM_STRUCT_NAME = SQLValue.GetString(reader["ITEM_STRUCT_NAME"]),
                ITEM_STRUCT_SEQ = SQLValue.GetInt(reader["ITEM_STRUCT_SEQ"])
            };
        }

        public static WELSAVIO_CBM_MARKING_ITEM MakeFromDataReader(IDataReader reader)
        {
            // Moves forward exactly one row; for a reader with three rows, only the first is
            // mapped and the other two are left unread.
            if (reader.Read())
            {
                return WELSAVIO_CBM_MARKING_ITEM.ReadFromDataReader(reader);
            }
            // An empty result set gives null rather than an empty entity, so callers must check
            // for null.
            return null;
        }

        public static List<WELSAVIO_CBM_MARKING_ITEM> MakeAllFromDataReader(IDataReader reader)
        {
            // The list is created before reading, so an empty result set gives an empty list,
            // never null.
            List<WELSAVIO_CBM_MARKING_ITEM> lst = new List<WELSAVIO_CBM_MARKING_ITEM>();
            // Reads from the reader's current position to its end; rows already consumed by an
            // earlier Read are not included.
            while (reader.Read())
            {
                lst.Add(WELSAVIO_CBM_MARKING_ITEM.ReadFromDataReader(reader));
            }
            return lst;
        }

        /// <summary>
        /// SID
        /// </summary>
        private string _SID;

        /// <summary>
        /// 评价单位
        /// </summary>
        private string _UNIT;

        /// <summary>
        /// 顺序
        /// </summary>
        private int _SEQ;

        /// <summary>
        /// 评价项目
        /// </summary>
        private string _ITEM;

        /// <summary>
        /// 评价项目名称
        /// </summary>
        private string _ITEM_NAME;

        /// <summary>
        /// 评价项目结构
        /// </summary>
        private string _SECTION_STRUCT;

        /// <summary>
        /// 评价大项结构名称
        /// </summary>
        private string _SECTION_STRUCT_NAME;

        /// <summary>
        /// 评价大项结构顺序
        /// </summary>
        private int _SECTION_STRUCT_SEQ;
        /// <summary>
        /// 评价大项结构分区
        /// </summary>
        private string _SECTION_STRUCT_PARTITION;
        /// <summary>
        /// 评价大项结构分区名称
        /// </summary>
        private string _SECTION_STRUCT_PARTITION_NAME;
        /// <summary>
        /// 评价大项结构分区顺序
        /// </summary>
        private int _SECTION_STRUCT_PARTITION_SEQ;

        /// <summary>
        /// 评价单项结构
        /// </summary>
        private string _ITEM_STRUCT;

        /// <summary>
        /// 评价单项结构名称
        /// </summary>
        private string _ITEM_STRUCT_NAME;

        /// <summary>
        /// 评价单项结构顺序
        /// </summary>
        private int _ITEM_STRUCT_SEQ;

        /// <summary>
        /// SID
        /// </summary>
        public virtual string SID
        {
            get { return _SID; }
            set { _SID = value; }
        }
        /// <summary>
        /// 评价单位
        /// </summary>
        public virtual string UNIT
        {
            get { return _UNIT; }
            set { _UNIT = value; }
        }
        /// <summary>
        /// 顺序
        /// </summary>
        public virtual int SEQ
        {
            get { return _SEQ; }
            set { _SEQ = value; }
        }
        /// <summary>
        /// 评价项目
        /// </summary>
        public virtual string ITEM
        {
            get { return _ITEM; }
            set { _ITEM = value; }
        }
        /// <summary>
        /// 评价项目名称
        /// </summary>
        public virtual string ITEM_NAME
        {
            get { return _ITEM_NAME; }
            set { _ITEM_NAME = value; }
        }
        /// <summary>
        /// 评价项目结构
        /// </summary>
        public virtual string SECTION_STRUCT
        {
            get { return _SECTION_STRUCT; }
            set { _SECTION_STRUCT = value; }
        }
        /// <summary>
        /// 评价大项结构名称
        /// </summary>
        public virtual string SECTION_STRUCT_NAME
        {
            get { return _SECTION_STRUCT_NAME; }
            set { _SECTION_STRUCT_NAME = value; }
        }
        /// <summary>
        /// 评价大项结构顺序
        /// </summary>
        public virtual int SECTION_STRUCT_SEQ
        {
            get { return _SECTION_STRUCT_SEQ; }
            set { _SECTION_STRUCT_SEQ = value; }
        }
        /// <summary>
        /// 评价大项结构分区
        /// </summary>
        public virtual string SECTION_STRUCT_PARTITION
        {
            get { return _SECTION_STRUCT_PARTITION; }
            set { _SECTION_STRUCT_PARTITION = value; }
        }
        /// <summary>
        /// 评价大项结构分区名称
        /// </summary>
        public virtual string SECTION_STRUCT_PARTITION_NAME
        {
            get { return _SECTION_STRUCT_PARTITION_NAME; }
            set { _SECTION_STRUCT_PARTITION_NAME = value; }
        }
        /// <summary>
        /// 评价大项结构分区顺序
        /// </summary>
        public virtual int SECTION_STRUCT_PARTITION_SEQ
        {
            get { return _SECTION_STRUCT_PARTITION_SEQ; }
            set { _SECTION_STRUCT_PARTITION_SEQ = value; }
        }
        /// <summary>
        /// 评价单项结构
        /// </summary>
        public virtual string ITEM_STRUCT
        {
            get { return _ITEM_STRUCT; }
            set { _ITEM_STRUCT = value; }
        }
        /// <summary>
        /// 评价单项结构名称
        /// </summary>
        public virtual string ITEM_STRUCT_NAME
        {
            get { return _ITEM_STRUCT_NAME; }
            set { _ITEM_STRUCT_NAME = value; }
        }
        /// <summary>
        /// 评价单项结构顺序
        /// </summary>
        public virtual int ITEM_STRUCT_SEQ
        {
            get { return _ITEM_STRUCT_SEQ; }
            set { _ITEM_STRUCT_SEQ = value; }
        }
    }
}
