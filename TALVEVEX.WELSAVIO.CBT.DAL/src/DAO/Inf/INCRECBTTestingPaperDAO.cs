using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.Biz.Model.Paper.Summary;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Contract for the papers stored per session, including their binary content. Several loads
    /// come in "with data" and "no data" pairs, so callers can skip the content bytes.
    /// </summary>
    public interface INCRECBTTestingPaperDAO
    {
        /// <summary>
        /// 新增考试场次试卷
        /// </summary>
        /// <param name="entity">考试场次试卷实体</param>
        /// <returns>返回的是执行的sql语句的返回值</returns>
        int InsertTestingPaper(WELSAVIO_CBT_TESTING_PAPER entity);

        /// <summary>
        /// 根据场次和试卷编号批量修改试卷内容
        /// </summary>
        /// <param name="testing">场次编号</param>
        /// <param name="paperSID">试卷编号</param>
        /// <param name="dataContent">试卷内容</param>
        /// <returns>大于0表示成功反之表示失败</returns>
        int UpdateTestingPaperDataContentBySID(string testing, string paperSID, byte[] dataContent);

        /// <summary>
        /// 根据编号读取考试场次试卷信息（无图片）
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="paperSID">试卷编号</param>
        /// <returns>考试场次试卷实体</returns>
        WELSAVIO_CBT_TESTING_PAPER LoadTestingPaperBySID(string testing,string paperSID);

        /// <summary>
        /// 根据编号集合读取考试场次试卷信息集合
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="paperSIDs">试卷编号集合</param>
        /// <returns>考试场次试卷信息集合</returns>
        List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersBySIDs(string testing, IEnumerable<string> paperSIDs);

        /// <summary>
        /// 根据编号集合读取考试场次试卷信息集合(无内容）
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="paperSIDs">试卷编号集合</param>
        /// <returns>考试场次试卷信息集合（无内容)</returns>
        List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersNoDataBySIDs(string testing, IEnumerable<string> paperSIDs);

        /// <summary>
        /// 加载考试场次下面的试卷信息
        /// </summary>
        /// <param name="testingSID">考试场次</param>
        /// <returns>考试场次下面的试卷信息</returns>
        IEnumerable<WELSAVIO_CBT_TESTING_PAPER> LoadPapersByTesting(string testingSID);

        /// <summary>
        /// 加载考试场次下的试卷列表(含Data)
        /// </summary>
        /// <param name="testingSID">考试场次</param>
        /// <returns>考试场次下面的试卷列表(含Data)</returns>
        IEnumerable<WELSAVIO_CBT_TESTING_PAPER> LoadPaperDatasByTesting(string testingSID);

        /// <summary>
        /// The isDelete flag is passed through with the manifest. Callers choose with it whether
        /// the session's existing paper list is part of the import.
        /// </summary>
        void ImportPaperList(PaperSummaryManifest relation, string testingSID, bool isDelete);

        /// <summary>
        /// Loads only the papers tied to the given assessment within the session.
        /// </summary>
        List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersByAssessmentSID(string testingSID, string assessmentSID);

        /// <summary>
        /// Loads the session papers that no assessment refers to.
        /// </summary>
        List<WELSAVIO_CBT_TESTING_PAPER> LoadPapersNoRelationAssessment(string testingSID);
    }
}
