/*
 * Converts between stored session-action rows and live session action objects. Loading looks up
 * the row's family code to get a type name, builds the action through
 * TRSessionActionBase.MakeSessionAction with the row's SID, creation time and owning trace, and
 * then restores its parameter content. Saving goes the other way and flattens the action into a
 * row that also holds its trace SID and session SID. Batch loading finds each row's trace by SID
 * in a list the caller passes in, so traces have to be loaded before their actions.
 */
using System;
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.TestingRun.Session;
using TelleRio.SubSystem.CBT.Model.Session;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    public static class CBTTRSessionActionFactory
    {
        private static TRSessionActionBase MakeTestingSessionActionBase(string typeFullName, string sid, DateTime createTime, TRSessionTrace sessionTrace)
        {
            return TRSessionActionBase.MakeSessionAction(typeFullName, sid, createTime, sessionTrace);
        }

        public static TRSessionActionBase MakeTestingSessionActionFromEntity(DAL.Entity.CBT_TR_SESSION_ACTION entity_TestingSessionAction, TRSessionTrace sessionTrace)
        {
            // The row's FAMILY_CODE selects the family, and that family's TypeFullName decides
            // which concrete action class gets built.
            var family = SessionActionFamily.Familys[entity_TestingSessionAction.FAMILY_CODE];
            TRSessionActionBase result = MakeTestingSessionActionBase(family.TypeFullName, entity_TestingSessionAction.SID, entity_TestingSessionAction.CREATE_TIME, sessionTrace);
            // Parameters are applied after construction, so the action's own settings come from
            // the stored PARAM_CONTENT text.
            result.SetParamContent(entity_TestingSessionAction.PARAM_CONTENT);
            return result;
        }

        public static TRSessionActionList MakeTestingSessionActionsFromEntities(IEnumerable<DAL.Entity.CBT_TR_SESSION_ACTION> entity_TestingSessionActions, TRSessionTraceList sessionTraces)
        {
            TRSessionActionList result = new TRSessionActionList();
            TRSessionTrace sessionTrace;
            foreach (var entity in entity_TestingSessionActions)
            {
                // SESSION_TRACE holds the trace's SID, which is matched against the traces the
                // caller supplied.
                sessionTrace = sessionTraces.GetBySID(entity.SESSION_TRACE);
                // Debug.Assert only runs in debug builds; in other builds whatever GetBySID
                // returns goes straight to the factory.
                System.Diagnostics.Debug.Assert(sessionTrace != null);
                result.Add(MakeTestingSessionActionFromEntity(entity, sessionTrace));
            }
            return result;
        }

        public static DAL.Entity.CBT_TR_SESSION_ACTION MakeEntityFromTestingSessionAction(TRSessionActionBase testingSessionAction)
        {
            // Argument order is SID, create time, family code, parameter content, trace SID,
            // session SID; the last two are taken from the action's trace and session.
            return new DAL.Entity.CBT_TR_SESSION_ACTION(testingSessionAction.SID, testingSessionAction.CreateTime, testingSessionAction.GetFamily().Code, testingSessionAction.GetParamContent(), testingSessionAction.SessionTrace.SID, testingSessionAction.GetSession().GetSID());
        }
    }
}
