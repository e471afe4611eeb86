/*
 * Ordered set of timing bundles with the same navigation contract as the item and section
 * structure collections. It offers a count, the SID list, lookup by SID or index, prior and next
 * neighbours, first and last checks, enumeration and containment. Each neighbour and boundary
 * query has one overload taking the TimingBundle and one taking its SID.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Timing.Set
{
    using TelleRio.Biz.Model.Paper.Timing.Bundle;
    using TelleRio.Infrastructure.DataType;

    public interface ITimingBundleSet
    {
        Int32 GetTimingBundleCount();

        IdentifierList GetTimingBundleSIDs();

        Int32 GetIndexByTimingBundleSID(String timingBundleSID);
        TimingBundle GetTimingBundleBySID(String timingBundleSID);
        TimingBundle GetTimingBundleByIndex(Int32 index);

        TimingBundle GetNextTimingBundle(TimingBundle timingBundle);
        TimingBundle GetNextTimingBundle(String timingBundleSID);

        TimingBundle GetPriorTimingBundle(TimingBundle timingBundle);
        TimingBundle GetPriorTimingBundle(String timingBundleSID);

        Boolean IsFirstTimingBundle(TimingBundle timingBundle);
        Boolean IsFirstTimingBundle(String timingBundleSID);

        Boolean IsLastTimingBundle(TimingBundle timingBundle);
        Boolean IsLastTimingBundle(String timingBundleSID);

        IEnumerable<TimingBundle> EnumTimingBundles();

        Boolean ContainsTimingBundle(TimingBundle timingBundle);
        Boolean ContainsTimingBundle(String timingBundleSID);
    }
}
