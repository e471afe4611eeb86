using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.Struct
{
    /// <summary>
    /// 考试进程的测试进程-会话表结构定义
    /// </summary>
    public class TABLE_CBT_TR_SESSIONS
    {
         /// <summary>
        /// 字段名称 字符串 主键字符串属性的文件默认名称
        /// </summary>
        public const string FIELD_NAME_SID = "SID"; 


         /// <summary>
        /// 字段名称 日期时间 当前会话的创建时间的时间戳
        /// </summary>
        public const string FIELD_NAME_CREATE_TIME = "CREATE_TIME"; 


         /// <summary>
        /// 字段名称 字符串 当前会话的创建账户字符串
        /// </summary>
        public const string FIELD_NAME_CREATE_ACCOUNT = "CREATE_ACCOUNT"; 


         /// <summary>
        /// 字段名称 整型 测试会话状态
        /// </summary>
        public const string FIELD_NAME_SESSION_STATE = "SESSION_STATE"; 


         /// <summary>
        /// 字段名称 整型 当前会话的使用状态
        /// </summary>
        public const string FIELD_NAME_USING_STATE = "USING_STATE"; 


         /// <summary>
        /// 字段名称 字符串 校验身份的令牌
        /// </summary>
        public const string FIELD_NAME_CURRENT_TOKEN = "CURRENT_TOKEN"; 


         /// <summary>
        /// 字段名称 字符串 当前会话路线
        /// </summary>
        public const string FIELD_NAME_CURRENT_SESSION_TRACE = "CURRENT_SESSION_TRACE"; 


         /// <summary>
        /// 字段名称 字符串 当前考评估行为
        /// </summary>
        public const string FIELD_NAME_CURRENT_ASSESSMENT = "CURRENT_ASSESSMENT"; 


         /// <summary>
        /// 字段名称 字符串 当前考评估应用行为
        /// </summary>
        public const string FIELD_NAME_CURRENT_APPLY_ASSESSMENT = "CURRENT_APPLY_ASSESSMENT"; 


         /// <summary>
        /// 字段名称 字符串 考试活动
        /// </summary>
        public const string FIELD_NAME_TESTING = "TESTING"; 


         /// <summary>
        /// 字段名称 整型 考试活动版本
        /// </summary>
        public const string FIELD_NAME_TESTING_VERSION = "TESTING_VERSION"; 


         /// <summary>
        /// 字段名称 整型 考试-会话登录状态
        /// </summary>
        public const string FIELD_NAME_LOGIN_STATE = "LOGIN_STATE"; 


         /// <summary>
        /// 字段名称 字符串 登录IP地址
        /// </summary>
        public const string FIELD_NAME_LOGIN_ADDRESS = "LOGIN_ADDRESS"; 


         /// <summary>
        /// 字段名称 日期时间 登陆后最后一次通讯时间
        /// </summary>
        public const string FIELD_NAME_LOGIN_LAST_COMM_TIME = "LOGIN_LAST_COMM_TIME"; 


         /// <summary>
        /// 字段名称 字符串 当前考试
        /// </summary>
        public const string FIELD_NAME_EXAM = "EXAM"; 

 
 
        /// <summary>
		/// 获取该表结构的字段列表
		/// </summary> 
		public static IEnumerable<TelleRio.SubSystem.CBT.DAL.Util.DataField> GetFields()
        {
            // Fifteen columns in declaration order; SESSION_STATE, USING_STATE, TESTING_VERSION
            // and LOGIN_STATE are integers and CREATE_TIME and LOGIN_LAST_COMM_TIME are DateTime.
            return new DataField[]{
                     DataField.MakeStringField(FIELD_NAME_SID),
                     DataField.MakeDateTimeField(FIELD_NAME_CREATE_TIME),
                     DataField.MakeStringField(FIELD_NAME_CREATE_ACCOUNT),
                     DataField.MakeIntegerField(FIELD_NAME_SESSION_STATE),
                     DataField.MakeIntegerField(FIELD_NAME_USING_STATE),
                     DataField.MakeStringField(FIELD_NAME_CURRENT_TOKEN),
                     DataField.MakeStringField(FIELD_NAME_CURRENT_SESSION_TRACE),
                     DataField.MakeStringField(FIELD_NAME_CURRENT_ASSESSMENT),
                     DataField.MakeStringField(FIELD_NAME_CURRENT_APPLY_ASSESSMENT),
                     DataField.MakeStringField(FIELD_NAME_TESTING),
                     DataField.MakeIntegerField(FIELD_NAME_TESTING_VERSION),
                     DataField.MakeIntegerField(FIELD_NAME_LOGIN_STATE),
                     DataField.MakeStringField(FIELD_NAME_LOGIN_ADDRESS),
                     DataField.MakeDateTimeField(FIELD_NAME_LOGIN_LAST_COMM_TIME),
                     DataField.MakeStringField(FIELD_NAME_EXAM)               

            };
        }
    }
}
