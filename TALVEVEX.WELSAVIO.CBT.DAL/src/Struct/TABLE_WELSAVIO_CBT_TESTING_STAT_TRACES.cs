/*
 * Names the eight columns of a status-trace table and describes them, in order, as typed DataField
 * entries for the import helpers.
 */
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Struct
{
    /// <summary>
    /// 试卷状态转换轨迹表
    /// </summary>
    public class TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES
    {
        public const string FIELD_NAME_SID = "SID";
        public const string FIELD_NAME_TESTING = "TESTING";
        public const string FIELD_NAME_CREATOR = "CREATOR";
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME";
        public const string FIELD_NAME_CREATE_FLAG = "CREATE_FLAG";
  
        public const string FIELD_NAME_ORG_CODE = "ORG_CODE";
        public const string FIELD_NAME_ORG_ROLE = "ORG_ROLE";

        public const string FIELD_NAME_REPORT = "REPORT";

        /// <summary>
        /// Order and types match the insert in EntLibSQLiteNCRECBTTestingStatTraceDAO: five
        /// strings, one DateTime and two integers, with SID first and REPORT last. A column added
        /// to the table has to be listed here before it can reach the import helpers.
        /// </summary>
        public static IEnumerable<DataField> GetFields()
        {
            // A new array is built on each call, so a caller that alters the returned sequence
            // does not affect later calls.
            return new DataField[]
            {
                DataField.MakeStringField(TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.FIELD_NAME_SID),
                DataField.MakeStringField(TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.FIELD_NAME_TESTING),
                DataField.MakeStringField(TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.FIELD_NAME_CREATOR),
                DataField.MakeDateTimeField(TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.FIELD_NAME_CREATE_TIME),
                DataField.MakeIntegerField(TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.FIELD_NAME_CREATE_FLAG),
                DataField.MakeStringField(TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.FIELD_NAME_ORG_CODE),
                DataField.MakeIntegerField(TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.FIELD_NAME_ORG_ROLE),

                DataField.MakeStringField(TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.FIELD_NAME_REPORT)
            };
        }
    }
}
