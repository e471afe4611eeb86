/*
 * Session source that builds the session from the given SID through TRSession.MakeWithSID rather
 * than searching a store. One lazily created instance is shared through GetInstance.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    public class TempObjectTRSessionSource : ITRSessionSource
    {
        #region 字段...
        private static TempObjectTRSessionSource _instance;
        #endregion//字段...

        #region 构造器...
        /// <summary>
        /// The private constructor makes GetInstance the only way to obtain an instance.
        /// </summary>
        private TempObjectTRSessionSource()
        {
        }
        #endregion//构造器...

        #region 方法...
        public static TempObjectTRSessionSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TempObjectTRSessionSource();
            }
            return _instance;
        }

        public TRSession GetTRSessionBySID(string sessionSID)
        {
            return TRSession.MakeWithSID(sessionSID);
        }
        #endregion//方法...
    }
}
