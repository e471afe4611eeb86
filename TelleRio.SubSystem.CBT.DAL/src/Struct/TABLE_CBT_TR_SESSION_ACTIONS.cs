/*
 * Names the six columns of the session actions table and builds their field descriptors.
 * CREATE_TIME is the only date-time field, and the other five are strings.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_SESSION_ACTIONS
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_FAMILY_CODE = "FAMILY_CODE";
        public const string FIELD_NAME_PARAM_CONTENT = "PARAM_CONTENT";
        public const string FIELD_NAME_SESSION_TRACE = "SESSION_TRACE";
        public const string FIELD_NAME_SESSION = "SESSION";

        /// <summary>
        /// Each call returns a fresh array in declaration order, so the fields follow the order of
        /// the constants above. Changing the type of a field here changes how that column is
        /// described to code that consumes the list.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]{
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME),
                DataField.MakeStringField(FIELD_NAME_FAMILY_CODE),
                DataField.MakeStringField(FIELD_NAME_PARAM_CONTENT),
                DataField.MakeStringField(FIELD_NAME_SESSION_TRACE),
                DataField.MakeStringField(FIELD_NAME_SESSION)
            };
        }
    }
}
