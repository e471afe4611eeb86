/*
 * Declares data access for the run resource packages of a testing. Packages can be inserted,
 * deleted singly by SID or all at once per testing, and loaded singly or as a list, with or
 * without content. They can also be found by uploaded file name and counted.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingRunResourceDAO
    {
        int InsertTestingRunResource(WELSAVIO_CBT_TESTING_RUN_RESOURCE entity);

        int DeleteTestingRunResourceBySID(string testingRunResourceSID);

        int DeleteTestingRunResourcesByTesting(string testingSID);

        /// <summary>
        /// 加载测试场次试题包
        /// </summary>
        /// <param name="testingRunResourceSID">编号</param>
        /// <returns>测试场次试题包信息</returns>
        WELSAVIO_CBT_TESTING_RUN_RESOURCE LoadTestingRunResourceBySid(string testingRunResourceSID);

        /// <summary>
        /// 加载测试场次试题包列表
        /// </summary>
        /// <param name="testingSID">场次</param>
        /// <returns>测试场次试题包列表</returns>
        List<WELSAVIO_CBT_TESTING_RUN_RESOURCE> LoadTestingRunResourcesByTesting(string testingSID);

        /// <summary>
        /// Uses the same testing filter as LoadTestingRunResourcesByTesting but returns the records
        /// without their content.
        /// </summary>
        List<WELSAVIO_CBT_TESTING_RUN_RESOURCE> LoadTestingRunResourcesNoContentByTesting(string testingSID);

        /// <summary>
        /// 加载测试场次上传的试题包信息
        /// </summary>
        /// <param name="testingSID">考试场次</param>
        /// <param name="fileName">试题包名称</param>
        List<WELSAVIO_CBT_TESTING_RUN_RESOURCE> LoadTestingRunResourcesByName(string testingSID,string fileName);

        /// <summary>
        /// Returns only a count, so callers can check whether a testing has packages without
        /// loading any.
        /// </summary>
        int LoadTestingRunResourceCountByTesting(string testingSID);
    }
}
