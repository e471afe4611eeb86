/*
 * Picks any group SID in the range uniformly at random, ignoring existing counts, and still
 * increments the chosen SID's count under the counter lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    public class TRSectionPIGPickRandom : TRSectionPIGPickBase
    {
        /// <summary>
        /// Shared by all instances; System.Random is not thread-safe, and it is used here only
        /// under a lock on itself.
        /// </summary>
        private static Random _rand = new Random();

        #region Constructor(s)

        public TRSectionPIGPickRandom(TRSectionPIGPickCounter pigPickCounter, IPartitionItemGroupCollection pigRange, string sectionStructSID)
            : base(pigPickCounter, pigRange, sectionStructSID)
        { }

        #endregion


        #region TRSectionPickBase Members

        public override string PickPIGSID()
        {
            string pigSID = null;
            lock (pigPickCounter)
            {
                List<string> pigSIDs = new List<string>(pigRange.GetPartitionItemGroupSIDs());
                // An empty range must throw here: Next(0) returns 0, and indexing an empty list
                // would fail.
                if (pigSIDs.Count == 0)
                {
                    throw new TRSectionPIGPickNullException();
                }

                lock (_rand)
                {
                    pigSID = pigSIDs[_rand.Next(pigSIDs.Count)];
                }
                pigPickCounter.IncreaseCountByName(pigSID);
            }

            return pigSID;
        }

        #endregion
    }
}
