/*
 * Holds one exam row from the database as a plain property bag, with static helpers that build
 * instances from an IDataReader. ReadFromDataReader maps only the reader's current row.
 * MakeFromDataReader advances the reader once and returns null when there is no row, while
 * MakeAllFromDataReader collects every remaining row. Callers should hand over a reader that has
 * not yet been advanced, or the first row is skipped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    /// <summary>
    /// 考试信息
    /// </summary>
    public class WELSAVIO_CBT_EXAM
    {
        public WELSAVIO_CBT_EXAM()
        {
            // A freshly created exam gets the local time, not UTC, as its creation time.
            this.CREATE_TIME = DateTime.Now;
        }

        /// <summary>
        /// 通过参数指定的数据源创建考试类实例
        /// </summary>
        /// <param name="sid">唯一编号</param>
        /// <param name="name">名称</param>
        /// <param name="code">编码</param>
        /// <param name="createTime">创建时间</param>
        /// <param name="iconDataName">图标数据名称</param>
        /// <param name="author">创建者</param>
        public WELSAVIO_CBT_EXAM(String sid, String name, String code, DateTime createTime, String iconDataName,String author)
        {
            this.SID = sid;
            this.NAME = name;
            this.CODE = code;
            this.CREATE_TIME = createTime;
            this.ICON_DATA_NAME = iconDataName;
            this.AUTHOR = author;
        }


        /// <summary>
        /// 从数据读取器中读取考试数据
        /// </summary>
        /// <param name="reader">数据读取器</param>
        public static WELSAVIO_CBT_EXAM ReadFromDataReader(IDataReader reader){
            // The object initializer runs after the parameterless constructor, so the stored
            // CREATE_TIME replaces the DateTime.Now set there. The reader is not advanced.
            return new WELSAVIO_CBT_EXAM()
            {
                SID = SQLValue.GetString(reader["SID"]),
                CREATE_TIME = SQLValue.GetDateTime(reader["CREATE_TIME"]),
                NAME = SQLValue.GetString(reader["NAME"]),
                CODE = SQLValue.GetString(reader["CODE"]),
                ICON_DATA_NAME = SQLValue.GetString(reader["ICON_DATA_NAME"]),
                AUTHOR = SQLValue.GetString(reader["AUTHOR"]),
            };
        }

        /// <summary>
        /// 从数据读取器中生成考试数据实体类
        /// </summary>
        /// <param name="reader">数据读取器</param>
        public static WELSAVIO_CBT_EXAM MakeFromDataReader(IDataReader reader)
        {
            // Calls Read itself. If the caller already advanced the reader, this returns the
            // second row, and it returns null once rows run out.
            return (reader.Read()) ? WELSAVIO_CBT_EXAM.ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 从数据读取器中生成全部考试数据实体类
        /// </summary>
        /// <param name="reader">数据读取器</param>
        public static List<WELSAVIO_CBT_EXAM> MakeAllFromDataReader(IDataReader reader)
        {
            var result = new List<WELSAVIO_CBT_EXAM>();
            // Reads from the current position to the end. No rows gives an empty list, never null.
            while (reader.Read())
            {
                result.Add(WELSAVIO_CBT_EXAM.ReadFromDataReader(reader));
            }
            return result;
        }



        /// <summary>
        ///  唯一编号
        /// </summary>
        public virtual String SID { get; set; }
        /// <summary>
        ///  创建时间
        /// </summary>
        public virtual DateTime CREATE_TIME { get; set; }
        /// <summary>
        ///  名称
        /// </summary>
        public virtual String NAME { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public virtual String CODE { get; set; }
        /// <summary>
        /// 创建者
        /// </summary>
        public virtual String AUTHOR { get; set; }
        /// <summary>
        /// 图标数据名称
        /// </summary>
        public virtual String ICON_DATA_NAME { get; set; }
    }
}
