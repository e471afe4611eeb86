using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 考试评估应用试卷的计时区段表结构定义
    /// </summary>
    public class TABLE_CBT_TR_AAP_TIMING_BUNDLES
    {
        /// <summary>
        /// 表名（MSSQL）
        /// </summary>
        public const string NAME = "CBT_TR_AAP_TIMING_BUNDLES";

         /// <summary>
        /// 字段名称 字符串 主键字符串属性的文件默认名称
        /// </summary>
        public const string FIELD_NAME_SID = "SID"; 


         /// <summary>
        /// 字段名称 字符串 外键属性 指向考评估应用试卷的ID
        /// </summary>
        public const string FIELD_NAME_APPLY_ASSESSMENT_PAPER = "APPLY_ASSESSMENT_PAPER"; 


         /// <summary>
        /// 字段名称 整型 序号
        /// </summary>
        public const string FIELD_NAME_SEQ = "SEQ"; 


         /// <summary>
        /// 字段名称 字符串 名称
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME"; 


         /// <summary>
        /// 字段名称 单精度 时长
        /// </summary>
        public const string FIELD_NAME_DURATION = "DURATION"; 


         /// <summary>
        /// 字段名称 单精度 最短时长限制
        /// </summary>
        public const string FIELD_NAME_MIN_DURATION_LIMIT = "MIN_DURATION_LIMIT"; 


         /// <summary>
        /// 字段名称 单精度 最长时长限制
        /// </summary>
        public const string FIELD_NAME_MAX_DURATION_LIMIT = "MAX_DURATION_LIMIT"; 


         /// <summary>
        /// 字段名称 字符串 引用的页面内容
        /// </summary>
        public const string FIELD_NAME_REFER_PAGES_CONTENT = "REFER_PAGES_CONTENT"; 


         /// <summary>
        /// 字段名称 字符串 累计引用内容
        /// </summary>
        public const string FIELD_NAME_ACCUMULATIVE_REFER_CONTENT = "ACCUMULATIVE_REFER_CONTENT"; 


         /// <summary>
        /// 字段名称 日期时间 开始时间
        /// </summary>
        public const string FIELD_NAME_BEGIN_TIME = "BEGIN_TIME"; 


         /// <summary>
        /// 字段名称 日期时间 结束时间
        /// </summary>
        public const string FIELD_NAME_END_TIME = "END_TIME"; 


         /// <summary>
        /// 字段名称 单精度 累计时长
        /// </summary>
        public const string FIELD_NAME_DURATION_SUM = "DURATION_SUM"; 

 
 
        /// <summary>
		/// 获取该表结构的字段列表
		/// </summary> 
		public static IEnumerable<TelleRio.SubSystem.CBT.DAL.Util.DataField> GetFields()
        {
            // Order follows the constant declarations; DataFieldList formatting keeps this order,
            // so column lists built from it match positional value lists only if they follow the
            // same sequence.
            return new DataField[]{
                     DataField.MakeStringField(FIELD_NAME_SID),
                     DataField.MakeStringField(FIELD_NAME_APPLY_ASSESSMENT_PAPER),
                     DataField.MakeIntegerField(FIELD_NAME_SEQ),
                     DataField.MakeStringField(FIELD_NAME_NAME),
                     DataField.MakeSingleField(FIELD_NAME_DURATION),
                     DataField.MakeSingleField(FIELD_NAME_MIN_DURATION_LIMIT),
                     DataField.MakeSingleField(FIELD_NAME_MAX_DURATION_LIMIT),
                     DataField.MakeStringField(FIELD_NAME_REFER_PAGES_CONTENT),
                     DataField.MakeStringField(FIELD_NAME_ACCUMULATIVE_REFER_CONTENT),
                     DataField.MakeDateTimeField(FIELD_NAME_BEGIN_TIME),
                     DataField.MakeDateTimeField(FIELD_NAME_END_TIME),
                     DataField.MakeSingleField(FIELD_NAME_DURATION_SUM)               

            };
        }
    }
}
