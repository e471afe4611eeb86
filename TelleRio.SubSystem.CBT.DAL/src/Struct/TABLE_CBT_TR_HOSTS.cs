/*
 * Names the columns of the exam-host table and holds its table name in NAME. GetFields describes
 * the columns as DataFields.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 考试机表结构定义
    /// </summary>
    public class TABLE_CBT_TR_HOSTS
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_NAME = "NAME";
        public const string FIELD_NAME_MAC = "MAC";
        public const string FIELD_NAME_IP = "IP";
        public const string FIELD_NAME_TESTING = "TESTING";

        /// <summary>
        /// 表名（MSSQL与SQLite相同）。
        /// </summary>
        public const string NAME = "CBT_TR_HOSTS";

        /// <summary>
        /// All five columns are plain strings, MAC and IP included, so no format is enforced at
        /// this level.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            return new DataField[]
            {
                DataField.MakeStringField(FIELD_NAME_SID),
                DataField.MakeStringField(FIELD_NAME_NAME),
                DataField.MakeStringField(FIELD_NAME_MAC),
                DataField.MakeStringField(FIELD_NAME_IP),
                DataField.MakeStringField(FIELD_NAME_TESTING)
            };
        }
    }
}
