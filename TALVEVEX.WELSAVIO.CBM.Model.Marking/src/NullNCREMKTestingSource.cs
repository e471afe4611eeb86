/*
 * An INCREMKTestingSource whose lookup always returns null, whatever SID is asked for. It is
 * reached through a single instance that GetInstance creates on its first call and then reuses.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NullNCREMKTestingSource : INCREMKTestingSource
    {
        private static NullNCREMKTestingSource _instance;

        public static NullNCREMKTestingSource GetInstance()
        {
            if (NullNCREMKTestingSource._instance == null)
            {
                NullNCREMKTestingSource._instance = new NullNCREMKTestingSource();
            }
            return NullNCREMKTestingSource._instance;
        }

        /// <summary>
        /// The constructor is private, so the only way to get this source is GetInstance.
        /// </summary>
        private NullNCREMKTestingSource()
        { }

        #region INCREMKTestingSource 成员

        public NCREMKTesting GetMKTestingBySID(string mkTestingSID)
        {
            return null;
        }

        #endregion
    }
}
