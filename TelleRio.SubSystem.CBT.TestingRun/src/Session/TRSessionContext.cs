/*
 * Keeps one process-wide current session and its token. The static constructor creates the
 * Selecting instance before first use, with a null Token. SetSelectingToken writes the token into
 * that instance, and GetValidSelectingToken reads it back, asserting in debug builds that both the
 * session and the token exist.
 */
using System.Diagnostics;
using TelleRio.SubSystem.CBT.Exception;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// 表示考试会话上下文信息。
    /// </summary>
    public class TRSessionContext
    {
        /// <summary>
        /// Backing field for Selecting. In the code here, it is assigned only by the static
        /// constructor.
        /// </summary>
        private static TRSessionContext sm_selecting;

        /// <summary>
        /// 获取当前会话。
        /// </summary>
        public static TRSessionContext Selecting
        {
            get { return TRSessionContext.sm_selecting; }
            private set { TRSessionContext.sm_selecting = value; }
        }

        /// <summary>
        /// 构造当前会话。
        /// </summary>
        static TRSessionContext()
        {
            // This runs once, before the type is first used, so Selecting exists from the start
            // with a null Token.
            TRSessionContext.Selecting = new TRSessionContext();
        }

        /// <summary>
        /// 表示会话信息。
        /// </summary>
        public TRSessionContext()
        {

        }

        /// <summary>
        /// 表示会话信息。
        /// </summary>
        /// <param name="token">会话口令</param>
        public TRSessionContext(string token)
            : this()
        {
            // An instance built here is separate from Selecting. Setting its token does not change
            // the current session.
            this.Token = token;
        }

        /// <summary>
        /// 是否存在当前会话。
        /// </summary>
        /// <returns>（是|否）存在当前会话。</returns>
        public static bool ExistsSelecting()
        {
            // Selecting is assigned only in the static constructor, so in the code here this
            // returns true.
            return TRSessionContext.Selecting != null;
        }

        /// <summary>
        /// 获取当前会话口令。
        /// 
        /// 注意：方法要求存在当前会话且口令不为空，否则断言失败。
        /// </summary>
        /// <returns>当前会话口令。</returns>
        public static string GetValidSelectingToken()
        {
            Debug.Assert(TRSessionContext.ExistsSelecting());
            // Both checks run only in debug builds. In a release build, a token that was never set
            // comes back as null.
            Debug.Assert(TRSessionContext.Selecting.Token != null);
            return TRSessionContext.Selecting.Token;
        }

        /// <summary>
        /// 设置当前会话口令。
        /// </summary>
        /// <param name="sessionToken">会话口令。</param>
        public static void SetSelectingToken(string sessionToken)
        {
            // The guard skips the write when there is no current session. Passing null clears the
            // token.
            if (TRSessionContext.ExistsSelecting())
            {
                TRSessionContext.Selecting.Token = sessionToken;
            }
        }

        /// <summary>
        /// 会话口令。
        /// </summary>
        public string Token
        {
            get;
            set;
        }
    }
}
