/*
 * Picks a group SID with the lowest pick count in the range and chooses uniformly at random among
 * tied SIDs. It then increments that SID's count, all while holding the counter lock.
 * LookupByMinCount collects every SID at the lowest count in one pass. The random index comes from
 * a static generator shared by every instance of this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    public class TRSectionPIGPickMinCountThenRandom : TRSectionPIGPickBase
    {
        private static Random _rand = new Random();

        #region Constructor(s)

        public TRSectionPIGPickMinCountThenRandom(TRSectionPIGPickCounter pigPickCounter, IPartitionItemGroupCollection pigRange, string sectionStructSID)
            : base(pigPickCounter, pigRange, sectionStructSID)
        { }

        #endregion


        #region Protected methods

        protected List<string> LookupByMinCount(IEnumerable<string> keyRange = null)
        {
            List<string> minCountNameList = new List<string>();

            string minName = null;
            int minCount = Int32.MinValue;
            if (keyRange == null)
            {
                keyRange = pigPickCounter.EnumNames();
            }

            int curCount; //当前项的抽题计数
            foreach (string name in keyRange)
            {
                curCount = pigPickCounter.GetCountByName(name);

                if (minName == null || minCount == curCount)
                {
                    minName = name;
                    minCount = curCount;
                    minCountNameList.Add(name);
                }
                else if (curCount < minCount)
                {
                    minCountNameList.Clear();
                    minName = name;
                    minCount = curCount;
                    minCountNameList.Add(name);
                }
            }

            return minCountNameList;
        }

        #endregion


        #region TRSectionPickBase Members

        public override string PickPIGSID()
        {
            string pickName = null;
            lock (pigPickCounter)
            {
                List<string> pigSIDs = new List<string>(pigRange.GetPartitionItemGroupSIDs());
                // Holding the counter lock across the lookup and the increment stops two callers
                // from reading the same minimum and both picking from stale counts.
                List<string> minCountNameList = LookupByMinCount(pigSIDs);
                if (minCountNameList.Count == 0)
                {
                    // An empty range leaves no candidate, so the pick fails with an exception.
                    throw new TRSectionPIGPickNullException();
                }
                {
                    // Random index within the tied set; _rand is static and shared by all
                    // counters, so it is used only while holding its own lock.
                    lock (_rand)
                    {
                        // Next(n) returns a value from 0 to n-1, so with candidates [A, B] each
                        // has a probability of one half.
                        pickName = minCountNameList[_rand.Next(minCountNameList.Count)];
                    }
                    pigPickCounter.IncreaseCountByName(pickName);
                }
            }

            return pickName;
        }

        #endregion
    }
}
