/*
 * Base for strategies that choose one partition item group SID from a fixed range and record each
 * choice in a pick counter. Subclasses implement PickPIGSID. PickByPIGSID records an explicit
 * choice only after confirming the SID is in the range. Both kinds of pick lock on the counter
 * object, so pickers that share one counter update it one at a time. GetStatEntries and
 * SetStatEntries copy the counter's name/count entries out to string pairs and back in, so the
 * counts can round-trip as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    public abstract class TRSectionPIGPickBase
    {
        /// <summary>
        /// Counts picks per group SID; every pick method shown here also uses this object as its
        /// lock.
        /// </summary>
        protected TRSectionPIGPickCounter pigPickCounter;

        protected IPartitionItemGroupCollection pigRange;

        #region Private fields

        private string __SectionStructSID = null;

        private string __BindingName = null; //用于抽题设计的名称

        #endregion


        #region Abstract methods

        public abstract string PickPIGSID();

        #endregion


        #region Constructor(s)

        public TRSectionPIGPickBase(TRSectionPIGPickCounter pigPickCounter, IPartitionItemGroupCollection pigRange, string sectionStructSID)
        {
            this.pigPickCounter = pigPickCounter;
            this.pigRange = pigRange;
            SectionStructSID = sectionStructSID;
        }

        #endregion


        #region Properties

        public string SectionStructSID
        {
            get { return __SectionStructSID; }
            protected set { __SectionStructSID = value; }
        }

        public string BindingName
        {
            get { return __BindingName; }
            set { __BindingName = value; }
        }

        #endregion


        #region Virtual methods

        public virtual int PickByPIGSID(string pigSID)
        {
            int pickCount = 0;
            lock (pigPickCounter)
            {
                // Copies the range's SIDs into a list so Contains can test membership. An SID
                // outside the range throws KeyNotFoundException and leaves the counter unchanged.
                List<string> pigSIDs = new List<string>(pigRange.GetPartitionItemGroupSIDs());
                if (!pigSIDs.Contains(pigSID))
                {
                    throw new KeyNotFoundException(string.Format("pigSID:{0}", pigSID));
                }
                pickCount = pigPickCounter.IncreaseCountByName(pigSID);
            }

            return pickCount;
        }

        public virtual List<StringPair> GetStatEntries()
        {
            List<StringPair> pairs = new List<StringPair>();
            foreach (PIGPickCountingEntry entry in pigPickCounter.EnumEntries())
            {
                pairs.Add(new StringPair(entry.Name, entry.Count.ToString()));
            }
            return pairs;
        }

        public virtual void SetStatEntries(IEnumerable<StringPair> statEntries)
        {
            var entries = new List<PIGPickCountingEntry>();
            foreach (var statEntry in statEntries)
            {
                // int.Parse throws FormatException on a non-numeric Value; InitEntries runs only
                // after every pair has parsed, so a bad value leaves the counter untouched.
                entries.Add(new PIGPickCountingEntry(statEntry.Name, int.Parse(statEntry.Value)));
            }
            pigPickCounter.InitEntries(entries);
        }

        public virtual void ClearBindingName()
        {
            BindingName = null;
        }

        public virtual bool ExistsBindingName()
        {
            // A whitespace-only name counts as absent.
            return !string.IsNullOrWhiteSpace(BindingName);
        }

        public virtual bool EqualsBindingName(string bindingName)
        {
            // Uses an ordinal comparison, and two nulls compare equal.
            return string.Equals(BindingName, bindingName);
        }

        #endregion
    }
}
