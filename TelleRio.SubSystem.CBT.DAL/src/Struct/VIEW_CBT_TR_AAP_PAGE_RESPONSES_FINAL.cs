/*
 * Names seven fields as constants and exposes them through GetFields. That method builds a fresh
 * Util.DataField array listing each constant once, in the same order in which the constants are
 * declared.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class VIEW_CBT_TR_AAP_PAGE_RESPONSES_FINAL
    {
        /// <summary>
        /// DURATION is the only field made with MakeSingleField, and SUBMIT_TIME is the only
        /// date-time field. The other five fields, including APPLY_ASSESSMENT_PAPER and HASHCODE,
        /// are string fields, so the list holds exactly three kinds of descriptor.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Util.DataField> GetFields()
        {
            return new Util.DataField[]{
                Util.DataField.MakeStringField(FIELD_NAME_SID),
                Util.DataField.MakeStringField(FIELD_NAME_PAGE),
                Util.DataField.MakeSingleField(FIELD_NAME_DURATION),
                Util.DataField.MakeDateTimeField(FIELD_NAME_SUBMIT_TIME),
                Util.DataField.MakeStringField(FIELD_NAME_SUBMIT_REASON),
                Util.DataField.MakeStringField(FIELD_NAME_HASHCODE),
                Util.DataField.MakeStringField(FIELD_NAME_APPLY_ASSESSMENT_PAPER)
            };
        }

        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_PAGE = "PAGE";
        public const string FIELD_NAME_DURATION = "DURATION";
        public const string FIELD_NAME_SUBMIT_TIME = "SUBMIT_TIME";
        public const string FIELD_NAME_SUBMIT_REASON = "SUBMIT_REASON";
        public const string FIELD_NAME_HASHCODE = "HASHCODE";
        public const string FIELD_NAME_APPLY_ASSESSMENT_PAPER = "APPLY_ASSESSMENT_PAPER";
    }

}
