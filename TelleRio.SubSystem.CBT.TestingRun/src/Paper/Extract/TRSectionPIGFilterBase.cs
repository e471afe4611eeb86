/*
 * Filters that narrow a collection of partition item groups for a section, serializable by
 * XmlSerializer through the abstract base type. The XmlInclude list on the base lets the
 * serializer write and read each listed subclass wherever the base type is declared. The All
 * filter hands back the input collection itself. The Seq filter builds a new collection from the
 * input and adds one group, chosen by a 1-based number.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    [XmlInclude(typeof(TRSectionPIGFilterTimeRangeSeqsInclude))]
    [XmlInclude(typeof(TRSectionPIGFilterAll))]
    [XmlInclude(typeof(TRSectionPIGFilterSeq))]
    [XmlInclude(typeof(TRSectionPIGFilterSeqsInclude))]
    [XmlInclude(typeof(TRSectionPIGFilterSeqsExclude))]
    [XmlType]
    public abstract class TRSectionPIGFilterBase
    {
        public abstract IPartitionItemGroupCollection FilterSectionPIGs(IPartitionItemGroupCollection pigs);

        protected TRSectionPIGFilterBase()
        { }
    }

    [XmlType]
    public class TRSectionPIGFilterAll : TRSectionPIGFilterBase
    {
        public TRSectionPIGFilterAll()
        { }

        public override IPartitionItemGroupCollection FilterSectionPIGs(IPartitionItemGroupCollection pigs)
        {
            return pigs;
        }
    }

    [XmlType]
    public class TRSectionPIGFilterSeq : TRSectionPIGFilterBase
    {
        private int __IncludeSeq = 0;

        public TRSectionPIGFilterSeq()
        { }

        public TRSectionPIGFilterSeq(int includeSeq)
        {
            IncludeSeq = includeSeq;
        }

        [XmlAttribute]
        public int IncludeSeq
        {
            get { return __IncludeSeq; }
            set { __IncludeSeq = value; }
        }

        public override IPartitionItemGroupCollection FilterSectionPIGs(IPartitionItemGroupCollection pigs)
        {
            IPartitionItemGroupCollection seqsPigs = pigs.NewPartitionItemGroups();
            // IncludeSeq is 1-based, so a value of 3 reads the group at index 2.
            seqsPigs.AddPartitionItemGroup(pigs.GetPartitionItemGroupByIndex(IncludeSeq - 1));
            return seqsPigs;
        }
    }
}
