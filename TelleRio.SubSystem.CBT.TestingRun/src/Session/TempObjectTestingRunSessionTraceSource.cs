
/*
 * Trace source that turns a trace SID into a TRSessionTrace through TRSessionTrace.MakeWithSID,
 * without looking up stored data. A single instance is created on the first GetInstance call and
 * reused after that.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    public class TempObjectTestingRunSessionTraceSource : ITRSessionTraceSource
    {
        #region 字段...
        private static TempObjectTestingRunSessionTraceSource _instance;
        #endregion//字段...

        #region 构造器...
        private TempObjectTestingRunSessionTraceSource()
        {
        }
        #endregion//构造器...

        #region 方法...
        public static TempObjectTestingRunSessionTraceSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TempObjectTestingRunSessionTraceSource();
            }
            return _instance;
        }

        public TRSessionTrace GetTestingRunSessionTraceBySID(string sessionTraceSID)
        {
            // Whatever MakeWithSID does with a null or empty SID passes through here unchanged.
            return TRSessionTrace.MakeWithSID(sessionTraceSID);
        }
        #endregion//方法...
    }
}
