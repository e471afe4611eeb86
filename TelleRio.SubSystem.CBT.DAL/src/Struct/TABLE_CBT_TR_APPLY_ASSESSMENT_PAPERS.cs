/*
 * Declares eleven field-name strings as constants, plus a GetFields method that turns them into
 * Util.DataField descriptors. Each call builds a new array that lists every constant once, in
 * declaration order, and gives each one a string, integer or date-time factory. A field added here
 * therefore needs a matching entry in GetFields.
 */
namespace TelleRio.SubSystem.CBT.DAL.Struct {
    
    
    public class TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS {
        
        public const string FIELD_NAME_SID = "SID";
        
        public const string FIELD_NAME_APPLY_ASSESSMENT = "APPLY_ASSESSMENT";
        
        public const string FIELD_NAME_PAPER = "PAPER";
        
        public const string FIELD_NAME_PROGRESS_STATE = "PROGRESS_STATE";
        
        public const string FIELD_NAME_BEGIN_TIME = "BEGIN_TIME";
        
        public const string FIELD_NAME_END_TIME = "END_TIME";

        public const string FIELD_NAME_EXTRACT_RESULT = "EXTRACT_RESULT";

        public const string FIELD_NAME_EXTRACT_RESULT_ITRT_COUNT = "EXTRACT_RESULT_ITRT_COUNT";
        
        public const string FIELD_NAME_PREPROCESS_RESULT = "PREPROCESS_RESULT";
        
        public const string FIELD_NAME_ST_UISECTIONSHEET = "ST_UISECTIONSHEET";
        
        public const string FIELD_NAME_TESTING = "TESTING";

        /// <summary>
        /// A new array is built on every call, so no caller shares an instance with another.
        /// PROGRESS_STATE and EXTRACT_RESULT_ITRT_COUNT go through MakeIntegerField, and BEGIN_TIME
        /// and END_TIME through MakeDateTimeField. The other seven fields go through
        /// MakeStringField.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Util.DataField> GetFields()
        {
            return new Util.DataField[]{
                        Util.DataField.MakeStringField(FIELD_NAME_SID),
                        Util.DataField.MakeStringField(FIELD_NAME_APPLY_ASSESSMENT),
                        Util.DataField.MakeStringField(FIELD_NAME_PAPER),
                        Util.DataField.MakeIntegerField(FIELD_NAME_PROGRESS_STATE),
                        Util.DataField.MakeDateTimeField(FIELD_NAME_BEGIN_TIME),
                        Util.DataField.MakeDateTimeField(FIELD_NAME_END_TIME),
                        Util.DataField.MakeStringField(FIELD_NAME_EXTRACT_RESULT),
                        Util.DataField.MakeIntegerField(FIELD_NAME_EXTRACT_RESULT_ITRT_COUNT),
                        Util.DataField.MakeStringField(FIELD_NAME_PREPROCESS_RESULT),
                        Util.DataField.MakeStringField(FIELD_NAME_ST_UISECTIONSHEET),
                        Util.DataField.MakeStringField(FIELD_NAME_TESTING)
                    };
        }
    }
}
