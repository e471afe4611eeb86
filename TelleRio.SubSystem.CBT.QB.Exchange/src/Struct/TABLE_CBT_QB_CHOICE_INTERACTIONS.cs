/*
 * Names the eight columns of a choice-interaction table as constants. GetFields pairs each column
 * name with its value kind, string or integer, in column order.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    ///题目选择题选项结构
    /// </summary>
    public class TABLE_CBT_QB_CHOICE_INTERACTIONS
    {

        /// <summary>
        /// The same constant strings are reused in GetFields, so renaming one changes both the
        /// constant and the field list.
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_MAX_CHOICES = "MAX_CHOICES";
        public const string FIELD_NAME_PROMPT = "PROMPT";
        public const string FIELD_NAME_BODY = "BODY";
        public const string FIELD_NAME_COLUMN_COUNT = "COLUMN_COUNT";
        public const string FIELD_NAME_ALLOW_RANDOM_SORT = "ALLOW_RANDOM_SORT";
        public const string FIELD_NAME_CHOICE_LAYOUT_DIRECTION = "CHOICE_LAYOUT_DIRECTION";
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";

        /// <summary>
        /// Builds a new array on each call, so a caller cannot alter the list another caller
        /// receives. MAX_CHOICES, COLUMN_COUNT, ALLOW_RANDOM_SORT and CHOICE_LAYOUT_DIRECTION are
        /// integer fields, so ALLOW_RANDOM_SORT is handled as a number.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            DataField[] fileds = new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
		DataField.MakeIntegerField(FIELD_NAME_MAX_CHOICES),
		DataField.MakeStringField(FIELD_NAME_PROMPT),
		DataField.MakeStringField(FIELD_NAME_BODY),
		DataField.MakeIntegerField(FIELD_NAME_COLUMN_COUNT),
		DataField.MakeIntegerField(FIELD_NAME_ALLOW_RANDOM_SORT),
		DataField.MakeIntegerField(FIELD_NAME_CHOICE_LAYOUT_DIRECTION),
		DataField.MakeStringField(FIELD_NAME_DIV_VAL)
            };

            return fileds;
        }
    }
}
