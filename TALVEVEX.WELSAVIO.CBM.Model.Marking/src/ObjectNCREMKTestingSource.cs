/*
 * An INCREMKTestingSource holding a single testing. A lookup returns that testing only when its
 * SID matches the requested id through EqualsSID.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class ObjectNCREMKTestingSource : INCREMKTestingSource
    {
        public ObjectNCREMKTestingSource(NCREMKTesting mkTesting)
        {
            this.MKTesting = mkTesting;
        }

        #region INCREMKTestingSource 成员

        public NCREMKTesting GetMKTestingBySID(string mkTestingSID)
        {
            if ((this.MKTesting == null) || !this.MKTesting.EqualsSID(mkTestingSID))
            {
                return null;
            }
            return this.MKTesting;
        }

        #endregion
        /// <summary>
        /// This is a public field, so it can be replaced after construction, and every lookup reads
        /// its current value.
        /// </summary>
        public NCREMKTesting MKTesting;
    }
}
