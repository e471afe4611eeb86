using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 系统会话信息表结构
    /// </summary>
    public class TABLE_CBT_TR_SESSION_TRACES
    {
        #region 字段

        /// <summary>
        /// SID 字段名
        /// </summary>
        public const string FIELD_NAME_SID = @"SID";

        /// <summary>
        /// 创建时间 字段名
        /// </summary>
        public const string FIELD_NAME_CREATE_TIME = @"CREATE_TIME";

        /// <summary>
        /// 会话 字段名
        /// </summary>
        public const string FIELD_NAME_SESSION = @"SESSION";

        /// <summary>
        /// 会话标记 字段名
        /// </summary>
        public const string FIELD_NAME_SESSION_TOKEN = @"SESSION_TOKEN";

        /// <summary>
        /// 主机 字段名
        /// </summary>
        public const string FIELD_NAME_HOST = @"HOST";

        /// <summary>
        /// 获取表字段集合
        /// </summary>
        /// <returns>字段集合</returns>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[] { 
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME),
                DataField.MakeStringField(FIELD_NAME_SESSION),
				DataField.MakeStringField(FIELD_NAME_SESSION_TOKEN),
				DataField.MakeStringField(FIELD_NAME_HOST)
            };
        }

        #endregion
    }
}
