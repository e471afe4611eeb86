/*
 * Declares data access for the links between a testing, its assessments and their papers: insert
 * or delete a link, load links for a testing or for one of its assessments, save a whole
 * relationship manifest, and update the paper extract policy.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.Biz.Model.Assessment;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingAssessmentPaperDAO
    {
        int InsertTestingAssessmentPaper(WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER entity);

        int DeleteTestingAssessmentPaper(string testingSID, string testingAssessmentSID, string paperSID);

        List<WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER> LoadTestingAssessmentPapers(string testingSID);

        List<WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER> LoadTestingAssessmentPapers(string testingSID, string testingAssessmentSID);

        /// <summary>
        /// Takes the same testing and assessment filter as the overload above but returns only the
        /// paper SIDs, not full entities.
        /// </summary>
        List<string> LoadTestingAssessmentPaperSIDs(string testingSID, string testingAssessmentSID);

        /// <summary>
        /// 保存考试包和试卷的关联关系
        /// </summary>
        void SaveAssessmentPaperRelation(AssessmentPaperRelationshipManifest aprm, string testingSID);

        /// <summary>
        /// 抽卷策略不一致时抽卷时,修改技术规范书中抽卷的方式
        /// </summary>
        void UpdatePAPER_EXTRACT_POLICY(WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER entity);
    }
}
