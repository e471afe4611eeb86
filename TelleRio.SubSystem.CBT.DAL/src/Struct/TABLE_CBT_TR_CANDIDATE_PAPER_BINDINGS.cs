using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 考试的考生参考绑定表结构定义
    /// </summary>
    public class TABLE_CBT_TR_CANDIDATE_PAPER_BINDINGS
    {
         /// <summary>
        /// 字段名称 字符串 当前考生SID
        /// </summary>
        public const string FIELD_NAME_CANDIDATE = "CANDIDATE"; 


         /// <summary>
        /// 字段名称 字符串 当前考分卷SID
        /// </summary>
        public const string FIELD_NAME_PAPER = "PAPER"; 


         /// <summary>
        /// 字段名称 字符串 当前考评估SID
        /// </summary>
        public const string FIELD_NAME_ASSESSMENT = "ASSESSMENT"; 


         /// <summary>
        /// 字段名称 字符串 活动SID
        /// </summary>
        public const string FIELD_NAME_TESTING = "TESTING"; 

 
 
        /// <summary>
		/// 获取该表结构的字段列表
		/// </summary> 
		public static IEnumerable<TelleRio.SubSystem.CBT.DAL.Util.DataField> GetFields()
        {
            // All four columns are SID strings; a new array is built on each call, so callers may
            // change it freely.
            return new DataField[]{
                     DataField.MakeStringField(FIELD_NAME_CANDIDATE),
                     DataField.MakeStringField(FIELD_NAME_PAPER),
                     DataField.MakeStringField(FIELD_NAME_ASSESSMENT),
                     DataField.MakeStringField(FIELD_NAME_TESTING)               

            };
        }
    }
}
