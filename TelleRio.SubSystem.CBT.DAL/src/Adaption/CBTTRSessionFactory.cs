/*
 * Maps session rows of type CBT_TR_SESSION to TRSession objects and back. The session-state and
 * using-state columns are converted with the ConvertFromInteger and ConvertToInteger helpers of
 * SessionState and UsingState. The testing is carried only as its SID and version, so no lookup
 * source is needed. The list builder passes each row through the single-row mapper.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.TestingRun.Session;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.Model.Session;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    public static class CBTTRSessionFactory
    {
        /// <summary>
        /// A null row gives null. CURRENT_SESSION_TRACE is not a constructor argument here; the
        /// object initializer sets it after construction.
        /// </summary>
        public static TRSession MakeTestingSessionFromEntity(CBT_TR_SESSION entity_TestingSession)
        {
            if (entity_TestingSession == null)
            {
                return null;
            }

            return new TRSession(
                    entity_TestingSession.SID,
                    entity_TestingSession.CREATE_TIME,
                    entity_TestingSession.CREATE_ACCOUNT,
                    SessionState.ConvertFromInteger(entity_TestingSession.SESSION_STATE),
                    UsingState.ConvertFromInteger(entity_TestingSession.USING_STATE),
                    entity_TestingSession.CURRENT_TOKEN,
                    entity_TestingSession.TESTING,
                    entity_TestingSession.TESTING_VERSION
                    )
                    {
                        CurrentSessionTraceSID = entity_TestingSession.CURRENT_SESSION_TRACE
                    };
        }

        /// <summary>
        /// There is no null check here: a null sequence makes foreach throw NullReferenceException,
        /// while a null element becomes a null entry in the list.
        /// </summary>
        public static TRSessionList MakeTestingSessionsFromEntities(IEnumerable<CBT_TR_SESSION> entity_TestingSessions)
        {
            TRSessionList testingSessionList = new TRSessionList();

            foreach (CBT_TR_SESSION entity_TestingSession in entity_TestingSessions)
            {
                testingSessionList.Add(CBTTRSessionFactory.MakeTestingSessionFromEntity(entity_TestingSession));
            }

            return testingSessionList;
        }

        /// <summary>
        /// A null session gives null. The entity constructor takes the trace SID between the
        /// current token and the testing SID, an order unlike the TRSession constructor's, so
        /// arguments must follow the entity's own signature when columns change.
        /// </summary>
        public static CBT_TR_SESSION MakeEntityFromTestingSession(TRSession testingSession)
        {
            if (testingSession == null)
            {
                return null;
            }

            return new CBT_TR_SESSION(
                testingSession.SID,
                testingSession.CreateTime,
                testingSession.CreateAccountSID,
                SessionState.ConvertToInteger(testingSession.SessionState),
                UsingState.ConvertToInteger(testingSession.UsingState),
                testingSession.CurrentToken,
                testingSession.CurrentSessionTraceSID,
                testingSession.TestingSID,
                testingSession.TestingVersion
                );
        }
    }
}
