/*
 * Picks one session from a sequence, either the first usable one or the one created most recently.
 * Both methods make a single pass and return null for an empty sequence.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun.Session;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Session.Imp
{
    public class CBTTRSessionSelectService : ITRSessionSelectService
    {
        public CBTTRSessionSelectService()
        {
        }

        public TRSession GetValidSession(IEnumerable<TRSession> sessions)
        {
            foreach (TRSession session in sessions)
            {
                // The first session in enumeration order that is both enabled and opened wins;
                // later matches are ignored.
                if (session.IsEnabled() && session.IsOpenned())
                {
                    return session;
                }
            }
            return null;
        }

        public TRSession GetLatestSession(IEnumerable<TRSession> sessions)
        {
            TRSession latestSession = null;
            foreach (TRSession session in sessions)
            {
                // The strict comparison keeps the earlier session on ties; with two equal
                // CreateTime values, the first one seen is returned.
                if (latestSession == null || session.CreateTime > latestSession.CreateTime)
                {
                    latestSession = session;
                }
            }
            return latestSession;
        }
    }
}
