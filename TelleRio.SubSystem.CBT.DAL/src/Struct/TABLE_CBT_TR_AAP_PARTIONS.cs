/*
 * Keeps the column names of table CBT_TR_AAP_PARTIONS as constants and describes them as typed
 * DataField entries. Code that copies records generically works from this field list instead of
 * hard-coded column names.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
	/// <summary>
	/// 配合用于记录数据库的表CBT_TR_AAP_PARTIONS的常量
	///
	/// 数据表说明：
	/// <para>考生的应用试卷划分明细表，当系统向考生推荐下一个划分后，系统会在该考生下创建该划分的一条记录。</para>
    /// <para>该划分中的各个考虑的考题顺序是由该划分下的标的考虑属性决定的</para>
	/// </summary>
	public class TABLE_CBT_TR_AAP_PARTIONS
	{		
		/// <summary>
		/// 表字段名称：应用评估试卷，字段中文描述：应用评估试卷
		/// </summary>
		public const string FIELD_NAME_APPLY_ASSESSMENT_PAPER = "APPLY_ASSESSMENT_PAPER";

		/// <summary>
		/// 表字段名称：划分谱系，字段中文描述：划分谱系
		/// </summary>
		public const string FIELD_NAME_PARTION_FAMILY = "PARTION_FAMILY";

		/// <summary>
		/// 表字段名称：划分，字段中文描述：划分
		/// </summary>
		public const string FIELD_NAME_PARTION_VAL = "PARTION_VAL";

		/// <summary>
		/// 表字段名称：开始时间，字段中文描述：开始时间
		/// </summary>
		public const string FIELD_NAME_BEGIN_TIME = "BEGIN_TIME";

		/// <summary>
		/// 表字段名称：结束时间，字段中文描述：结束时间
		/// </summary>
		public const string FIELD_NAME_END_TIME = "END_TIME";

		/// <summary>
		/// 表字段名称：作答时长，字段中文描述：作答时长
		/// </summary>
		public const string FIELD_NAME_DURATION_SUM = "DURATION_SUM";
						
		/// <summary>
        /// 获取所有字段的字段元
        /// </summary>
        /// <returns>字段元数组</returns>
        public static IEnumerable<DataField> GetFields()
        {
            // A fresh array is built on every call, in constant order: BEGIN_TIME and END_TIME are
            // date-times, DURATION_SUM is a single-precision number, and the remaining three are
            // strings. Adding a column means adding both a constant and an entry here.
            return new DataField[]{
                DataField.MakeStringField(FIELD_NAME_APPLY_ASSESSMENT_PAPER),
                DataField.MakeStringField(FIELD_NAME_PARTION_FAMILY),
                DataField.MakeStringField(FIELD_NAME_PARTION_VAL),
                DataField.MakeDateTimeField(FIELD_NAME_BEGIN_TIME),
                DataField.MakeDateTimeField(FIELD_NAME_END_TIME),
                DataField.MakeSingleField(FIELD_NAME_DURATION_SUM)
            };
        }
	}
}
