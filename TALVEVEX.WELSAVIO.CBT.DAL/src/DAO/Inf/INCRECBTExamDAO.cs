using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Contract for storing and reading exams keyed by SID.
    /// </summary>
    public interface INCRECBTExamDAO
    {
        /// <summary>
        /// 插入考试
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertExam(WELSAVIO_CBT_EXAM entity);

        /// <summary>
        /// 根据考试SID删除考试信息
        /// </summary>
        /// <param name="examSID"></param>
        /// <returns></returns>
        int DeleteExamBySID(string examSID);

        /// <summary>
        /// The record to update is identified by the SID in the entity.
        /// </summary>
        int UpdateExamBySID(WELSAVIO_CBT_EXAM entity);

        /// <summary>
        /// 根据考试SID获取考试信息
        /// </summary>
        /// <param name="examSID"></param>
        /// <returns></returns>
        WELSAVIO_CBT_EXAM LoadExamBySID(string examSID);

        /// <summary>
        /// Returns every exam with no filter.
        /// </summary>
        List<WELSAVIO_CBT_EXAM> LoadExamByALL();
    }
}
