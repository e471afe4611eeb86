/*
 * A timing bundle is written through its entity factory and DAO into a Package store, then loaded
 * back for its apply assessment paper and rebuilt. The test checks that its name, minimum duration
 * limit, page references by SID and by sequence, and accumulative reference survive the round
 * trip.
 */
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Timing.Refer;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.Entity;
using Xunit;

namespace TelleRio.SubSystem.CBT.DAL.Tests
{
    public class AdaptionTests
    {
        // A paper's timing bundles stored through the DAO and turned back into bundles,
        // page references (by SID and by sequence) and accumulative references included.
        [Fact]
        public void TimingBundlesRoundTripThroughTheStore()
        {
            // The second time value is the minimum duration limit, which is read back as 10 below.
            TimingBundle bundle = new TimingBundle("TB1", "part 1", TimeValue.FromStandard(60f), TimeValue.FromStandard(10f), TimeValue.FromStandard(60f));
            bundle.InitPages(new PageReferBase[] { new PageIdentifierRefer("PG1"), new PageSequenceRefer(2) });
            bundle.AccumulativeRefers.Add(new TimingBundleIdentifierRefer("TB0"));

            using (Package package = new Package())
            {
                // The factory stamps each entity with apply assessment paper "AAP1", the same key
                // the load below uses.
                foreach (CBT_TR_AAP_TIMING_BUNDLE entity in CBTTRAAPTimingBundleFactory.MakeEntitiesFromTimingBundles(new[] { bundle }, "AAP1"))
                {
                    package.Factory.GetCBTTRAAPTimingBundleDAO().InsertTimingBundle(entity);
                }
                // Single also asserts that exactly one bundle comes back for that paper.
                TimingBundle loaded = CBTTRAAPTimingBundleFactory.MakeTimingBundlesFromEntities(
                    package.Factory.GetCBTTRAAPTimingBundleDAO().LoadTimingBundlesByApplyAssessmentPaper("AAP1")).Single();

                Assert.Equal("part 1", loaded.Name);
                Assert.Equal(10f, loaded.MinDurationLimit.ToStandard());
                Assert.Equal("PG1", ((PageIdentifierRefer)loaded.PageRefers[0]).PageSID);
                Assert.Equal(2, ((PageSequenceRefer)loaded.PageRefers[1]).PageSeq);
                Assert.Equal("TB0", ((TimingBundleIdentifierRefer)loaded.AccumulativeRefers.Single()).TimingBundleSID);
            }
        }
    }
}
