/*
 * Holds one preprocess result per dispatched assessment paper and moves it between ADO.NET
 * readers, DataRows and objects. ReadFromDataReader maps the current row. MakeFromDataReader and
 * MakeAllFromDataReader advance the reader for one row or for all rows, and WriteToDataRow and
 * AddToDataRow write the reverse direction. The key property APPLY_ASSESSMENT_PAPER is stored
 * under the column name "SID" in both directions, so any reader or table used with this type must
 * expose that name.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// 派发处理的评测试卷预处理结果关联表
    /// </summary>
    public class CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS
    {
        #region 实体属性

        /// <summary>
        /// 派发处理的评测试卷ID 主键，非空，外键[CBT_TR_APPLY_ASSESSMENT_PAPERS*SID]
        /// </summary>
        private string _APPLY_ASSESSMENT_PAPER;
        /// <summary>
        /// Identifies the dispatched paper and is the key; reads and writes map it to the "SID"
        /// column, not to a column of its own name.
        /// </summary>
        public virtual string APPLY_ASSESSMENT_PAPER
        {
            get { return _APPLY_ASSESSMENT_PAPER; }
            set { _APPLY_ASSESSMENT_PAPER = value; }
        }

        /// <summary>
        /// 预处理结果 JSON 预处理结果 非空
        /// </summary>
        private string _PREPROCESS_RESULT;
        /// <summary>
        /// Holds the result as JSON text; it is not parsed or validated here.
        /// </summary>
        public virtual string PREPROCESS_RESULT
        {
            get { return _PREPROCESS_RESULT; }
            set { _PREPROCESS_RESULT = value; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 获取一个“CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS”的新实例。
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS()
        {
        }

        /// <summary>
        /// 获取一个“CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS”的新实例。
        /// </summary>
        /// <param name="applyAssessmentPaper">派发处理的评测试卷ID 主键，非空，外键[CBT_TR_APPLY_ASSESSMENT_PAPERS*SID]</param>
        /// <param name="preprocessResult">预处理结果 JSON 预处理结果 非空</param>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS(string applyAssessmentPaper, string preprocessResult)
        {
            this.APPLY_ASSESSMENT_PAPER = applyAssessmentPaper;
            this.PREPROCESS_RESULT = preprocessResult;
        }


        #endregion

        #region 静态方法

        /// <summary>
        /// 从数据阅读器读取创建实体。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS ReadFromDataReader(IDataReader reader)
        {
            // Reads the row the reader is already positioned on, so the caller must have called
            // Read() and got true first.
            return new CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS()
            {
                APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["SID"]),
                PREPROCESS_RESULT = SQLValue.GetString(reader["PREPROCESS_RESULT"])
            };
        }

        /// <summary>
        /// 从数据阅读器读取创建实体。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS MakeFromDataReader(IDataReader reader)
        {
            // Advances one row; an empty reader gives null, and any further rows stay unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 从数据阅读器读取创建实体列表。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> list = new List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>();
            // Consumes the reader to the end; no rows produce an empty list rather than null.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;
        }

        /// <summary>
        /// 将实体写入DataRow
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="row">DataRow</param>
        public static void WriteToDataRow(CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS entity, DataRow row)
        {
            // The row must belong to a table that has "SID" and "PREPROCESS_RESULT" columns, or
            // the indexer assignment throws.
            row["SID"] = entity.APPLY_ASSESSMENT_PAPER;
            row["PREPROCESS_RESULT"] = entity.PREPROCESS_RESULT;
        }

        /// <summary>
        /// 将实体写入新的DataRow并加入到DataTable中
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="table">DataTable</param>
        public static void AddToDataRow(CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS entity, DataTable table)
        {
            // NewRow takes the table's schema but is detached, so it is filled first and then
            // added to Rows.
            DataRow row = table.NewRow();
            WriteToDataRow(entity, row);
            table.Rows.Add(row);
        }


        #endregion

    }
}
