/*
 * Lists the seven columns of the final page-response entries view as string fields, with name
 * constants matching those used by CBT_TR_AAP_PAGE_RESPONSE_ENTRY.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class VIEW_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_FINAL
    {
        public const string FIELD_NAME_PAGE_RESPONSE = "PAGE_RESPONSE";
        public const string FIELD_NAME_ITEM = "ITEM";
        public const string FIELD_NAME_SUBITEM = "SUBITEM";
        public const string FIELD_NAME_INTERACTION = "INTERACTION";
        public const string FIELD_NAME_ANSWER_CONTENT = "ANSWER_CONTENT";
        public const string FIELD_NAME_ANSWER_DISPLAY = "ANSWER_DISPLAY";
        public const string FIELD_NAME_ANSWER_PARAMETERS = "ANSWER_PARAMETERS";


        /// <summary>
        /// Returns a new array in declaration order on each call; unlike the entry entity's row
        /// mapping it has no ANSWER_STATE field, so only string columns are described.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[] {
                DataField.MakeStringField(FIELD_NAME_PAGE_RESPONSE),
                DataField.MakeStringField(FIELD_NAME_ITEM),
                DataField.MakeStringField(FIELD_NAME_SUBITEM),
                DataField.MakeStringField(FIELD_NAME_INTERACTION),
                DataField.MakeStringField(FIELD_NAME_ANSWER_CONTENT),
                DataField.MakeStringField(FIELD_NAME_ANSWER_DISPLAY),
                DataField.MakeStringField(FIELD_NAME_ANSWER_PARAMETERS)
            };
        }
    }
}
