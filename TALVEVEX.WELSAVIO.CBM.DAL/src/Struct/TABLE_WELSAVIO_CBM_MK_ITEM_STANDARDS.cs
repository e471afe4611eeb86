/*
 * Lists the column names of the item-standards table and hands them out through GetFields as
 * DataField descriptors. Table-building code such as CreateTable uses them to create matching
 * columns.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    public class TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS
    {
        /// <summary>
        /// 字段名称-题目评分结果条目样本唯一标识GUID
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        /// <summary>
        /// 字段名称-题目SID
        /// </summary>
        public const string FIELD_NAME_MARKING_ITEM = "MARKING_ITEM";
        /// <summary>
        /// 字段名称-评分标准号
        /// </summary>
        public const string FIELD_NAME_MARK_STANDARD = "MARK_STANDARD";
        /// <summary>
        /// 字段名称-评分标准名称
        /// </summary>
        public const string FIELD_NAME_MARK_STANDARD_NAME = "MARK_STANDARD_NAME";
        /// <summary>
        /// 字段名称-流程序号（单位评分明细项目评分完成状态）
        /// </summary>
        public const string FIELD_NAME_SEQ = "SEQ";
        /// <summary>
        /// 字段名称-SN号，备用字段
        /// </summary>
        public const string FIELD_NAME_SN = "SN";

        /// <summary>
        /// 获取表所有字段
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DataField> GetFields()
        {
            // Every column, SEQ and SN included, is declared as a string field. The array order
            // fixes the column order of any table built from it, so a new field needs both a
            // constant above and an entry here.
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),//字段名称-题目评分结果条目样本唯一标识GUID
                DataField.MakeStringField(FIELD_NAME_MARKING_ITEM),//字段名称-题目SID
                DataField.MakeStringField(FIELD_NAME_MARK_STANDARD),//字段名称-评分标准号
                DataField.MakeStringField(FIELD_NAME_MARK_STANDARD_NAME),//字段名称-评分标准名称
                DataField.MakeStringField(FIELD_NAME_SEQ),//字段名称-流程序号（单位评分明细项目评分完成状态）
                DataField.MakeStringField(FIELD_NAME_SN),//字段名称-SN号，备用字段
            };
        }
    }
}
