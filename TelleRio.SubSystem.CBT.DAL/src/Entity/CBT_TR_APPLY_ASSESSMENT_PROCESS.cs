/*
 * Turns rows from an IDataReader into CBT_TR_APPLY_ASSESSMENT_PROCESS objects, with column values
 * passed through SQLValue. ReadFromDataReader copies the row the reader is already on and does not
 * move the reader. MakeFromDataReader moves forward one row and returns one entity or null.
 * MakeAllFromDataReader reads until the reader runs out. The class has no method that writes an
 * entity back to a DataRow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    ///<summary>
    ///实体类
    ///</summary>
    public class CBT_TR_APPLY_ASSESSMENT_PROCESS
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PROCESS()
        {
        }

        /// <summary>
        /// END_TIME is not a parameter, so an entity built here keeps DateTime.MinValue in END_TIME
        /// until it is set.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PROCESS(string applyAssessment, string currentPaper, string currentPage, string currentSection, string currentApplyAssessmentPaper)
        {
            this.APPLY_ASSESSMENT = applyAssessment;
            this.CURRENT_PAPER = currentPaper;
            this.CURRENT_PAGE = currentPage;
            this.CURRENT_SECTION = currentSection;
            this.CURRENT_APPLY_ASSESSMENT_PAPER = currentApplyAssessmentPaper;
        }

        /// <summary>
        /// 从当前行读取并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        public static CBT_TR_APPLY_ASSESSMENT_PROCESS ReadFromDataReader(IDataReader reader)
        {
            // The caller must have called Read() and gotten true first. The column indexer throws
            // if no current row exists or a column is missing.
            CBT_TR_APPLY_ASSESSMENT_PROCESS entity = new CBT_TR_APPLY_ASSESSMENT_PROCESS();
            // APPLY_ASSESSMENT is filled from the column named SID, not from a column named
            // APPLY_ASSESSMENT. A query must return SID for this mapping to work.
            entity.APPLY_ASSESSMENT = SQLValue.GetString(reader["SID"]);
            entity.CURRENT_PAPER = SQLValue.GetString(reader["CURRENT_PAPER"]);
            entity.CURRENT_PAGE = SQLValue.GetString(reader["CURRENT_PAGE"]);
            entity.CURRENT_SECTION = SQLValue.GetString(reader["CURRENT_SECTION"]);
            // END_TIME keeps the default DateTime when the row holds NULL there.
            object endTime = reader["END_TIME"];
            // Convert.ToDateTime throws InvalidCastException on DBNull, so the check must come
            // before the conversion.
            if (!(endTime is DBNull))
            {
                entity.END_TIME = Convert.ToDateTime(endTime);
            }
            entity.CURRENT_APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["CURRENT_APPLY_ASSESSMENT_PAPER"]);
            return entity;
        }

        /// <summary>
        /// 创建并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        /// <returns></returns>
        public static CBT_TR_APPLY_ASSESSMENT_PROCESS MakeFromDataReader(IDataReader reader)
        {
            // Only the first row is read. Later rows stay unread, and the reader is left open for
            // the caller to dispose.
            if (reader.Read())
            {
                return ReadFromDataReader(reader);
            }
            return null;
        }

        /// <summary>
        /// 创建并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        /// <returns></returns>
        public static List<CBT_TR_APPLY_ASSESSMENT_PROCESS> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_APPLY_ASSESSMENT_PROCESS> list = new List<CBT_TR_APPLY_ASSESSMENT_PROCESS>();
            // A reader with no rows gives an empty list, not null. Each loop pass reads one row
            // into one entity, in reader order.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }

            return list;
        }

        #region 实体属性

        /// <summary>
        /// 编号
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string APPLY_ASSESSMENT
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string CURRENT_PAPER
        {
            get;
            set;
        }

        /// <summary>
        /// 时间
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public virtual DateTime END_TIME
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string CURRENT_PAGE
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string CURRENT_SECTION
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string CURRENT_APPLY_ASSESSMENT_PAPER
        {
            get;
            set;
        }
        #endregion
    }
}
