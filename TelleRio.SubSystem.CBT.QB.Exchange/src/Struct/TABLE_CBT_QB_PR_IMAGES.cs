/*
 * Names the two columns of the image table, SID and DIV_VAL, and lists both as string fields for
 * the import helpers.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
    /// <summary>
    /// 数据交换-表格-包含图片的计时PR表
    /// </summary>
    public class TABLE_CBT_QB_PR_IMAGES
    {
        #region 字段名定义
        /// <summary>
        /// 字段名-SID
        /// </summary>		
        public const string FIELD_NAME_SID = "SID";

        /// <summary>
        /// 字段名-业务划分值
        /// </summary>		
        public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
        /// <summary>
        /// Aliases that hold the same text as the FIELD_NAME_ constants.
        /// </summary>
        public const string DIV_VAL = FIELD_NAME_DIV_VAL;
        public const string SID = FIELD_NAME_SID;
        #endregion

        #region 字段生成
        /// <summary>
        /// 获取字段
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<DataField> GetFields()
        {
            // Only these two columns are declared, both as string fields, in SID then DIV_VAL
            // order.
            DataField[] dataFields = {
                        DataField.MakeStringField(FIELD_NAME_SID)
                        ,DataField.MakeStringField(FIELD_NAME_DIV_VAL)                       
                    };

            return dataFields;
        }
        #endregion
    }
}
