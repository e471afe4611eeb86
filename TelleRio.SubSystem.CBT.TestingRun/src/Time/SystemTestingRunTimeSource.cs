using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Time
{
    public class SystemTestingRunTimeSource : ITRTimeSource
    {
        private static SystemTestingRunTimeSource _instance;

        /// <summary>
        /// Public, so separate instances can exist besides the shared one.
        /// </summary>
        public SystemTestingRunTimeSource()
        {
        }

        /// <summary>
        /// Get the singleton instance of this class.
        /// </summary>
        /// <returns>Singleton instance of this class.</returns>
        public static SystemTestingRunTimeSource GetInstance()
        {
            if (_instance == null) { _instance = new SystemTestingRunTimeSource(); }
            return _instance;
        }

        /// <summary>
        /// Get DateTime now.
        /// </summary>
        public DateTime GetDateTimeNow()
        {
            // Local machine time, not UTC; values follow the host time zone and jump at
            // daylight-saving changes.
            return DateTime.Now;
        }
    }
}
