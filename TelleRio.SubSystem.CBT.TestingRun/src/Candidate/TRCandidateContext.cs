/*
 * Holds one shared "selecting" candidate context: the static constructor creates the instance,
 * SetSelectingCandidate stores the chosen candidate on it, and the static GetValid helpers read
 * back that candidate or its SID. Callers are expected to set a candidate first, but that is
 * checked only by debug-build assertions.
 */
using System;

using TelleRio.SubSystem.CBT.TestingRun.Candidate;

namespace TelleRio.SubSystem.CBT.TestingRun.Candidate
{
    /// <summary>
    /// TR考生环境上下文
    /// </summary>
    public class TRCandidateContext
    {
        /// <summary>
        /// 选择考生环境
        /// </summary>
        private static TRCandidateContext _selecting;
        private TRCandidate _candidate;

        public TRCandidateContext()
        {
        }
        public static TRCandidateContext Selecting { get => _selecting; set => _selecting = value; }
        /// <summary>
        /// Runs once before first use, so Selecting starts non-null; it becomes null only if a
        /// caller assigns null through the public setter.
        /// </summary>
        static TRCandidateContext()
        {
            Selecting = new TRCandidateContext();
        }

        public TRCandidate Candidate { get => _candidate; set => _candidate = value; }
        /// <summary>
        /// Yields null instead of throwing when no candidate is set, so callers must handle a null
        /// SID.
        /// </summary>
        public String CandidateSID { get => this.Candidate == null? null: Candidate.GetSID(); }

        public static bool ExistsSelecting()
        {
            return Selecting != null;
        }
        public bool ExistsCandidate()
        {
            return this.Candidate != null;
        }
        public static TRCandidate GetValidSelectingCandidate()
        {
            // Debug.Assert is removed in release builds. There, a missing candidate comes back as
            // null, and a null Selecting throws NullReferenceException on the next line.
            System.Diagnostics.Debug.Assert(ExistsSelecting());
            System.Diagnostics.Debug.Assert(Selecting.Candidate != null);
            return Selecting.Candidate;
        }
        public static String GetValidSelectingCandidateSID()
        {
            System.Diagnostics.Debug.Assert(ExistsSelecting());
            System.Diagnostics.Debug.Assert(Selecting.Candidate != null);
            return Selecting.CandidateSID;
        }

        public static void SetSelectingCandidate(TRCandidate candidate)
        {
            // Replaces the candidate on the shared instance, so every later reader of Selecting
            // sees the new candidate.
            Selecting.Candidate = candidate;
        }
    }
}
