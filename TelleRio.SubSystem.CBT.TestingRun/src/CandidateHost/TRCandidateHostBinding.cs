/*
 * Declares an empty public class with no fields, properties or methods, so it carries no behavior
 * of its own.
 */
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Exception;

using TelleRio.SubSystem.CBT.Model.Session;

using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.CandidateHost
{
    public class TRCandidateHostBinding
    {
    }
}
