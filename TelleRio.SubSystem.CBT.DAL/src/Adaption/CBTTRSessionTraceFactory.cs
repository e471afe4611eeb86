/*
 * Converts session traces between the database entity CBT_TR_SESSION_TRACE and the TRSessionTrace
 * model. The entity holds only the session's SID, so loading needs the caller to pass the owning
 * TRSession, while saving flattens the trace's Session back to its SID and writes HostSID into the
 * host column.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun.Session;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    public class CBTTRSessionTraceFactory
    {
        public static TRSessionTrace MakeTestingSessionTraceFromEntity(
            CBT_TR_SESSION_TRACE entity_TestingSessionTrace,
            TRSession session)
        {
            return new TRSessionTrace(
                entity_TestingSessionTrace.SID, 
                entity_TestingSessionTrace.CREATE_TIME,
                session,
                entity_TestingSessionTrace.SESSION_TOKEN,
                entity_TestingSessionTrace.HOST);
        }

        public static TRSessionTraceList MakeTestingSessionTracesFromEntities(
            IEnumerable<CBT_TR_SESSION_TRACE> entity_TestingSessionTraces,
            TRSession session)
        {
            TRSessionTraceList testingSessionTraces = new TRSessionTraceList();
            // Every trace in the result shares the one session passed in; an empty input yields an
            // empty list.
            foreach (CBT_TR_SESSION_TRACE entity in entity_TestingSessionTraces)
            {
                testingSessionTraces.Add(
                    CBTTRSessionTraceFactory.MakeTestingSessionTraceFromEntity(entity, session));
            }
            return testingSessionTraces;
        }

        public static CBT_TR_SESSION_TRACE MakeEntityFromTestingSessionTrace(
            TRSessionTrace testingSessionTrace)
        {
            // Session must be set here, since its SID is read directly.
            return new CBT_TR_SESSION_TRACE(
                testingSessionTrace.SID, 
                testingSessionTrace.CreateTime,
                testingSessionTrace.Session.SID,
                testingSessionTrace.SessionToken,
                testingSessionTrace.HostSID);
        }

    }
}
