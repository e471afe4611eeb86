/*
 * Partition item group filter that drops groups by 1-based position. The remaining groups keep
 * their input order and go into a fresh collection of the input's kind, so the input is not
 * changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    [XmlType]
    public class TRSectionPIGFilterSeqsExclude : TRSectionPIGFilterBase
    {
        public TRSectionPIGFilterSeqsExclude() 
        {
            ExcludeSeqs = new List<int>();
        }

        public TRSectionPIGFilterSeqsExclude(params int[] seqs)
            : this()
        {
            // Positions count from 1, in the order the input collection enumerates.
            ExcludeSeqs.AddRange(seqs);
        }
        private List<int> _ExcludeSeqs;
        [XmlArray()]
        public List<int> ExcludeSeqs
        { get { return _ExcludeSeqs; } set { _ExcludeSeqs = value; } }
        public override IPartitionItemGroupCollection FilterSectionPIGs(IPartitionItemGroupCollection pigs)
        {
            IPartitionItemGroupCollection r = pigs.NewPartitionItemGroups();

            int seq = 0;
            foreach (IPartitionItemGroup pig in pigs)
            {
                // Example: with ExcludeSeqs {2} and groups A, B, C, the result holds A and C.
                // Positions outside the input range have no effect.
                seq += 1;
                if (this.ExcludeSeqs.Contains(seq) == false)
                {
                    r.AddPartitionItemGroup(pig);
                    continue;
                }
            }

            return r;
        }
    }
}
