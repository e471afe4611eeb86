/*
 * A candidate source that holds a single testing candidate and answers SID lookups from it alone.
 * A lookup returns that candidate only when one is set and its EqualsSID accepts the requested
 * SID; otherwise it returns null.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// 创建唯一测试考生的测试考生源类。
    /// </summary>
    /// <remarks>
    /// 这种测试考生可用于单用户，单机使用，无需集中化管理的测试中心。
    /// </remarks>
    public class ObjectCBTTestingCandidateSource :
        ICBTTestingCandidateSource
    {
        /// <summary>
        /// 用户注册时确定的唯一一个测试考生。
        /// </summary>
        private CBTTestingCandidateBase testingCandidate;


        public ObjectCBTTestingCandidateSource(CBTTestingCandidateBase testingCandidate)
        {
            // Null is accepted; lookups then return null until a candidate is assigned.
            this.TestingCandidate = testingCandidate;
        }


        /// <summary>
        /// 唯一的测试考生。
        /// </summary>
        public CBTTestingCandidateBase TestingCandidate // 允许属性改写，就是为了要可序列化
        {
            get { return this.testingCandidate; }
            // The candidate can be replaced at any time, and later lookups use the new one.
            set { this.testingCandidate = value; }
        }


        #region ICBTTestingCandidateSource 成员

        /// <summary>
        /// 根据测试考生的SID取CBT测试考生。
        /// </summary>
        /// <param name="testingCandidateSID">指定的测试考生的SID。</param>
        /// <returns>CBT测试考生。</returns>
        public CBTTestingCandidateBase GetCBTTestingCandidateBySID(String testingCandidateSID)
        {
            // This guard comes before EqualsSID so that call is never made on null.
            if (this.TestingCandidate == null)
            {
                return null;
            }

            // 判断是否相等
            if (!this.TestingCandidate.EqualsSID(testingCandidateSID))
            {
                // A mismatched SID gives null, the same result as holding no candidate.
                return null;
            }

            // 返回测试考生。
            return this.TestingCandidate;
        }

        #endregion
    }
}
