/*
 * Names the columns of the marking exams table, whose TR_EXAM_SID links a marking exam to the
 * teaching-side exam. GetFields lists all four columns as string fields.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    public class TABLE_WELSAVIO_CBM_MK_EXAMS
    {
        /// <summary>
        /// 系统编号
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 名称
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";

        /// <summary>
        /// 代码
        /// </summary>
        public const string FIELD_NAME_CODE = "CODE";

        /// <summary>
        /// 关联授课考次
        /// </summary>
        public const string FIELD_NAME_TR_EXAM_SID = "TR_EXAM_SID";

        /// <summary>
        /// Builds a new array on each call, in declaration order.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            IList<DataField> fields = new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeStringField(FIELD_NAME_CODE),
                DataField.MakeStringField(FIELD_NAME_TR_EXAM_SID)
            };
            return fields;
        }
    }
}
