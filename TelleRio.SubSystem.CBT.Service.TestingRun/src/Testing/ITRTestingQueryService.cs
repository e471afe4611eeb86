/*
 * Declares testing queries on top of ITRTestingSource, either by a sequence of SIDs or by
 * UsingStateValue. Each query has an overload that takes an exam SID as its first argument.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.TestingRun.Testing;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing
{
    public interface ITRTestingQueryService : ITRTestingSource
    {
        ITRTestingCollection GetTRTestingsBySIDs(IEnumerable<string> testingSIDs);
        ITRTestingCollection GetTRTestingsBySIDs(string examSID, IEnumerable<string> testingSIDs);
        ITRTestingCollection GetTRTestingsByUsingState(UsingStateValue usingState);
        ITRTestingCollection GetTRTestingsByUsingState(string examSID, UsingStateValue usingState);
    }
}
