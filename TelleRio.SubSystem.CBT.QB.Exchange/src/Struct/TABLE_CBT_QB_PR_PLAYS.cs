/*
 * Describes the CBT_QB_PR_PLAYS table as column name constants plus aliases that resolve to the
 * same text. GetFields lists the five columns as DataField definitions. Only DELAY_SECONDS is
 * built as an integer field; every SID-named column and DIV_VAL are strings. Unlike the page
 * family table, no TABLE_NAME constant is declared here.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 表CBT_QB_PR_PLAYS的结构定义
    /// </summary>
    public class TABLE_CBT_QB_PR_PLAYS
    {

        /// <summary>
        /// 列名SID
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 列名DELAY_SECONDS
        /// </summary>
        public const string FIELD_NAME_DELAY_SECONDS = "DELAY_SECONDS";

        /// <summary>
        /// 列名TIMING_LINE_SID
        /// </summary>
        public const string FIELD_NAME_TIMING_LINE_SID = "TIMING_LINE_SID";

        /// <summary>
        /// 列名ITEM_RESOURCE_SID
        /// </summary>
        public const string FIELD_NAME_ITEM_RESOURCE_SID = "ITEM_RESOURCE_SID";

        /// <summary>
        /// 列名DIV_VAL
        /// </summary>
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
        /// <summary>
        /// These aliases are listed alphabetically rather than in column order, and each equals its
        /// FIELD_NAME_ constant, e.g. SID is "SID".
        /// </summary>
        public const string DELAY_SECONDS = FIELD_NAME_DELAY_SECONDS;
        public const string DIV_VAL = FIELD_NAME_DIV_VAL;
        public const string ITEM_RESOURCE_SID = FIELD_NAME_ITEM_RESOURCE_SID;
        public const string SID = FIELD_NAME_SID;
        public const string TIMING_LINE_SID = FIELD_NAME_TIMING_LINE_SID;

        /// <summary>
        /// 得到所有的列定义集合
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DataField> GetFields()
        {
            // A new array is built on each call, in declaration order: SID, DELAY_SECONDS,
            // TIMING_LINE_SID, ITEM_RESOURCE_SID, DIV_VAL.
            return new[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeIntegerField(FIELD_NAME_DELAY_SECONDS),
                DataField.MakeStringField(FIELD_NAME_TIMING_LINE_SID),
                DataField.MakeStringField(FIELD_NAME_ITEM_RESOURCE_SID),
                DataField.MakeStringField(FIELD_NAME_DIV_VAL),
            };
        }
    }
}
