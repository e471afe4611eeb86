/*
 * Names the columns of the candidate unit result entries table as constants and lists them as
 * DataField descriptors through GetFields. Callers can then refer to columns without repeating
 * string literals.
 */
using System.Collections.Generic;
 
namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct{ 
using System.Data.SqlClient;
using TALVEVEX.WELSAVIO.CBM.DAL;
using TelleRio.SubSystem.CBT.DAL.Util;

    public class TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES
    {
        public const string FIELD_NAME_SID="SID";
        public const string FIELD_NAME_CANDIDATE_UNIT_RESULT="CANDIDATE_UNIT_RESULT";
        public const string FIELD_NAME_PAGE_RESPONSE="PAGE_RESPONSE";
        public const string FIELD_NAME_ITEM="ITEM";
        public const string FIELD_NAME_SUBITEM="SUBITEM";
        public const string FIELD_NAME_INTERACTION="INTERACTION";
        public const string FIELD_NAME_ANSWER_CONTENT="ANSWER_CONTENT";
        public const string FIELD_NAME_ANSWER_DISPLAY="ANSWER_DISPLAY";
        public const string FIELD_NAME_ANSWER_PARAMETERS="ANSWER_PARAMETERS";
        public const string FIELD_NAME_ANSWER_STATS="ANSWER_STATS";

        /// <summary>
        /// Builds a new array on each call, with one field per constant in declaration order
        /// starting with SID. All ten fields are created with MakeStringField, so every column is
        /// described as a string.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]{DataField.MakeStringField(FIELD_NAME_SID),
DataField.MakeStringField(FIELD_NAME_CANDIDATE_UNIT_RESULT),
DataField.MakeStringField(FIELD_NAME_PAGE_RESPONSE),
DataField.MakeStringField(FIELD_NAME_ITEM),
DataField.MakeStringField(FIELD_NAME_SUBITEM),
DataField.MakeStringField(FIELD_NAME_INTERACTION),
DataField.MakeStringField(FIELD_NAME_ANSWER_CONTENT),
DataField.MakeStringField(FIELD_NAME_ANSWER_DISPLAY),
DataField.MakeStringField(FIELD_NAME_ANSWER_PARAMETERS),
DataField.MakeStringField(FIELD_NAME_ANSWER_STATS),
};
        }
    }
}
