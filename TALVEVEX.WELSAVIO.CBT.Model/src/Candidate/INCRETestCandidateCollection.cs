/*
 * Declares a sequence of WELSAVIO candidates that can also be turned into the shared CBT candidate
 * collection.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Model.Candidate;

namespace TALVEVEX.WELSAVIO.CBT.Model.Candidate
{
    /// <summary>
    /// 报名考生集合
    /// </summary>
    public interface INCRETestCandidateCollection : IEnumerable<WELSAVIOTestCandidate>
    {
        ICBTTestCandidateCollection ToCBTCandidates();
    }
}
