/*
 * Names the columns of a candidate paper results table as string constants, one per column.
 * GetFields turns those names into typed DataField descriptors, in declaration order. Descriptor
 * lists of this kind are what the DAO import routines receive as the table layout, as the marking
 * paper import does with another table's GetFields.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    /// <summary>
    /// 阅卷查询临时表
    /// </summary>
    public class TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS
    {
        /// <summary>
        /// 考生试卷作文成绩SID
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        /// <summary>
        /// 考生编号
        /// </summary>
        public const string FIELD_NAME_CANDIDATE = "CANDIDATE";
        /// <summary>
        /// 阅卷批次SID
        /// </summary>
        public const string FIELD_NAME_TESTING = "TESTING";
        /// <summary>
        /// 评价批次SID
        /// </summary>
        public const string FIELD_NAME_ASSESSMENT = "ASSESSMENT";
        /// <summary>
        /// 阅卷申请卷SID
        /// </summary>
        public const string FIELD_NAME_PAPER = "PAPER";
        /// <summary>
        /// 题卷成绩主观题号
        /// </summary>
        public const string FIELD_NAME_TOPICNO = "TOPICNO";
        /// <summary>
        /// 评卷成绩(打印形式)
        /// </summary>
        public const string FIELD_NAME_DLCS = "DLCS";
        /// <summary>
        /// 阅卷时间
        /// </summary>
        public const string FIELD_NAME_JSSJ = "JSSJ";
        /// <summary>
        /// 评卷分数
        /// </summary>
        public const string FIELD_NAME_EMFS = "EMFS";
        /// <summary>
        /// 评价批次CODE
        /// </summary>
        public const string FIELD_NAME_ASSESSMENT_CODE = "ASSESSMENT_CODE";
        /// <summary>
        /// 省编号
        /// </summary>
        public const string FIELD_NAME_PROVINCE_CODE = "PROVINCE_CODE";
        /// <summary>
        /// The seven CBT_TR_* columns carry no descriptions here; each is a string column in
        /// GetFields, like SID and PAPER.
        /// </summary>
        public const string FIELD_NAME_CBT_TR_SESSION_SID = "CBT_TR_SESSION_SID";
        public const string FIELD_NAME_CBT_TR_AA_SID = "CBT_TR_AA_SID";
        public const string FIELD_NAME_CBT_TR_AAP_SID = "CBT_TR_AAP_SID";
        public const string FIELD_NAME_CBT_TR_PAPER_SID = "CBT_TR_PAPER_SID";
        public const string FIELD_NAME_CBT_TR_ASSESSMENT_SID = "CBT_TR_ASSESSMENT_SID";
        public const string FIELD_NAME_CBT_TR_TESTING_SID = "CBT_TR_TESTING_SID";
        public const string FIELD_NAME_CBT_TR_EXAM_SID = "CBT_TR_EXAM_SID";

        /// <summary>
        /// Builds a new array of 18 descriptors on each call, so a caller that changes it does not
        /// affect other callers; the order follows the constants above, SID first and
        /// CBT_TR_EXAM_SID last.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            // All columns are strings except three: DLCS is an integer field despite its
            // printed-form description, JSSJ is a date-time field and EMFS is a single-precision
            // field.
            return new DataField[]
                       {
                           DataField.MakeStringField(FIELD_NAME_SID),
                           DataField.MakeStringField(FIELD_NAME_CANDIDATE),
                               DataField.MakeStringField(FIELD_NAME_TESTING),
                               DataField.MakeStringField(FIELD_NAME_ASSESSMENT),
                               DataField.MakeStringField(FIELD_NAME_PAPER),
                               DataField.MakeStringField(FIELD_NAME_TOPICNO),
                               DataField.MakeIntegerField(FIELD_NAME_DLCS),
                               DataField.MakeDateTimeField(FIELD_NAME_JSSJ),
                               DataField.MakeSingleField(FIELD_NAME_EMFS),
                               DataField.MakeStringField(FIELD_NAME_ASSESSMENT_CODE),
                               DataField.MakeStringField(FIELD_NAME_PROVINCE_CODE),
                               DataField.MakeStringField(FIELD_NAME_CBT_TR_SESSION_SID),
                               DataField.MakeStringField(FIELD_NAME_CBT_TR_AA_SID),
                               DataField.MakeStringField(FIELD_NAME_CBT_TR_AAP_SID),
                               DataField.MakeStringField(FIELD_NAME_CBT_TR_PAPER_SID),
                               DataField.MakeStringField(FIELD_NAME_CBT_TR_ASSESSMENT_SID),
                               DataField.MakeStringField(FIELD_NAME_CBT_TR_TESTING_SID),
                               DataField.MakeStringField(FIELD_NAME_CBT_TR_EXAM_SID)
                       };
        }
    }
}
