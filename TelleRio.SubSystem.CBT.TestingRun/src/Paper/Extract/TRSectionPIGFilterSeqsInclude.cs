/*
 * Partition item group filter that keeps only the groups whose 1-based position is listed in
 * IncludeSeqs. The kept groups go into a fresh collection of the input's kind, in input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    [XmlType]
    public class TRSectionPIGFilterSeqsInclude : TRSectionPIGFilterBase
    {
        public TRSectionPIGFilterSeqsInclude()
        {
            IncludeSeqs = new List<int>();
        }

        public TRSectionPIGFilterSeqsInclude(params int[] seqs)
            : this()
        {
            IncludeSeqs.AddRange(seqs);
        }

        /// <summary>
        /// Same as the params overload, for any sequence of positions.
        /// </summary>
        public TRSectionPIGFilterSeqsInclude(IEnumerable<int> seqs)
            : this()
        {
            IncludeSeqs.AddRange(seqs);
        }
        private List<int> _IncludeSeqs;
        [XmlArray()]
        public List<int> IncludeSeqs
        { get { return _IncludeSeqs; } set { _IncludeSeqs = value; } }
        public override IPartitionItemGroupCollection FilterSectionPIGs(IPartitionItemGroupCollection pigs)
        {
            IPartitionItemGroupCollection r = pigs.NewPartitionItemGroups();

            int seq = 0;
            foreach (IPartitionItemGroup pig in pigs)
            {
                // Example: IncludeSeqs {3, 1} with groups A, B, C yields A then C. Input order
                // wins over list order, and duplicate or out-of-range positions add nothing.
                seq += 1;
                if (IncludeSeqs.Contains(seq))
                {
                    r.AddPartitionItemGroup(pig);
                    continue;
                }
            }

            return r;
        }
    }
}
