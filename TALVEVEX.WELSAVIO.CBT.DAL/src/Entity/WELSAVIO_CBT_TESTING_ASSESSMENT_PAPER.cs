/*
 * Links a paper to an assessment within a testing, together with an optional extract policy, as
 * one row object. The static helpers follow the usual pattern: ReadFromDataReader maps the current
 * row, MakeFromDataReader advances once and returns null when there is no row, and
 * MakeAllFromDataReader collects all remaining rows. Columns are read with Convert.ToString, which
 * turns a database NULL (DBNull) into an empty string rather than null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Entity
{
    /// <summary>
    /// 实体类 WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER
    /// </summary>
    public class WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER
    {
        public WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER() { }

        /// <summary>
        /// 通过参数指定的数据源创建实体类实例
        /// </summary>
        /// <param name="testing">场次编号</param>
        /// <param name="testingAssessment">考试科目编号</param>
        /// <param name="paper">试卷编号</param>
        public WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER(String testing, String testingAssessment, String paper)
        {
            this.TESTING = testing;
            this.TESTING_ASSESSMENT = testingAssessment;
            this.PAPER = paper;
            // An object built in code has a null policy, but one read from the database with a
            // NULL policy gets an empty string. Checks should treat both as "no policy".
            this.PAPER_EXTRACT_POLICY = null;
        }


        /// <summary>
        /// 从数据读取器中读取考试科目试卷数据
        /// </summary>
        /// <param name="reader">数据读取器</param>
        public static WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER ReadFromDataReader(IDataReader reader)
        {
            // Each column goes through Convert.ToString, so NULL columns become "" rather than
            // null.
            return new WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER()
            {
                TESTING = Convert.ToString(reader["TESTING"]),
                TESTING_ASSESSMENT = Convert.ToString(reader["TESTING_ASSESSMENT"]),
                PAPER = Convert.ToString(reader["PAPER"]),
                PAPER_EXTRACT_POLICY = Convert.ToString(reader["PAPER_EXTRACT_POLICY"])
            };
        }

        /// <summary>
        /// 从数据读取器中生成考试科目试卷数据实体
        /// </summary>
        /// <param name="reader">数据读取器</param>
        public static WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER MakeFromDataReader(IDataReader reader)
        {
            // Advances the reader once and returns null if there is no row.
            return (reader.Read()) ? WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER.ReadFromDataReader(reader) : null;
        }

        /// <summary>
        /// 从数据读取器中生成所有考试科目试卷数据实体
        /// </summary>
        /// <param name="reader">数据读取器</param>
        public static List<WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER> MakeAllFromDataReader(IDataReader reader)
        {
            var result = new List<WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER>();
            // Collects every remaining row, and returns an empty list when there are none.
            while (reader.Read())
            {
                result.Add(WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER.ReadFromDataReader(reader));
            }
            return result;
        }

        /// <summary>
        /// 试卷编号
        /// </summary>		
        public virtual String PAPER { get; set; }
        /// <summary>
        /// 考试科目
        /// </summary>		
        public virtual String TESTING_ASSESSMENT { get; set; }
        /// <summary>
        /// 场次编号
        /// </summary>		
        public virtual String TESTING { get; set; }
        /// <summary>
        /// 试卷抽取策略
        /// </summary>		
        public virtual String PAPER_EXTRACT_POLICY { get; set; }
    }
}
