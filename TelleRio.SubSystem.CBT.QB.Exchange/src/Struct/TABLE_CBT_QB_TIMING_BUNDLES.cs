/*
 * Describes the CBT_QB_TIMING_BUNDLES table through nine FIELD_NAME_ constants and a GetFields
 * method that turns them into typed DataField definitions. No short aliases or TABLE_NAME constant
 * are declared, so code using this table refers to columns only by their FIELD_NAME_ constants.
 * PAPER_SID is a string column, like the SID-named columns in the other tables.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 表CBT_QB_TIMING_BUNDLES的结构定义
    /// </summary>
    public class TABLE_CBT_QB_TIMING_BUNDLES
    {

        /// <summary>
        /// 列名SID
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 列名PAPER_SID
        /// </summary>
        public const string FIELD_NAME_PAPER_SID = "PAPER_SID";

        /// <summary>
        /// 列名NAME
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";

        /// <summary>
        /// 列名START_PAGE_SEQ
        /// </summary>
        public const string FIELD_NAME_START_PAGE_SEQ = "START_PAGE_SEQ";

        /// <summary>
        /// 列名END_PAGE_SEQ
        /// </summary>
        public const string FIELD_NAME_END_PAGE_SEQ = "END_PAGE_SEQ";

        /// <summary>
        /// 列名MIN_DURATION
        /// </summary>
        public const string FIELD_NAME_MIN_DURATION = "MIN_DURATION";

        /// <summary>
        /// 列名MAX_DURATION
        /// </summary>
        public const string FIELD_NAME_MAX_DURATION = "MAX_DURATION";

        /// <summary>
        /// 列名SEQ
        /// </summary>
        public const string FIELD_NAME_SEQ = "SEQ";

        /// <summary>
        /// 列名DIV_VAL
        /// </summary>
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";

        /// <summary>
        /// 得到所有的列定义集合
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DataField> GetFields()
        {
            // Four columns are integer fields: START_PAGE_SEQ, END_PAGE_SEQ, MIN_DURATION and
            // MAX_DURATION. SEQ, unlike the two page sequence columns, is built with
            // MakeStringField. The array is rebuilt on each call, in declaration order, from SID
            // through DIV_VAL.
            return new[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_PAPER_SID),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeIntegerField(FIELD_NAME_START_PAGE_SEQ),
                DataField.MakeIntegerField(FIELD_NAME_END_PAGE_SEQ),
                DataField.MakeIntegerField(FIELD_NAME_MIN_DURATION),
                DataField.MakeIntegerField(FIELD_NAME_MAX_DURATION),
                DataField.MakeStringField(FIELD_NAME_SEQ),
                DataField.MakeStringField(FIELD_NAME_DIV_VAL),
            };
        }
    }
}
