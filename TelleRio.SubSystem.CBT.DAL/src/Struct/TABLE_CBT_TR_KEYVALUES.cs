/*
 * Describes the CBT_TR_KEYVALUES table as two string fields, KEY and VALUE; GetFields returns them
 * in that order, in a new array on each call.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// CBT_TR_KEYVALUES数据表结构
    /// </summary>
    public class TABLE_CBT_TR_KEYVALUES
    {
        public const string FIELD_NAME_KEY = "KEY";
        public const string FIELD_NAME_VALUE = "VALUE";


        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[] {
                DataField.MakeStringField(FIELD_NAME_KEY),
                DataField.MakeStringField(FIELD_NAME_VALUE)
            };
        }
    }
}
