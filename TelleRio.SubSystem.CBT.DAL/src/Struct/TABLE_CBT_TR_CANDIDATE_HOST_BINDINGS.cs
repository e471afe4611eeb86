/*
 * Names the three columns of the candidate-host bindings table, all of them strings, and returns
 * their field descriptors in a fixed order.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_CANDIDATE_HOST_BINDINGS
    {
        public const string FIELD_NAME_CANDIDATE = "CANDIDATE";
        public const string FIELD_NAME_HOST = "HOST";
        public const string FIELD_NAME_TESTING = "TESTING";

        /// <summary>
        /// A new array is returned on each call, in the order candidate, host, testing.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]{
                DataField.MakeStringField(FIELD_NAME_CANDIDATE),
                DataField.MakeStringField(FIELD_NAME_HOST),
                DataField.MakeStringField(FIELD_NAME_TESTING)
            };
        }
    }
}
