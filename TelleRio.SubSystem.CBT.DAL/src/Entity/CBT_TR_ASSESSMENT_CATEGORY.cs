/*
 * Represents one assessment category row, tied to an assessment and a testing and carrying a name
 * and a sort position. Rows become objects through the static reader methods. ReadFromDataReader
 * maps the current record, and MakeFromDataReader and MakeAllFromDataReader advance the reader for
 * one record or drain it into a list. Column names in the reader must equal the property names.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// 评测类别表
    /// </summary>
    public class CBT_TR_ASSESSMENT_CATEGORY
    {
        #region 实体属性

        /// <summary>
        /// 主键，非NULL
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
        /// 评测 非空
        /// </summary>
        private string _ASSESSMENT;
        /// <summary>
        /// Key of the assessment this category belongs to.
        /// </summary>
        public virtual string ASSESSMENT
        {
            get { return _ASSESSMENT; }
            set { _ASSESSMENT = value; }
        }

        /// <summary>
        /// 考试 非空
        /// </summary>
        private string _TESTING;
        /// <summary>
        /// Key of the testing this category belongs to; kept alongside ASSESSMENT so categories can
        /// be filtered by either.
        /// </summary>
        public virtual string TESTING
        {
            get { return _TESTING; }
            set { _TESTING = value; }
        }

        /// <summary>
        /// 名称 非空
        /// </summary>
        private string _NAME;
        public virtual string NAME
        {
            get { return _NAME; }
            set { _NAME = value; }
        }

        /// <summary>
        /// 排序 非空，默认0
        /// </summary>
        private int _SEQ;
        /// <summary>
        /// Sort position used to order categories; an int, so the reader value is converted through
        /// SQLValue.GetInt.
        /// </summary>
        public virtual int SEQ
        {
            get { return _SEQ; }
            set { _SEQ = value; }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 获取一个“CBT_TR_ASSESSMENT_CATEGORY”的新实例。
        /// </summary>
        public CBT_TR_ASSESSMENT_CATEGORY()
        {
        }

        /// <summary>
        /// 获取一个“CBT_TR_ASSESSMENT_CATEGORY”的新实例。
        /// </summary>
        /// <param name="sid">主键，非NULL</param>
        /// <param name="assessment">评测 非空</param>
        /// <param name="testing">考试 非空</param>
        /// <param name="name">名称 非空</param>
        /// <param name="seq">排序 非空，默认0</param>
        public CBT_TR_ASSESSMENT_CATEGORY(string sid, string assessment, string testing, string name, int seq)
        {
            this.SID = sid;
            this.ASSESSMENT = assessment;
            this.TESTING = testing;
            this.NAME = name;
            this.SEQ = seq;
        }

        #endregion

        #region 静态方法

        /// <summary>
        /// 从数据阅读器读取创建实体。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static CBT_TR_ASSESSMENT_CATEGORY ReadFromDataReader(IDataReader reader)
        {
            // Maps the current record only; the caller must have advanced the reader with Read()
            // beforehand.
            return new CBT_TR_ASSESSMENT_CATEGORY()
            {
                SID = SQLValue.GetString(reader["SID"]),
                ASSESSMENT = SQLValue.GetString(reader["ASSESSMENT"]),
                TESTING = SQLValue.GetString(reader["TESTING"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                SEQ = SQLValue.GetInt(reader["SEQ"])
            };
        }

        /// <summary>
        /// 从数据阅读器读取创建实体。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static CBT_TR_ASSESSMENT_CATEGORY MakeFromDataReader(IDataReader reader)
        {
            // Returns null when the reader has no rows, and leaves any rows after the first
            // unread.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 从数据阅读器读取创建实体列表。
        /// </summary>
        /// <param name="reader">数据阅读器</param>
        public static List<CBT_TR_ASSESSMENT_CATEGORY> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_ASSESSMENT_CATEGORY> list = new List<CBT_TR_ASSESSMENT_CATEGORY>();
            // Drains the reader; an empty result gives an empty list, never null.
            while (reader.Read())
            {
                list.Add(ReadFromDataReader(reader));
            }
            return list;
        }
        #endregion

    }
}
