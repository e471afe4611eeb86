/*
 * Picks the least-picked group SID in the range, breaking ties by taking the first in the range's
 * order, and increments its count while holding the counter lock. LookupByMinCount makes one pass
 * over the names and keeps the list of names that share the lowest count seen so far.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    public class TRSectionPIGPickMinCountThenFirst : TRSectionPIGPickBase
    {
        #region Constructor(s)

        public TRSectionPIGPickMinCountThenFirst(TRSectionPIGPickCounter pigPickCounter, IPartitionItemGroupCollection pigRange, string sectionStructSID)
            : base(pigPickCounter, pigRange, sectionStructSID)
        { }

        #endregion


        #region Protected methods

        /// <summary>
        /// Example: counts A=2, B=1, C=1, D=3. A gives [A]; B is lower, so the list is cleared to
        /// [B]; C ties, giving [B, C]; D is higher and skipped. The result is [B, C]. A null range
        /// falls back to every name the counter knows, and an empty range gives an empty list.
        /// </summary>
        protected List<string> LookupByMinCount(IEnumerable<string> keyRange = null)
        {
            List<string> minCountNameList = new List<string>();

            string minName = null;
            // This start value is never compared, because the first name always enters through the
            // minName == null branch.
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
                List<string> minCountNameList = LookupByMinCount(pigSIDs);
                if (minCountNameList.Count == 0)
                {
                    // An empty range yields no candidates, so the pick throws instead of returning
                    // null.
                    throw new TRSectionPIGPickNullException();
                }
                {
                    pickName = minCountNameList[0];
                    pigPickCounter.IncreaseCountByName(pickName);
                }
            }

            return pickName;
        }

        #endregion
    }
}
