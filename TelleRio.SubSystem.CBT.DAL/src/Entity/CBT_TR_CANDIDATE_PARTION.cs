/*
 * Reads CBT_TR_CANDIDATE_PARTION objects from an IDataReader using four string columns: CANDIDATE,
 * TESTING, PARTION_FAMILY and PARTION_VAL. ReadFromDataReader maps the current row.
 * MakeFromDataReader and MakeAllFromDataReader move the reader forward themselves and use that
 * method for one row or for all rows. The class has only a read direction, with no DataRow writer.
 */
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
    public class CBT_TR_CANDIDATE_PARTION
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CBT_TR_CANDIDATE_PARTION()
        {
        }

        /// <summary>
        /// Sets all four mapped properties. The result matches what ReadFromDataReader would build
        /// from a row with the same values.
        /// </summary>
        public CBT_TR_CANDIDATE_PARTION(string candidate, string testing, string partionFamily, string partionVal)
        {
            this.CANDIDATE = candidate;
            this.TESTING = testing;
            this.PARTION_FAMILY = partionFamily;
            this.PARTION_VAL = partionVal;
        }

        /// <summary>
        /// 从当前行读取并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        public static CBT_TR_CANDIDATE_PARTION ReadFromDataReader(IDataReader reader)
        {
            // The reader must already be on a row. Each column name must exist in the result set,
            // or the indexer throws.
            CBT_TR_CANDIDATE_PARTION entity = new CBT_TR_CANDIDATE_PARTION();
            entity.CANDIDATE = SQLValue.GetString(reader["CANDIDATE"]);
            entity.TESTING = SQLValue.GetString(reader["TESTING"]);
            // PARTION_FAMILY and PARTION_VAL form a pair per candidate and testing. Both are kept
            // as strings, with no type conversion.
            entity.PARTION_FAMILY = SQLValue.GetString(reader["PARTION_FAMILY"]);
            entity.PARTION_VAL = SQLValue.GetString(reader["PARTION_VAL"]);
            return entity;
        }

        /// <summary>
        /// 创建并装配对象
        /// </summary>
        /// <param name="reader">传入的dataReader</param>
        /// <returns></returns>
        public static CBT_TR_CANDIDATE_PARTION MakeFromDataReader(IDataReader reader)
        {
            // The reader moves forward by one row. Any extra rows are ignored, and an empty result
            // gives null.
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
        public static List<CBT_TR_CANDIDATE_PARTION> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_CANDIDATE_PARTION> list = new List<CBT_TR_CANDIDATE_PARTION>();
            // Reads until Read() returns false. An empty result gives an empty list, not null.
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
        public virtual string CANDIDATE
        {
            get;
            set;
        }

        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string TESTING
        {
            get;
            set;
        }

        /// <summary>
        /// 字段类型
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string PARTION_FAMILY
        {
            get;
            set;
        }

        /// <summary>
        /// 字段值
        /// </summary>
        [System.ComponentModel.DataObjectField(false, false)]
        public virtual string PARTION_VAL
        {
            get;
            set;
        }
        #endregion
    }
}
