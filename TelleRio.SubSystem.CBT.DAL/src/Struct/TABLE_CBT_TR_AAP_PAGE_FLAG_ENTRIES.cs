/*
 * Names the columns of the page flag entries table as constants and lists them as typed fields.
 * The seven fields are in a fixed order. The applied paper, item, subitem, interaction and page
 * come first as strings, then STATE as an integer, then PARAMETERS as a string.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_AAP_PAGE_FLAG_ENTRIES
    {
        #region 字段名称属性

        public const String FIELD_NAME_APPLY_ASSESSMENT_PAPER = "APPLY_ASSESSMENT_PAPER";

        public const String FIELD_NAME_ITEM = "ITEM"; 

        public const String FIELD_NAME_SUBITEM = "SUBITEM"; 

        public const String FIELD_NAME_INTERACTION = "INTERACTION"; 

        public const String FIELD_NAME_PAGE = "PAGE";

        public const String FIELD_NAME_STATE = "STATE";

        public const String FIELD_NAME_PARAMETERS = "PARAMETERS"; 



        #endregion

        /// <summary>
        /// Builds a new array on every call, so changing the returned array does not affect later
        /// callers. STATE is the only integer field.
        /// </summary>
        public static IEnumerable<DataField> GetFields() {
            return new DataField[] {
                DataField.MakeStringField(FIELD_NAME_APPLY_ASSESSMENT_PAPER),
                DataField.MakeStringField(FIELD_NAME_ITEM),
                DataField.MakeStringField(FIELD_NAME_SUBITEM),
                DataField.MakeStringField(FIELD_NAME_INTERACTION),
                DataField.MakeStringField(FIELD_NAME_PAGE),
                DataField.MakeIntegerField(FIELD_NAME_STATE),
                DataField.MakeStringField(FIELD_NAME_PARAMETERS)
            };
        }


    }



}
