/*
 * Describes the columns of the candidate papers table as name constants and an ordered list of
 * typed DataField descriptors that generic import and export code can use. GetFields lists five
 * string columns, then USING_STATE as an integer and CREATE_TIME as a date-time.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// Holds only constants and a static method, so the public constructor is never needed to use
    /// it.
    /// </summary>
    public class TABLE_CBT_TR_CANDIDATE_PAPERS
    {
        public TABLE_CBT_TR_CANDIDATE_PAPERS() { }

        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_CANDIDATE = "CANDIDATE";
        public const string FIELD_NAME_TESTING = "TESTING";
        public const string FIELD_NAME_ASSESSMENT = "ASSESSMENT";
        public const string FIELD_NAME_PAPER = "PAPER";
        public const string FIELD_NAME_USING_STATE = "USING_STATE";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";

        /// <summary>
        /// Builds a new array on each call, so callers may keep or enumerate the result
        /// independently; the field order follows the array below.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            DataField[] fields = new DataField[]{
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_CANDIDATE),
                DataField.MakeStringField(FIELD_NAME_TESTING),
                DataField.MakeStringField(FIELD_NAME_ASSESSMENT),
                DataField.MakeStringField(FIELD_NAME_PAPER),
                DataField.MakeIntegerField(FIELD_NAME_USING_STATE),
                DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME)
            };

            return fields;
        }
    }
}
