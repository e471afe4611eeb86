/*
 * Keeps the section groups whose 1-based position appears in any time block or in
 * RemainIncludeSeqs, and returns them in a TimeRangePartitionItemGroupList that carries those
 * rules and the time provider. At call time, that list's GetPartitionItemGroupSIDs picks the first
 * block whose range holds the current time, or falls back to RemainIncludeSeqs, and returns SIDs
 * only for kept groups whose original position is in the chosen list. A kept group's original
 * position is recovered from the sorted, deduplicated union of positions. The time provider is
 * static and shared by every instance, and by default reads the local clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    [XmlType]
    public class TRSectionPIGFilterTimeRangeSeqsInclude : TRSectionPIGFilterBase
    {

        /// <summary>
        /// Shared by all instances. Replace it through _DefaultTimeProvider, which rejects null.
        /// </summary>
        public static ITimeProvider _timeProvider_default = null;
        public static ITimeProvider _DefaultTimeProvider
        {
            get { return TRSectionPIGFilterTimeRangeSeqsInclude._timeProvider_default; }
            set { if (null == value) { throw new ArgumentNullException("_DefaultTimeProvider"); } 
                TRSectionPIGFilterTimeRangeSeqsInclude._timeProvider_default = value; }
        }
        /// <summary>
        /// Installs the local-clock provider before first use.
        /// </summary>
        static TRSectionPIGFilterTimeRangeSeqsInclude()
        {
            _DefaultTimeProvider = new SysTimeProvider();
        }

        public class SysTimeProvider : ITimeProvider
        {
            public DateTime GetCurrentTime()
            {
                return DateTime.Now;
            }
        }
        public interface ITimeProvider
        {
            DateTime GetCurrentTime();
        }
        public TRSectionPIGFilterTimeRangeSeqsInclude()
        {
            TimeRangeSeqBlocks = new List<TimeRangeSeqBlock>();
            RemainIncludeSeqs = new List<int>();
        }

        public TRSectionPIGFilterTimeRangeSeqsInclude(params TimeRangeSeqBlock[] timeRangeSeqBlocks)
            : this()
        {
            TimeRangeSeqBlocks.AddRange(timeRangeSeqBlocks);
            RemainIncludeSeqs = new List<int>();
        }
        public TRSectionPIGFilterTimeRangeSeqsInclude(IEnumerable<TimeRangeSeqBlock> timeRangeSeqBlocks)
            : this()
        {
            TimeRangeSeqBlocks.AddRange(timeRangeSeqBlocks);
            RemainIncludeSeqs = new List<int>();
        }

        /// <summary>
        /// Blocks are tested in list order, and the first whose range holds the current time
        /// decides which positions are exposed.
        /// </summary>
        private List<TimeRangeSeqBlock> _TimeRangeSeqBlocks;

        [XmlArray()]
        public List<TimeRangeSeqBlock> TimeRangeSeqBlocks
        {
            get { return _TimeRangeSeqBlocks; }
            set { _TimeRangeSeqBlocks = value; }
        }

        [XmlType()]
        public class TimeRangeSeqBlock
        {
            [XmlAttribute]
            public String BeginTimeText;
            [XmlAttribute]
            public String EndTimeText;
            [XmlArray]
            public List<int> IncludeSeqs;

            public TimeRangeSeqBlock()
            {
                BeginTimeText = null;
                BeginTimeText = null;
                IncludeSeqs = new List<int>();
            }

            public TimeRangeSeqBlock(String beginTimeText, String endTimeText, params int[] seqs)
            {
                this.BeginTimeText = beginTimeText;
                this.EndTimeText = endTimeText;
                this.IncludeSeqs = new List<int>(seqs);
            }

            public TimeRangeSeqBlock(String beginTimeText, String endTimeText, IEnumerable<int> seqs)
            {
                this.BeginTimeText = beginTimeText;
                this.EndTimeText = endTimeText;
                this.IncludeSeqs = new List<int>(seqs);
            }

            protected DateTime GetBeginTime()
            {
                // The text is parsed again on every call, using the current culture. Text that
                // cannot be parsed makes DateTime.Parse throw FormatException.
                return String.IsNullOrWhiteSpace(this.BeginTimeText) ? DateTime.MinValue : DateTime.Parse(this.BeginTimeText);
            }
            protected DateTime GetEndTime()
            {
                return String.IsNullOrWhiteSpace(this.EndTimeText) ? DateTime.MaxValue : DateTime.Parse(this.EndTimeText);
            }

            public Boolean InTimeRange(DateTime time)
            {
                // With both texts blank the range spans MinValue to MaxValue, so the block always
                // matches.
                return GetBeginTime() <= time && time <= GetEndTime();
            }
        }


        /// <summary>
        /// Fallback positions, used when no block's range holds the current time.
        /// </summary>
        private List<int> _RemainIncludeSeqs;

        [XmlArray()]
        public List<int> RemainIncludeSeqs
        {
            get { return _RemainIncludeSeqs; }
            set { _RemainIncludeSeqs = value; }
        }

        protected ITimeProvider GetTimeProvider()
        {
            // Always returns the shared static provider; no instance keeps its own.
            return _DefaultTimeProvider;
        }

        /// <summary>
        /// Builds the union in order of first appearance without duplicates. Example: blocks {3, 1}
        /// and {1, 2} with remaining {5} give [3, 1, 2, 5]; only membership matters to the caller.
        /// </summary>
        protected List<int> GetIncludeSeqsByAll()
        {
            List<int> all = new List<int>();
            foreach (TimeRangeSeqBlock block in this.TimeRangeSeqBlocks)
            {
                foreach (int i in block.IncludeSeqs)
                {
                    if (!all.Contains(i)) { all.Add(i); }
                }
            }

            foreach (int i in this.RemainIncludeSeqs)
            {
                if (!all.Contains(i)) { all.Add(i); }
            }

            return all;
        }

        protected IPartitionItemGroupCollection NewPartitionItemGroups()
        {
            // The block list is copied into a new list, but the block objects, the
            // RemainIncludeSeqs list and the provider are shared with this filter.
            return new TimeRangePartitionItemGroupList(this.TimeRangeSeqBlocks, this.RemainIncludeSeqs, GetTimeProvider());
        }

        /// <summary>
        /// No time check happens here, so a group is kept if any block or the remaining list names
        /// it. The narrowing by current time is deferred to GetPartitionItemGroupSIDs, and the
        /// result is always a TimeRangePartitionItemGroupList whatever type pigs is.
        /// </summary>
        public override IPartitionItemGroupCollection FilterSectionPIGs(IPartitionItemGroupCollection pigs)
        {
            IPartitionItemGroupCollection r = this.NewPartitionItemGroups();

            int seq = 0;
            List<int> includeSeqs = this.GetIncludeSeqsByAll();
            foreach (IPartitionItemGroup pig in pigs)
            {
                seq += 1;
                // Example: groups A to E with union [3, 1, 2, 5] keep A, B, C and E, in input
                // order.
                if (includeSeqs.Contains(seq))
                {
                    r.AddPartitionItemGroup(pig);
                }
            }

            return r;
        }

        /// <summary>
        /// Group list that also carries the time rules, so the SIDs it exposes depend on when
        /// GetPartitionItemGroupSIDs is called.
        /// </summary>
        public class TimeRangePartitionItemGroupList : List<IPartitionItemGroup>, IPartitionItemGroupCollection
        {
            private List<TimeRangeSeqBlock> _TimeRangeSeqBlocks;
            public List<TimeRangeSeqBlock> TimeRangeSeqBlocks
            {
                get { return _TimeRangeSeqBlocks; }
                set { _TimeRangeSeqBlocks = value; }
            }

            private List<int> _RemainIncludeSeqs;
            public List<int> RemainIncludeSeqs
            {
                get { return _RemainIncludeSeqs; }
                set { _RemainIncludeSeqs = value; }
            }

            private ITimeProvider _TimeProvider;
            public ITimeProvider TimeProvider
            {
                get { return _TimeProvider; }
                set { _TimeProvider = value; }
            }
            public TimeRangePartitionItemGroupList(IEnumerable<TimeRangeSeqBlock> timeRangeSeqBlocks, List<int> remainIncludeSeqs, ITimeProvider timeProvider)
            {
                this.TimeRangeSeqBlocks = new List<TimeRangeSeqBlock>(timeRangeSeqBlocks);
                this.RemainIncludeSeqs = remainIncludeSeqs;
                this.TimeProvider = timeProvider;
            }

            protected ITimeProvider GetTimeProvider()
            {
                return this.TimeProvider;
            }

            // Section positions of the kept groups, in the order the groups were kept.
            private List<int> GetSectionSeqs()
            {
                List<int> all = new List<int>();
                foreach (TimeRangeSeqBlock block in this.TimeRangeSeqBlocks) { all.AddRange(block.IncludeSeqs); }
                if (null != this.RemainIncludeSeqs) { all.AddRange(this.RemainIncludeSeqs); }
                // Non-positive values can never match a position counted from 1. Duplicates and
                // sorting are removed so index k-1 gives the k-th kept group's position; for
                // example, [3, 1, 2, 5] becomes [1, 2, 3, 5].
                all = all.Where(i => i > 0).Distinct().ToList();
                all.Sort();
                return all;
            }

            //IPartitionItemGroupCollection 成员

            public void ClearPartitionItemGroups()
            {
                this.Clear();
            }

            /// <summary>
            /// The new list has the same rules and provider but no groups.
            /// </summary>
            public IPartitionItemGroupCollection NewPartitionItemGroups()
            {
                return new TimeRangePartitionItemGroupList(this.TimeRangeSeqBlocks, this.RemainIncludeSeqs, this.TimeProvider);
            }

            public int GetPartitionItemGroupCount()
            {
                return this.Count;
            }

            public IPartitionItemGroup GetPartitionItemGroupBySID(string partitionItemGroupSID)
            {
                // List.Find returns null when no group matches, and FindIndex below returns -1.
                return this.Find(item => item.EqualsPartitionItemGroupSID(partitionItemGroupSID));
            }

            public IPartitionItemGroup GetPartitionItemGroupByIndex(int index)
            {
                // An index outside 0 to Count-1 makes the List indexer throw
                // ArgumentOutOfRangeException.
                return this[index];
            }

            public int GetPartitionItemGroupIndexBySID(string partitionItemGroupSID)
            {
                return this.FindIndex(item => item.EqualsPartitionItemGroupSID(partitionItemGroupSID));
            }

            public void AddPartitionItemGroup(IPartitionItemGroup pig)
            {
                this.Add(pig);
            }

            #region IPartitionItemGroupCollection 成员 partition

            public IEnumerable<string> GetPartitionItemGroupSIDs()
            {
                // The time is read once, so every block is tested against the same instant.
                DateTime curTime = GetTimeProvider().GetCurrentTime();
                List<int> includeSeqs = null;
                foreach (TimeRangeSeqBlock trsb in TimeRangeSeqBlocks)
                {
                    // If ranges overlap, the earlier block in the list wins.
                    if (trsb.InTimeRange(curTime))
                    {
                        includeSeqs = trsb.IncludeSeqs;
                        break;
                    }
                }

                // A matching block with an empty IncludeSeqs yields no SIDs; it does not fall
                // back. The fallback happens only when no block matches, and if RemainIncludeSeqs
                // is also null the method throws.
                if (null == includeSeqs) { includeSeqs = RemainIncludeSeqs; }
                if (null == includeSeqs) { throw new ArgumentOutOfRangeException("FilterSectionPIGs_time_current"); }

                List<String> r = new List<string>();
                List<int> sectionSeqs = GetSectionSeqs();
                int seq = 0;
                foreach (IPartitionItemGroup pig in this)
                {
                    seq += 1;
                    // Groups beyond the known positions map to 0 and are left out unless the
                    // chosen list contains 0. Example: with kept A, B, C, E mapped to [1, 2, 3, 5]
                    // and an active block of {2, 5}, the SIDs of B and E are returned.
                    int sectionSeq = seq <= sectionSeqs.Count ? sectionSeqs[seq - 1] : 0;
                    if (includeSeqs.Contains(sectionSeq))
                    {
                        r.Add(pig.GetPartitionItemGroupSID());
                        continue;
                    }
                }

                return r;


            }



            #endregion
        }
    }
}
