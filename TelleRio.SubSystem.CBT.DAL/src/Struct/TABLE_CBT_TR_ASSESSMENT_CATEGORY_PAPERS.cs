/*
 * Describes the three columns of CBT_TR_ASSESSMENT_CATEGORY_PAPERS and their kinds, for code that
 * moves rows by a field list.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    public class TABLE_CBT_TR_ASSESSMENT_CATEGORY_PAPERS
    {
        public const string FIELD_NAME_ASSESSMENT_CATEGORY = "ASSESSMENT_CATEGORY";

        public const string FIELD_NAME_PAPER = "PAPER";

        public const string FIELD_NAME_PAPER_SEQ = "PAPER_SEQ";

        /// <summary>
        /// Builds a new array on each call, in column order: two string fields, then PAPER_SEQ as
        /// an integer.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_ASSESSMENT_CATEGORY),
                DataField.MakeStringField(FIELD_NAME_PAPER),
                DataField.MakeIntegerField(FIELD_NAME_PAPER_SEQ)
            };
        }
    }
}
