/*
 * Declares the exam candidate base, which adds an account, a summary and an optional photo, and a
 * collection type for candidates.
 */
using System.Collections.Generic;
using System.Drawing;

using TelleRio.Biz.Model.Candidate.Test;
using TelleRio.SubSystem.CBT.Model.Account;

namespace TelleRio.SubSystem.CBT.Model.Candidate
{
    /// <summary>
    /// 考试考生基类
    /// </summary>
    public abstract class CBTTestCandidateBase : BaseTestCandidate
    {
        /// <summary>
        /// 获取考生的账户。
        /// </summary>
        public abstract CBTAccountBase GetAccount();

        /// <summary>
        /// 获取考生的摘要说明。
        /// </summary>
        public abstract string GetSummary();

        /// <summary>
        /// 获取考生的照片；没有照片时返回空值。
        /// </summary>
        public virtual Image GetPhotoImage()
        {
            // Returns null unless a subclass overrides it, so callers must handle the no-photo
            // case.
            return null;
        }
    }

    /// <summary>
    /// 考试考生集合
    /// </summary>
    public interface ICBTTestCandidateCollection : IEnumerable<CBTTestCandidateBase>
    {
    }
}
