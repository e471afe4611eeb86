using System;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Struct.MSSQL
{
    /// <summary>
    /// 网考评卷系统数据库(MSSQL)
    /// </summary>
    public class NCREMSSQLCBMDatabase
    {
        /// <summary>
        /// 网考评卷考试表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_EXAMS = "WELSAVIO_CBM_MARKING_EXAMS";
        /// <summary>
        /// 网考评卷场次表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_TESTINGS = "WELSAVIO_CBM_MARKING_TESTINGS";
        /// <summary>
        /// 网考评卷场地/批次表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_ASSESSMENTS = "WELSAVIO_CBM_MARKING_ASSESSMENTS";

        /// <summary>
        /// 网考评卷试卷表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_PAPERS = "WELSAVIO_CBM_MARKING_PAPERS";
        /// <summary>
        /// 网考评卷单元表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_UNITS = "WELSAVIO_CBM_MARKING_UNITS";
        /// <summary>
        /// 网考评卷题目表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_ITEMS = "WELSAVIO_CBM_MARKING_ITEMS";
        /// <summary>
        /// 网考评卷题目标准表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_ITEM_STANDARDS = "WELSAVIO_CBM_MARKING_ITEM_STANDARDS";

        /// <summary>
        /// 网考评卷试卷结果表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS = "WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS";
        /// <summary>
        /// 网考评卷单元得分表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS = "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS";
        /// <summary>
        /// 网考评卷单元得分明细
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES = "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES";
        /// <summary>
        /// 手动评卷数据录入
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_MANUAL_MARK_DATA_ENTRIES = "WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRIES";



        /// <summary>
        /// 省级代码定义表
        /// </summary>
        public const String TABLE_WELSAVIO_CBM_MK_PROVINCES = "WELSAVIO_CBM_MARKING_PROVINCES";

        #region VIEW

        /// <summary>
        /// 数据视图:试卷得分
        /// </summary>
        public const String VIEW_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS = "VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS";
        /// <summary>
        /// 数据视图:知识点标准库
        /// </summary>
        public const String VIEW_WELSAVIO_CBM_MK_UNIT_STANDARDS = "VIEW_WELSAVIO_CBM_MARKING_UNIT_STANDARDS";
        /// <summary>
        /// 数据视图:题目标准库
        /// </summary>
        public const String VIEW_WELSAVIO_CBM_MK_ITEM_STANDARDS = "VIEW_WELSAVIO_CBM_MARKING_ITEM_STANDARDS";
        /// <summary>
        /// 视图：单元得分明细
        /// </summary>
        public const String VIEW_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES = "VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES";
        #endregion VIEW
    }
}
