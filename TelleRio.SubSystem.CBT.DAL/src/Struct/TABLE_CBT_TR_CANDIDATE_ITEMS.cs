/*
 * Names the columns of table CBT_TR_CANDIDATE_ITEMS as constants, and describes them as DataField
 * descriptors with a string or integer kind. This gives routines that copy columns by name a field
 * list for this table.
 */
using System.Collections.Generic;
namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    using TelleRio.SubSystem.CBT.DAL.Util;
    public class TABLE_CBT_TR_CANDIDATE_ITEMS
    {
        public static IEnumerable<DataField> GetFields()
        {
            // A new array is built on each call, so a caller can keep or change it without
            // affecting others. It lists six fields in a fixed order, four strings and two
            // integers (ITEM_SEQ and USING_STATE).
            return new DataField[]{
             DataField.MakeStringField(TABLE_CBT_TR_CANDIDATE_ITEMS.FIELD_NAME_SID),
             DataField.MakeStringField(TABLE_CBT_TR_CANDIDATE_ITEMS.FIELD_NAME_CANDIDATE_PAPER),
             DataField.MakeStringField(TABLE_CBT_TR_CANDIDATE_ITEMS.FIELD_NAME_ITEM),
             DataField.MakeIntegerField(TABLE_CBT_TR_CANDIDATE_ITEMS.FIELD_NAME_ITEM_SEQ),
             DataField.MakeIntegerField(TABLE_CBT_TR_CANDIDATE_ITEMS.FIELD_NAME_USING_STATE),
             DataField.MakeStringField(TABLE_CBT_TR_CANDIDATE_ITEMS.FIELD_NAME_MODIFY_STAMP)};
        }

        /// <summary>
        /// 域SID,描述：;(类型：STRING)
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 域CANDIDATE_PAPER,描述：;(类型：STRING)
        /// </summary>
        public const string FIELD_NAME_CANDIDATE_PAPER = "CANDIDATE_PAPER";

        /// <summary>
        /// 域ITEM,描述：;(类型：STRING)
        /// </summary>
        public const string FIELD_NAME_ITEM = "ITEM";

        /// <summary>
        /// 域ITEM_SEQ,描述：;(类型：INTEGER)
        /// </summary>
        public const string FIELD_NAME_ITEM_SEQ = "ITEM_SEQ";

        /// <summary>
        /// 域USING_STATE,描述：;(类型：INTEGER)
        /// </summary>
        public const string FIELD_NAME_USING_STATE = "USING_STATE";

        /// <summary>
        /// 域MODIFY_STAMP,描述：;(类型：STRING)
        /// </summary>
        public const string FIELD_NAME_MODIFY_STAMP = "MODIFY_STAMP";
    }
}
