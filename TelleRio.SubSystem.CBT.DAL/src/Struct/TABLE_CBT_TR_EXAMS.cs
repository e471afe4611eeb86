using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 数据表CBT_TR_EXAMS定义
    /// </summary>
    public class TABLE_CBT_TR_EXAMS
    {
        #region 字段列表
        #region Sid列
        /// <summary>
        /// Sid列
        /// </summary>
        public const string FIELD_NAME_SID = "SID";
        #endregion

        #region CREATE_TIME列
        /// <summary>
        /// CREATE_TIME列
        /// </summary>
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        #endregion

        #region NAME列
        /// <summary>
        /// NAME列
        /// </summary>
        public const string FIELD_NAME_NAME = "NAME";
        #endregion

        #region Code列
        /// <summary>
        /// Code列
        /// </summary>
        public const string FIELD_NAME_CODE = "CODE";
        #endregion

        #region ICON_DATA_NAME列
        /// <summary>
        /// ICON_DATA_NAME列
        /// </summary>
        public const string FIELD_NAME_ICON_DATA_NAME = "ICON_DATA_NAME";
        #endregion

        #region Author列
        /// <summary>
        /// Author列
        /// </summary>
        public const string FIELD_NAME_AUTHOR = "AUTHOR";
        #endregion

        #region USING_STATE列
        /// <summary>
        /// USING_STATE列
        /// </summary>
        public const string FIELD_NAME_USING_STATE = "USING_STATE";
        #endregion
        #endregion

        #region 取得字段组信息
        /// <summary>
        /// 取得数据表的字段组
        /// </summary>
        /// <returns>数据表的字段组</returns>
        public static IEnumerable<DataField> GetFields()
        {
            //定义字段组
            return new DataField[]{
                DataField.MakeStringField(TABLE_CBT_TR_EXAMS.FIELD_NAME_SID),
                DataField.MakeDateTimeField(TABLE_CBT_TR_EXAMS.FIELD_NAME_CREATE_TIME),
                DataField.MakeStringField( TABLE_CBT_TR_EXAMS.FIELD_NAME_NAME),
                DataField.MakeStringField(TABLE_CBT_TR_EXAMS.FIELD_NAME_CODE),
                DataField.MakeStringField(TABLE_CBT_TR_EXAMS.FIELD_NAME_ICON_DATA_NAME),
                DataField.MakeStringField(TABLE_CBT_TR_EXAMS.FIELD_NAME_AUTHOR),
                DataField.MakeIntegerField( TABLE_CBT_TR_EXAMS.FIELD_NAME_USING_STATE)};
        }
        #endregion
    }
}
