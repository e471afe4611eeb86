/*
 * Two ITRTestingSource implementations that answer lookups by testing SID. One hands back a
 * TRTesting object it already holds. The other builds a new TRTesting carrying only the SID it was
 * created with. Both return null for any other SID.
 */
using TelleRio.Infrastructure.DataType;
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
    public class ObjectTRTestingSource : ITRTestingSource
    {
        public ObjectTRTestingSource(TRTesting testing)
        {
            this.Testing = testing;
        }

        public TRTesting Testing { get; protected set; }

        #region ITestingSource Members

        public TRTesting GetTRTestingBySID(string testingSID)
        {
            // A source wrapping no testing returns null for every SID. Matching uses the testing's
            // own EqualsSID.
            if (this.Testing == null || !this.Testing.EqualsSID(testingSID)) return null;

            return this.Testing;
        }

        #endregion
    }

    public class TempObjectTRTestingSource : ITRTestingSource
    {
        public TempObjectTRTestingSource(string testingSID)
        {
            this.TestingSID = testingSID;
        }

        public string TestingSID { get; protected set; }

        #region ITRTestingSource Members

        public TRTesting GetTRTestingBySID(string testingSID)
        {
            // string.Equals is ordinal and case-sensitive, and two nulls compare equal.
            if (!string.Equals(TestingSID, testingSID)) return null;

            // Each matching call builds a new instance that carries only the SID.
            return TRTesting.MakeWithSID(testingSID);
        }

        #endregion
    }
}
