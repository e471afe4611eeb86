/*
 * Abstract bases for a testing, a testing open, a testing candidate, an assessment and a room. The
 * first three each take their SID from a derived GetSID and compare it with a given SID. The last
 * two have no members.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// CBT测试（考试安排）基类。
    /// </summary>
    public abstract class CBTTestingBase
    {
        public abstract string GetSID();

        public abstract string GetName();

        public abstract string GetCode();

        /// <summary>
        /// 相等。
        /// </summary>
        /// <param name="testingSID">指定的测试SID。</param>
        /// <returns>相等返回真, 否则返回假。</returns>
        public Boolean EqualsSID(String testingSID)
        {
            // Derived classes supply the left side through GetSID, and the comparison itself,
            // including how nulls and letter case are handled, belongs to Identifier.EqualSID.
            return Identifier.EqualSID(this.GetSID(), testingSID);
        }
    }

    /// <summary>
    /// CBT测试开考（场次）基类。
    /// </summary>
    public abstract class CBTTestingOpenBase
    {
        public abstract string GetSID();

        /// <summary>
        /// This works like CBTTestingBase.EqualsSID: the derived GetSID is compared with the
        /// argument through Identifier.EqualSID.
        /// </summary>
        public Boolean EqualsSID(String testingOpenSID)
        {
            return Identifier.EqualSID(this.GetSID(), testingOpenSID);
        }
    }

    /// <summary>
    /// CBT测试考生基类。
    /// </summary>
    public abstract class CBTTestingCandidateBase
    {
        public abstract string GetSID();

        public Boolean EqualsSID(String testingCandidateSID)
        {
            return Identifier.EqualSID(this.GetSID(), testingCandidateSID);
        }
    }

    /// <summary>
    /// CBT测试考核基类。
    /// </summary>
    public abstract class CBTTestingAssessmentBase
    {
    }

    /// <summary>
    /// CBT测试考场基类。
    /// </summary>
    public abstract class CBTTestingRoomBase
    {
    }
}
