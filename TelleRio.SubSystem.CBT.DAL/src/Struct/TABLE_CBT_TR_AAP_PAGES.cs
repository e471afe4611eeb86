/*
 * Keeps the column names of table CBT_TR_AAP_PAGES as constants, so SQL and field lists share one
 * spelling. It also describes those columns as typed DataField entries for code that copies
 * records by field list, as the DAO import helpers do.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
	/// <summary>
	/// 配合用于记录数据库的表CBT_TR_AAP_PAGES的常量
	///
	/// 数据表说明：
	/// <para>实体应用产生的页面快照数据传入web服务器中进行存储</para>
    /// <para>与CBT_TR_AAP_PART产生CBT_TR_AAP_PAGE_RESPONSE中的关联对应</para>
	/// </summary>
	public class TABLE_CBT_TR_AAP_PAGES
	{		
		/// <summary>
		/// 表字段名称：应用评估试卷，字段中文描述：应用评估试卷
		/// </summary>
		public const string FIELD_NAME_APPLY_ASSESSMENT_PAPER = "APPLY_ASSESSMENT_PAPER";

		/// <summary>
		/// 表字段名称：页面，字段中文描述：页面
		/// </summary>
		public const string FIELD_NAME_PAGE = "PAGE";

		/// <summary>
		/// 表字段名称：顺序，字段中文描述：顺序
		/// </summary>
		public const string FIELD_NAME_SEQ = "SEQ";

		/// <summary>
		/// 表字段名称：作答时长，字段中文描述：作答时长
		/// </summary>
		public const string FIELD_NAME_DURATION_SUM = "DURATION_SUM";

		/// <summary>
		/// 表字段名称：最后提交时间，字段中文描述：最后提交时间
		/// </summary>
		public const string FIELD_NAME_LAST_SUBMIT_TIME = "LAST_SUBMIT_TIME";

		/// <summary>
		/// 表字段名称：最终应答，字段中文描述：最终应答
		/// </summary>
		public const string FIELD_NAME_PAGE_RESPONSE_FINAL = "PAGE_RESPONSE_FINAL";
						
		/// <summary>
        /// 获取所有字段的字段元
        /// </summary>
        /// <returns>字段元数组</returns>
        public static IEnumerable<DataField> GetFields()
        {
            // A new array is built on every call, and its entries follow the constants: SEQ is an
            // integer, DURATION_SUM a single-precision number, LAST_SUBMIT_TIME a date-time, and
            // the rest strings. A new column needs both a constant and an entry here.
            return new DataField[]{
                DataField.MakeStringField(FIELD_NAME_APPLY_ASSESSMENT_PAPER),
                DataField.MakeStringField(FIELD_NAME_PAGE),
                DataField.MakeIntegerField(FIELD_NAME_SEQ),
                DataField.MakeSingleField(FIELD_NAME_DURATION_SUM),
                DataField.MakeDateTimeField(FIELD_NAME_LAST_SUBMIT_TIME),
                DataField.MakeStringField(FIELD_NAME_PAGE_RESPONSE_FINAL)
            };
        }
	}
}
