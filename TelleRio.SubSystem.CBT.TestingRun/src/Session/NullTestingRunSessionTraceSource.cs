namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    public class NullTestingRunSessionTraceSource : ITRSessionTraceSource
    {
        private static NullTestingRunSessionTraceSource _instance;

        /// <summary>
        /// Private, so only GetInstance creates one.
        /// </summary>
        private NullTestingRunSessionTraceSource()
        {
        }

        public static NullTestingRunSessionTraceSource GetInstance()
        {
            if (_instance == null) { _instance = new NullTestingRunSessionTraceSource(); }
            return _instance;
        }

        /// <summary>
        /// Get a TestingRun session data by SID.
        /// </summary>
        /// <param name="sessionTraceSID">SID of the TestingRunSessionTrace</param>
        /// <returns>Always null.</returns>
        public TRSessionTrace GetTestingRunSessionTraceBySID(string sessionTraceSID)
        {
            // Null for every SID, even null or empty; callers must read null as no stored session.
            return null;
        }
    }
}
