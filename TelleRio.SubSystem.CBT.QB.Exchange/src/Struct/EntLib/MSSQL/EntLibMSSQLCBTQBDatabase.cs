using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct.EntLib.MSSQL
{
    /// <summary>
    /// 试题库-EntLib+微软SQLServer数据库结构
    /// </summary>
    public class EntLibMSSQLCBTQBDatabase
    {
        #region  表格名定义
        /// <summary>
        /// 表格-属性集
        /// </summary>
        public const string TABLE_NAME_CBT_QB_ATTRIBUTE_SETS = "CBT_QB_ATTRIBUTE_SETS";

        /// <summary>
        /// 表格-ASR
        /// </summary>
        public const string TABLE_NAME_CBT_QB_ASRS = "CBT_QB_ASRS";

        /// <summary>
        /// 表格-属性定义
        /// </summary>
        public const string TABLE_NAME_CBT_QB_ATTRIBUTE_DEFS = "CBT_QB_ATTRIBUTE_DEFS";

        /// <summary>
        /// 表格-属性值
        /// </summary>
        public const string TABLE_NAME_CBT_QB_ATTRIBUTE_VALS = "CBT_QB_ATTRIBUTE_VALS";

        /// <summary>
        /// 表格-试题
        /// </summary>
        public const string TABLE_NAME_CBT_QB_ITEMS = "CBT_QB_ITEMS";

        /// <summary>
        /// 表格-试题内部族群
        /// </summary>
        public const string TABLE_NAME_CBT_QB_ITEM_FAMILYS = "CBT_QB_ITEM_FAMILYS";

        /// <summary>
        /// 表格-试题外部资源族群
        /// </summary>
        public const string TABLE_NAME_CBT_QB_ITEM_RESOURCES = "CBT_QB_ITEM_RESOURCES";

        /// <summary>
        /// 表格-试题组件
        /// </summary>
        public const string TABLE_NAME_CBT_QB_SUBITEMS = "CBT_QB_SUBITEMS";

        /// <summary>
        /// 表格-试题组件内部族群
        /// </summary>
        public const string TABLE_NAME_CBT_QB_SUBITEM_FAMILYS = "CBT_QB_SUBITEM_FAMILYS";

        /// <summary>
        /// 表格-试题交互
        /// </summary>
        public const string TABLE_NAME_CBT_QB_INTERACTIONS = "CBT_QB_INTERACTIONS";

        /// <summary>
        /// 表格-试题交互内部族群
        /// </summary>
        public const string TABLE_NAME_CBT_QB_INTERACTION_FAMILYS = "CBT_QB_INTERACTION_FAMILYS";

        /// <summary>
        /// 表格-试题分值
        /// </summary>
        public const string TABLE_NAME_CBT_QB_ITEM_MARKS = "CBT_QB_ITEM_MARKS";

        /// <summary>
        /// 表格-试题交互-选择
        /// </summary>
        public const string TABLE_NAME_CBT_QB_CHOICE_INTERACTIONS = "CBT_QB_CHOICE_INTERACTIONS";

        /// <summary>
        /// 表格-试题交互-缺空匹配
        /// </summary>
        public const string TABLE_NAME_CBT_QB_GAPMATCH_INTERACTIONS = "CBT_QB_GAPMATCH_INTERACTIONS";

        /// <summary>
        /// 表格-试题交互-文档编辑
        /// </summary>
        public const string TABLE_NAME_CBT_QB_DOCEDIT_INTERACTIONS = "CBT_QB_DOCEDIT_INTERACTIONS";

        /// <summary>
        /// 表格-试题交互-文本录入
        /// </summary>
        public const string TABLE_NAME_CBT_QB_TEXTENTRY_INTERACTIONS = "CBT_QB_TEXTENTRY_INTERACTIONS";

        /// <summary>
        /// 表格-试题交互-文件操作
        /// </summary>
        public const string TABLE_NAME_CBT_QB_FILEOPER_INTERACTIONS = "CBT_QB_FILEOPER_INTERACTIONS";

        /// <summary>
        /// 表格-试卷
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PAPERS = "CBT_QB_PAPERS";

        /// <summary>
        /// 表格-试卷引出语
        /// </summary>
        public const string TABLE_NAME_CBT_QB_LEADS = "CBT_QB_LEADS";

        /// <summary>
        /// 表格-试卷外部资源族群
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PAPER_RESOURCES = "CBT_QB_PAPER_RESOURCES";

        /// <summary>
        /// 表格-试卷计时-着陆图片
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PR_IMAGES = "CBT_QB_PR_IMAGES";

        /// <summary>
        /// 表格-试卷计时-着陆开关
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PR_PLAYS = "CBT_QB_PR_PLAYS";

        /// <summary>
        /// 表格-试卷计时-着陆音频播放
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PR_PLAY_AUDIOS = "CBT_QB_PR_PLAY_AUDIOS";

        /// <summary>
        /// 表格-试卷计时-着陆视频播放
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PR_PLAY_VIDEOS = "CBT_QB_PR_PLAY_VIDEOS";

        /// <summary>
        /// 表格-试卷试题池
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PAPER_ITEM_POOLS = "CBT_QB_PAPER_ITEM_POOLS";

        /// <summary>
        /// 表格-试题池试题引用
        /// </summary>
        public const string TABLE_NAME_CBT_QB_POOL_ITEM_REFERS = "CBT_QB_POOL_ITEM_REFERS";

        /// <summary>
        /// 表格-页
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PAGES = "CBT_QB_PAGES";

        /// <summary>
        /// 表格-页多媒体族群
        /// </summary>
        public const string TABLE_NAME_CBT_QB_PAGE_FAMILYS = "CBT_QB_PAGE_FAMILYS";

        /// <summary>
        /// 表格-计时束
        /// </summary>
        public const string TABLE_NAME_CBT_QB_TIMING_BUNDLES = "CBT_QB_TIMING_BUNDLES";

        /// <summary>
        /// 表格-计时线
        /// </summary>
        public const string TABLE_NAME_CBT_QB_TIMING_LINES = "CBT_QB_TIMING_LINES";

        /// <summary>
        /// 表格-计时线-定制块
        /// </summary>
        public const string TABLE_NAME_CBT_QB_TL_CUSTOMS = "CBT_QB_TL_CUSTOMS";

        /// <summary>
        /// 表格-计时线-页私有档-富文本
        /// </summary>
        public const string TABLE_NAME_CBT_QB_TL_PAGE_PRIVATES = "CBT_QB_TL_PAGE_PRIVATES";
        #endregion
    }
}
