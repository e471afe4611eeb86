/*
 * Maps one record of an exam-progress table (paper, SID, begin and end time) to an object and back
 * again. ReadFromDataReader converts the reader's current row through SQLValue. MakeFromDataReader
 * and MakeAllFromDataReader advance the reader first and then delegate to it, giving either one
 * row or every remaining row. In the other direction, WriteToDataRow copies the four properties
 * into a DataRow whose columns have the same names, and AddToDataRow wraps that to append a new
 * row to a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Entity
{
    /// <summary>
    /// CBT_TR_AAP_TIMING_BUNDLE_PROGRESS表记录（考区考试进度）映射类型
    /// </summary>
    public class CBT_TR_AAP_TIMING_BUNDLE_PROGRESS
    {

        /// <summary>
        /// The parameterless constructor is what the object initializer in ReadFromDataReader
        /// relies on.
        /// </summary>
        public CBT_TR_AAP_TIMING_BUNDLE_PROGRESS()
            : base()
        { }

        public CBT_TR_AAP_TIMING_BUNDLE_PROGRESS(string applyAssessmentPaper, string sid
            , DateTime beginTime, DateTime endTime)
        {
            APPLY_ASSESSMENT_PAPER = applyAssessmentPaper;
            SID = sid;
            BEGIN_TIME = beginTime;
            END_TIME = endTime;
        }

        /// <summary>
        /// 获取或设置（字段【APPLY_ASSESSMENT_PAPER】，字符串，索引，非空）
        /// [APPLY_ASSESSMENT_PAPER]，AnonyComments：报考试卷
        /// </summary>
        public virtual string APPLY_ASSESSMENT_PAPER { get; set; }

        /// <summary>
        /// 获取或设置（字段【SID】，字符串，主键，非空）
        /// [SID]，AnonyComments：序列号
        /// </summary>
        public virtual string SID { get; set; }

        /// <summary>
        /// 获取或设置（字段【BEGIN_TIME】，日期时间，默认，非空）
        /// [BEGIN_TIME]，(System.DateTime),AnonyComments：开考时间
        /// </summary>
        public virtual DateTime BEGIN_TIME { get; set; }

        /// <summary>
        /// 获取或设置（字段【END_TIME】，日期时间，默认，非空）
        /// [END_TIME]，(System.DateTime),AnonyComments：结束时间
        /// </summary>
        public virtual DateTime END_TIME { get; set; }

        /// <summary>
        /// 从数据读取器映射新的实体类型
        /// </summary>
        public static CBT_TR_AAP_TIMING_BUNDLE_PROGRESS ReadFromDataReader(IDataReader reader)
        {
            // Reads columns by name, so the reader must expose all four columns; a missing one
            // makes the indexer throw.
            return new CBT_TR_AAP_TIMING_BUNDLE_PROGRESS
            {
                APPLY_ASSESSMENT_PAPER = SQLValue.GetString(reader["APPLY_ASSESSMENT_PAPER"])
                , SID = SQLValue.GetString(reader["SID"])
                , BEGIN_TIME = SQLValue.GetDateTime(reader["BEGIN_TIME"])
                , END_TIME = SQLValue.GetDateTime(reader["END_TIME"])
            };
        }

        /// <summary>
        /// 读取数据库表当前记录并产生实体记录
        /// </summary>
        public static CBT_TR_AAP_TIMING_BUNDLE_PROGRESS MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader by one row before mapping, so repeated calls return successive
            // rows, and null once the rows run out.
            return reader.Read() ? ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 遍历数据库表当前结果集的全部记录并产生实体记录结果集
        /// </summary>
        public static List<CBT_TR_AAP_TIMING_BUNDLE_PROGRESS> MakeAllFromDataReader(IDataReader reader)
        {
            List<CBT_TR_AAP_TIMING_BUNDLE_PROGRESS> ret = new List<CBT_TR_AAP_TIMING_BUNDLE_PROGRESS>();

            // Starts from the reader's current position, so any rows already consumed are not
            // included; a reader with no remaining rows gives an empty list.
            while (reader.Read())
            {
                ret.Add(ReadFromDataReader(reader));
            }

            return ret;
        }

        /// <summary>
        /// 将实体数据写入数据行
        /// </summary>
        public static void WriteToDataRow(CBT_TR_AAP_TIMING_BUNDLE_PROGRESS entity, DataRow row)
        {
            // The target row must have columns with these exact names.
            row["APPLY_ASSESSMENT_PAPER"] = entity.APPLY_ASSESSMENT_PAPER;
            row["SID"] = entity.SID;
            row["BEGIN_TIME"] = entity.BEGIN_TIME;
            row["END_TIME"] = entity.END_TIME;
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public static void AddToDataRow(CBT_TR_AAP_TIMING_BUNDLE_PROGRESS entity, DataTable table)
        {
            // NewRow creates the row with the table's schema but detached; it is filled first and
            // only then attached by Rows.Add.
            DataRow row = table.NewRow();

            WriteToDataRow(entity, row);

            table.Rows.Add(row);
        }
    }

}
