/*
 * Names the columns of the page-response entries table and describes them as field descriptors of
 * the same kind the binding DAO passes to its import helpers. Seven columns are strings, and
 * ANSWER_STATE is the only integer.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES
    {
        /// <summary>
        /// Each constant is both the column name and the name given to its field descriptor, so
        /// renaming one changes the name seen by any code using the list.
        /// </summary>
        public const string FIELD_NAME_PAGE_RESPONSE = "PAGE_RESPONSE";
        public const string FIELD_NAME_ITEM = "ITEM";
        public const string FIELD_NAME_SUBITEM = "SUBITEM";
        public const string FIELD_NAME_INTERACTION = "INTERACTION";
        public const string FIELD_NAME_ANSWER_CONTENT = "ANSWER_CONTENT";
        public const string FIELD_NAME_ANSWER_DISPLAY = "ANSWER_DISPLAY";
        public const string FIELD_NAME_ANSWER_PARAMETERS = "ANSWER_PARAMETERS";
        public const string FIELD_NAME_ANSWER_STATE = "ANSWER_STATE";

        /// <summary>
        /// A new array is built on every call, so callers may keep or change the result without
        /// affecting others. The order follows the constants, with ANSWER_STATE last.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]{
                DataField.MakeStringField(FIELD_NAME_PAGE_RESPONSE),
                DataField.MakeStringField(FIELD_NAME_ITEM),
                DataField.MakeStringField(FIELD_NAME_SUBITEM),
                DataField.MakeStringField(FIELD_NAME_INTERACTION),
                DataField.MakeStringField(FIELD_NAME_ANSWER_CONTENT),
                DataField.MakeStringField(FIELD_NAME_ANSWER_DISPLAY),
                DataField.MakeStringField(FIELD_NAME_ANSWER_PARAMETERS),
                DataField.MakeIntegerField(FIELD_NAME_ANSWER_STATE)
            };
        }
    }
}
