using System.Collections.Generic;
using System.Data;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Contract for status statistics traces. Bulk import and export use IDataReader so the rows
    /// can be streamed, not held in a list.
    /// </summary>
    public interface INCRECBTTestingStatTraceDAO
    {
        /// <summary>
        /// Consumes the given reader. The caller still owns it and must dispose it.
        /// </summary>
        int ImportTestingStateTraceRecords(IDataReader dataReader);

        /// <summary>
        /// 批量导入数据
        /// </summary>
        /// <param name="dataReader">读取数据流</param>
        /// <returns>导入数据条数</returns>
        int ImportTestingStateTraceRecordsForBatch(IDataReader dataReader);

        /// <summary>
        /// The returned reader keeps its connection open until the caller disposes it.
        /// </summary>
        IDataReader ExportTestingStateTraceRecordsByTesting(string testing);

        int DeleteTestingStateTraceRecordsByTesting(string testing);

        /// <summary>
        /// 新增考试统计信息
        /// </summary>
        /// <param name="entity">考试统计信息</param>
        /// <returns>小于0表示失败反之表示成功</returns>
        int InsertTestingStateTrace(WELSAVIO_CBT_TESTING_STAT_TRACE entity);

        /// <summary>
        /// Removes only the traces from one creator within the session, leaving the other creators'
        /// traces in place.
        /// </summary>
        int DeleteTestingStateTraceByTestingAndCreator(string testing, string creator);

        /// <summary>
        /// 加载场次下统计上报实体类集合
        /// </summary>
        /// <param name="testing">场次编号</param>
        /// <param name="creator">客户端编号</param>
        /// <returns>统计上报实体类集合</returns>
        List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTestingAndCreator(string testing, string creator);

        /// <summary>
        /// 加载统计上报集合
        /// </summary>
        /// <param name="testing">场次</param>
        /// <returns>统计上报集合</returns>
        List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTesting(string testing);

        /// <summary>
        /// 加载场次下统计上报实体类集合
        /// </summary>
        /// <param name="testing">场次编号</param>
        /// <param name="orgCode">考试机构</param>
        /// <returns>统计上报实体类集合</returns>
        List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTestingAndOrg(string testing, string orgCode);

        /// <summary>
        /// 加载场次下统计上报实体类
        /// </summary>
        /// <param name="testing">场次编号</param>
        /// <param name="orgCode">考试机构</param>
        /// <param name="createFlag">创建节点</param>
        /// <returns>统计上报实体类</returns>
        WELSAVIO_CBT_TESTING_STAT_TRACE LoadFirstTestingStateTraceByTestingAndOrgAndCreateFlag(string testing, string orgCode, int createFlag);
    }
}
