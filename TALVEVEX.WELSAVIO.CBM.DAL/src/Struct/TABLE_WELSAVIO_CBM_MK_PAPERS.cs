/*
 * Names the columns of the marking papers table and lists all six as string fields. PAPER holds
 * the teaching paper id and SID the marking paper id. The DataSet DAO matches a teaching paper
 * against PAPER and takes SID from the first matching row, so these two columns start the
 * paper-to-item lookup chain.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct
{
    public partial class TABLE_WELSAVIO_CBM_MK_PAPERS
    {
        /// <summary>
        /// 系统编号
        /// </summary>
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 测试工作
        /// </summary>
        public const string FIELD_NAME_MK_TESTING = "MK_TESTING";

        /// <summary>
        /// 试卷
        /// </summary>
        public const string FIELD_NAME_PAPER = "PAPER";

        /// <summary>
        /// 名称
        /// </summary>
        public const string FIELD_NAME_PAPER_NAME = "PAPER_NAME";

        /// <summary>
        /// 代码
        /// </summary>
        public const string FIELD_NAME_PAPER_CODE = "PAPER_CODE";

        /// <summary>
        /// 数据名称
        /// </summary>
        public const string FIELD_NAME_PAPER_DATA_NAME = "PAPER_DATA_NAME";

        /// <summary>
        /// Builds a new array on each call, in the order the constants are declared.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            IList<DataField> fields = new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_MK_TESTING),
                DataField.MakeStringField(FIELD_NAME_PAPER),
                DataField.MakeStringField(FIELD_NAME_PAPER_NAME),
                DataField.MakeStringField(FIELD_NAME_PAPER_CODE),
                DataField.MakeStringField(FIELD_NAME_PAPER_DATA_NAME)
            };
            return fields;
        }
        
    }
}
