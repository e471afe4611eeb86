/*
 * Null-object session source with one lazily created instance that answers every SID lookup with
 * null, so callers can hold a source without a real session store.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    public class NullTRSessionSource : ITRSessionSource
    {
        #region 字段...
        private static NullTRSessionSource _instance;
        #endregion//字段...

        #region 构造器...
        private NullTRSessionSource()
        {
        }
        #endregion//构造器...

        #region 方法...
        /// <summary>
        /// (单例对象访问器)
        /// </summary>
        public static NullTRSessionSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NullTRSessionSource();
            }
            return _instance;
        }

        /// <summary>
        /// 根据 TRSession.SID 获取 TRSession 对象(始终返回 null)
        /// </summary>
        public TRSession GetTRSessionBySID(string sessionSID)
        {
            // The SID is ignored, so callers must treat null as "not found".
            return null;
        }
        #endregion//方法...
    }
}
