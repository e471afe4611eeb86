/*
 * Picks the most recently created session from a sequence.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Model.Session;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// 考试场次最终对象
    /// </summary>
    public class TRSessionFinal
    {
        public TRSessionFinal()
        {

        }

        /// <summary>
        /// 获取最终场次对象
        /// </summary>
        /// <param name="sessions"></param>
        /// <returns></returns>
        public TRSession GetFinalSession(IEnumerable<TRSession> sessions)
        {
            TRSession finalSession = null;
            foreach (TRSession session in sessions)
            {
                if (finalSession == null)
                {
                    finalSession = session;
                    continue;
                }
                // Because of <=, among sessions with equal CreateTime the later one in the
                // sequence wins; for creation times 5, 7, 7 the third is chosen, and an empty
                // sequence returns null.
                if (finalSession.CreateTime <= session.CreateTime)
                {
                    finalSession = session;
                    continue;
                }
            }
            return finalSession;
        }

    }
}
