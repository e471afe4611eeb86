using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Exception;

using TelleRio.SubSystem.CBT.Model.CandidateHost;
using TelleRio.SubSystem.CBT.Model.CandidateHost.Collection;
using TelleRio.SubSystem.CBT.Model.SeatCity;
using TelleRio.SubSystem.CBT.Model.SeatBuilding;
using TelleRio.SubSystem.CBT.Model.SeatRoom;
using TelleRio.SubSystem.CBT.Model.Seat;
using TelleRio.SubSystem.CBT.Model.Session;
using TelleRio.SubSystem.CBT.Model.Session.Collection;

using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.QBSource;
using TelleRio.Biz.Model.Paper.PaperSection;
using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.CandidateHost
{
    /// <summary>
    /// Holds no members, so it carries no state or behaviour of its own.
    /// </summary>
    public class TRCandidateHostBinding
    {
    }
}
