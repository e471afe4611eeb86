/*
 * Indirect link to a timing bundle, resolved against a supplied bundle set; MatchRefer compares
 * two such links.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Timing.Refer
{
    using TelleRio.Biz.Model.Paper.Timing.Bundle;
    using TelleRio.Biz.Model.Paper.Timing.Set;

    public interface ITimingBundleRefer
    {
        TimingBundle GetReferTimingBundle(ITimingBundleSet timingBundleSet);
        Boolean MatchRefer(ITimingBundleRefer obj);
    }
}
