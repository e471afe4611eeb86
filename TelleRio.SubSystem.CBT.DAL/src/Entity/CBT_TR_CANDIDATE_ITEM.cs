/*
 * Represents one item assigned to a candidate's dispatched paper, with its position on the paper,
 * a usage state and a modification stamp string. The static methods turn IDataReader records into
 * instances. ReadFromDataReader maps the current record, and MakeFromDataReader and
 * MakeAllFromDataReader advance the reader for one or all records. Unlike the preprocess entity,
 * this type has no DataRow writers, so it is read-only toward ADO.NET tables.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// 考试派发候选人项目表
    /// </summary>
    public class CBT_TR_CANDIDATE_ITEM
    {
        #region 实体属性

        /// <summary>
        /// 16位唯一标识 主键，非空
        /// </summary>
        private string _SID;
        /// <summary>
        /// Primary key read from the "SID" column.
        /// </summary>
        public virtual string SID
        {
            get { return _SID; }
            set { _SID = value; }
        }

        /// <summary>
        /// 考试派发候选人ID 非空，外键[CBT_TR_APPLY_ASSESSMENT_PAPERS*SID]
        /// </summary>
        private string _CANDIDATE_PAPER;
        /// <summary>
        /// Links the item to a row in CBT_TR_APPLY_ASSESSMENT_PAPERS by that table's SID.
        /// </summary>
        public virtual string CANDIDATE_PAPER
        {
            get { return _CANDIDATE_PAPER; }
            set { _CANDIDATE_PAPER = value; }
        }

        /// <summary>
        /// 项目ID 非空
        /// </summary>
        private string _ITEM;
        /// <summary>
        /// Key of the item placed on the paper.
        /// </summary>
        public virtual string ITEM
        {
            get { return _ITEM; }
            set { _ITEM = value; }
        }

        /// <summary>
        /// 试卷项目排序号 非空
        /// </summary>
        private int _ITEM_SEQ;
        /// <summary>
        /// Position of the item within the paper; ordering items by this value reproduces the paper
        /// order.
        /// </summary>
        public virtual int ITEM_SEQ
        {
            get { return _ITEM_SEQ; }
            set { _ITEM_SEQ = value; }
        }

        /// <summary>
        /// 使用状态 0：未使用 1：已使用 非空
        /// </summary>
        private int _USING_STATE;
        /// <summary>
        /// Integer state flag read through SQLValue.GetInt; this type keeps whatever value the row
        /// holds and does not check it.
        /// </summary>
        public virtual int USING_STATE
        {
            get { return _USING_STATE; }
            set { _USING_STATE = value; }
        }

        /// <summary>
        /// 修改标记集 存放标记集，便于提高性能 非空
        /// </summary>
        private string _MODIFY_STAMP;
        /// <summary>
        /// Opaque stamp text; it is stored and returned unchanged, with no parsing in this type.
        /// </summary>
        public virtual string MODIFY_STAMP
        {
            get { return _MODIFY_STAMP; }
            set { _MODIFY_STAMP = value; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 获取一个“CBT_TR_CANDIDATE_ITEM”的新实例。
        /// </summary>
        public CBT_TR_CANDIDATE_ITEM()
        {
        }

        /// <summary>
        /// 获取一个“CBT_TR_CANDIDATE_ITEM”的新实例。
        /// </summary>
        /// <param name="sid">16位唯一标识 主键，非空</param>
        /// <param name="candidatePaper">考试派发候选人ID 非空，外键[CBT_TR_APPLY_ASSESSMENT_PAPERS*SID]</param>
        /// <param name="item">项目ID 非空</param>
        /// <param name="itemSeq">试卷项目排序号 非空</param>
        /// <param name="usingState">使用状态 0：未使用 1：已使用 非空</param>
        /// <param name="modifyStamp">修改标记集 存放标记集，便于提高性能 非空</param>
        public CBT_TR_CANDIDATE_ITEM(string sid, string candidatePaper, string item, int itemSeq, int usingState, string modifyStamp)
        {
            this.SID = sid;
            this.CANDIDATE_PAPER = candidatePaper;
            this.ITEM = item;
            this.ITEM_SEQ = itemSeq;
            this.USING_STATE = usingState;
            this.MODIFY_STAMP = modifyStamp;
        }

        #endregion

        #region 静态方法

        /// <summary>
        /// 从数据阅读器读取创建实体。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static CBT_TR_CANDIDATE_ITEM ReadFromDataReader(IDataReader reader)
        {
            // Maps the record the reader currently points at; Read() must already have returned
            // true.
            return new CBT_TR_CANDIDATE_ITEM()
            {
                SID = SQLValue.GetString(reader["SID"]),
                CANDIDATE_PAPER = SQLValue.GetString(reader["CANDIDATE_PAPER"]),
                ITEM = SQLValue.GetString(reader["ITEM"]),
                ITEM_SEQ = SQLValue.GetInt(reader["ITEM_SEQ"]),
                USING_STATE = SQLValue.GetInt(reader["USING_STATE"]),
                MODIFY_STAMP = SQLValue.GetString(reader["MODIFY_STAMP"])
            };
        }

        /// <summary>
        /// 从数据阅读器读取创建实体。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static CBT_TR_CANDIDATE_ITEM MakeFromDataReader(IDataReader reader)
        {
            // One row is consumed; an empty reader yields null.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 从数据阅读器读取创建实体列表。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static List<CBT_TR_CANDIDATE_ITEM> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_CANDIDATE_ITEM> list = new List<CBT_TR_CANDIDATE_ITEM>();
            // Reads until the reader is exhausted; zero rows give an empty list.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;
        }

        #endregion
    }
}
