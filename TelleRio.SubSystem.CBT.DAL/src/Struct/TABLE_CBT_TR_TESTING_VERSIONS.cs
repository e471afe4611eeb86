/*
 * Names five fields as constants and lists them through GetFields as Util.DataField descriptors,
 * one per constant, in a fresh array on each call.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_TESTING_VERSIONS
    {
        /// <summary>
        /// SEQ is the only integer field and CREATE_TIME the only date-time field. The constants
        /// can follow this method because C# resolves const members wherever they are declared.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Util.DataField> GetFields()
        {
            return new Util.DataField[]{
                Util.DataField.MakeStringField(FIELD_NAME_SID),
                Util.DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME),
                Util.DataField.MakeStringField(FIELD_NAME_TESTING),
                Util.DataField.MakeIntegerField(FIELD_NAME_SEQ),
                Util.DataField.MakeStringField(FIELD_NAME_CONTENT)
            };
        }

        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_TESTING = "TESTING";
        public const string FIELD_NAME_SEQ = "SEQ";
        public const string FIELD_NAME_CONTENT = "CONTENT";
    }
}
