namespace TelleRio.SubSystem.CBT.DAL.Struct.EntLib.MSSQL
{
    /// <summary>
    /// 考试相关 的 数据实体  数据库 结构定义
    /// </summary>
    public class EntLibMSSQLCBTTRDatabase
    {
        /// <summary>
        /// 表名称 考试--设置
        /// </summary>
        public const string TABLE_NAME_CBT_TR_SETTING = "CBT_TR_SETTING"; 

 
 
        /// <summary>
        /// 表名称 考试--考生
        /// </summary>
        public const string TABLE_NAME_CBT_TR_CANDIDATES = "CBT_TR_CANDIDATES"; 

 
 
        /// <summary>
        /// 表名称 考试的考生分区
        /// </summary>
        public const string TABLE_NAME_CBT_TR_CANDIDATE_PARTIONS = "CBT_TR_CANDIDATE_PARTIONS"; 

 
 
        /// <summary>
        /// 表名称 考试的考生参考绑定表
        /// </summary>
        public const string TABLE_NAME_CBT_TR_CANDIDATE_PAPER_BINDINGS = "CBT_TR_CANDIDATE_PAPER_BINDINGS"; 

 
 
        /// <summary>
        /// 表名称 考试的考生设备绑定
        /// </summary>
        public const string TABLE_NAME_CBT_TR_CANDIDATE_HOST_BINDINGS = "CBT_TR_CANDIDATE_HOST_BINDINGS"; 

 
 
        /// <summary>
        /// 表名称 考试的考生考评估
        /// </summary>
        public const string TABLE_NAME_CBT_TR_CANDIDATE_ASSESSMENTS = "CBT_TR_CANDIDATE_ASSESSMENTS"; 

 
 
        /// <summary>
        /// 表名称 考试--考试
        /// </summary>
        public const string TABLE_NAME_CBT_TR_EXAMS = "CBT_TR_EXAMS"; 

 
 
        /// <summary>
        /// 表名称 考试--测试活动
        /// </summary>
        public const string TABLE_NAME_CBT_TR_TESTINGS = "CBT_TR_TESTINGS"; 

 
 
        /// <summary>
        /// 表名称 考试--测试活动版本
        /// </summary>
        public const string TABLE_NAME_CBT_TR_TESTING_VERSIONS = "CBT_TR_TESTING_VERSIONS"; 

 
 
        /// <summary>
        /// 表名称 考试的考评估
        /// </summary>
        public const string TABLE_NAME_CBT_TR_ASSESSMENTS = "CBT_TR_ASSESSMENTS"; 

 
 
        /// <summary>
        /// 表名称 考试的考评估的相关分卷
        /// </summary>
        public const string TABLE_NAME_CBT_TR_ASSESSMENT_PAPERS = "CBT_TR_ASSESSMENT_PAPERS"; 

 
 
        /// <summary>
        /// 表名称 考试的考评估的类目
        /// </summary>
        public const string TABLE_NAME_CBT_TR_ASSESSMENT_CATEGORYS = "CBT_TR_ASSESSMENT_CATEGORYS"; 

 
 
        /// <summary>
        /// 表名称 考试的考评估-类目的相关分卷
        /// </summary>
        public const string TABLE_NAME_CBT_TR_ASSESSMENT_CATEGORY_PAPERS = "CBT_TR_ASSESSMENT_CATEGORY_PAPERS"; 

 
 
        /// <summary>
        /// 表名称 试卷
        /// </summary>
        public const string TABLE_NAME_CBT_TR_PAPERS = "CBT_TR_PAPERS"; 

 
 
        /// <summary>
        /// 表名称 考试--测试资源
        /// </summary>
        public const string TABLE_NAME_CBT_TR_RESOURCES = "CBT_TR_RESOURCES"; 

 
 
        /// <summary>
        /// 表名称 考试--测试主机
        /// </summary>
        public const string TABLE_NAME_CBT_TR_HOSTS = "CBT_TR_HOSTS"; 

 
 
        /// <summary>
        /// 表名称 考试进程的测试进程-会话
        /// </summary>
        public const string TABLE_NAME_CBT_TR_SESSIONS = "CBT_TR_SESSIONS"; 

 
 
        /// <summary>
        /// 表名称 考试进程的测试进程-会话路线
        /// </summary>
        public const string TABLE_NAME_CBT_TR_SESSION_TRACES = "CBT_TR_SESSION_TRACES"; 

 
 
        /// <summary>
        /// 表名称 考试进程的测试进程-会话行为
        /// </summary>
        public const string TABLE_NAME_CBT_TR_SESSION_ACTIONS = "CBT_TR_SESSION_ACTIONS"; 

 
 
        /// <summary>
        /// 表名称 考试进程的测试进程-会话-评估应用行为
        /// </summary>
        public const string TABLE_NAME_CBT_TR_APPLY_ASSESSMENTS = "CBT_TR_APPLY_ASSESSMENTS"; 

 
 
        /// <summary>
        /// 表名称 考试进程的测试进程-会话-评估应用行为-试卷应用
        /// </summary>
        public const string TABLE_NAME_CBT_TR_APPLY_ASSESSMENT_PAPERS = "CBT_TR_APPLY_ASSESSMENT_PAPERS"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的页面响应
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSES = "CBT_TR_AAP_PAGE_RESPONSES"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的页面响应 临时表
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSES_TEMP = "CBT_TR_AAP_PAGE_RESPONSES_TEMP"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的页面响应条目
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES = "CBT_TR_AAP_PAGE_RESPONSE_ENTRIES"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的页面响应条目 临时表
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP = "CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的页面响应条目 解密
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_DECRYPTION = "CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_DECRYPTION"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的页面标记条目
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGE_FLAG_ENTRIES = "CBT_TR_AAP_PAGE_FLAG_ENTRIES"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的页面区段
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_PAGES = "CBT_TR_AAP_PAGES"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的计时区段
        /// </summary>
        public const string TABLE_NAME_CBT_TR_AAP_TIMING_BUNDLES = "CBT_TR_AAP_TIMING_BUNDLES"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的分区
        /// </summary>
        public const string TABLE_NAME_CBT_TR_ASSESSMENT_PAPER_PARTIONS = "CBT_TR_ASSESSMENT_PAPER_PARTIONS"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷使用的题目单元
        /// </summary>
        public const string TABLE_NAME_CBT_TR_MK_UNITS = "CBT_TR_MK_UNITS"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷使用的题目单元-内容
        /// </summary>
        public const string TABLE_NAME_CBT_TR_MK_ITEMS = "CBT_TR_MK_ITEMS"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷使用的题目单元-内容-操作步骤
        /// </summary>
        public const string TABLE_NAME_CBT_TR_MK_ITEM_STANDARDS = "CBT_TR_MK_ITEM_STANDARDS"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷使用的题目单元--考生试卷评分结果
        /// </summary>
        public const string TABLE_NAME_CBT_TR_MK_CANDIDATE_PAPER_RESULTS = "CBT_TR_MK_CANDIDATE_PAPER_RESULTS"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的打分单元--考生题目评分结果
        /// </summary>
        public const string TABLE_NAME_CBT_TR_MK_CANDIDATE_UNIT_RESULTS = "CBT_TR_MK_CANDIDATE_UNIT_RESULTS"; 

 
 
        /// <summary>
        /// 表名称 考试评估应用试卷的打分单元内容--考生题目评分结果条目
        /// </summary>
        public const string TABLE_NAME_CBT_TR_MK_CANDIDATE_UNIT_RESULT_ENTRIES = "CBT_TR_MK_CANDIDATE_UNIT_RESULT_ENTRIES"; 

 
 
        /// <summary>
        /// 表名称 考试的考生试卷
        /// </summary>
        public const string TABLE_NAME_CBT_TR_CANDIDATE_PAPERS = "CBT_TR_CANDIDATE_PAPERS"; 

 
 
        /// <summary>
        /// 表名称 考试的考生题目
        /// </summary>
        public const string TABLE_NAME_CBT_TR_CANDIDATE_ITEMS = "CBT_TR_CANDIDATE_ITEMS";

        /// <summary>
        /// 表名称 考试键值对的绑定
        /// </summary>
        public const string TABLE_NAME_CBT_TR_KEYVALUES = "CBT_TR_KEYVALUES";


        /// <summary>
        /// 视图名称 考试进程的测试进程的考评估应用-终值-可能是最后一次的考评估应用
        /// </summary>
        public const string VIEW_NAME_CBT_TR_APPLY_ASSESSMENTS_FINAL = "VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL";


        /// <summary>
        /// 视图名称 考试评估应用试卷的页面响应
        /// </summary>
        public const string VIEW_NAME_CBT_TR_PAGE_RESPONSES_FINAL = "VIEW_CBT_TR_PAGE_RESPONSES_FINAL";


        /// <summary>
        /// 视图名称 考试评估应用试卷的页面响应条目
        /// </summary>
        public const string VIEW_NAME_CBT_TR_PAGE_RESPONSE_ENTRIES_FINAL = "VIEW_CBT_TR_PAGE_RESPONSE_ENTRIES_FINAL";


        /// <summary>
        /// 视图名称 考生状态
        /// </summary>
        public const string VIEW_NAME_CBT_TR_CANDIDATE_STATE_FINAL = "VIEW_CBT_TR_CANDIDATE_STATE_FINAL";

    }
}
