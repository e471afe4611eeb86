/*
 * Describes the two string columns of the settings table, a name and a value, as constants and a
 * DataField list for generic import and export code.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_SETTING
    {
        public TABLE_CBT_TR_SETTING() { }

        public const string FIELD_NAME_PARAM_NAME = "PARAM_NAME";
        public const string FIELD_NAME_PARAM_VALUE = "PARAM_VALUE";

        /// <summary>
        /// Returns a new array on each call, listing PARAM_NAME before PARAM_VALUE.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            DataField[] fields = new DataField[]{
                DataField.MakeStringField(FIELD_NAME_PARAM_NAME),
                DataField.MakeStringField(FIELD_NAME_PARAM_VALUE)
            };

            return fields;
        }
    }
}
