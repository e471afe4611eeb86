/*
 * Enumerable collection interfaces for testing centers, rooms and arrangements; only the
 * arrangement collection adds a lookup.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// CBT测试中心集合
    /// </summary>
    public interface ICBTTestingCenterCollection : IEnumerable<CBTTestingCenterBase>
    {
    }

    /// <summary>
    /// CBT测试考场集合
    /// </summary>
    public interface ICBTTestingRoomCollection : IEnumerable<CBTTestingRoomBase>
    {
    }

    /// <summary>
    /// CBT考试安排集合
    /// </summary>
    public interface ICBTTestingArrangeCollection : IEnumerable<CBTTestingArrangeBase>
    {
        /// <summary>
        /// Finds an arrangement by candidate and assessment strings; what comes back when nothing
        /// matches is up to each implementation.
        /// </summary>
        CBTTestingArrangeBase GetCBTTestingArrangeByCandidateAndAssessment(string candidate, string assessment);
    }
}
