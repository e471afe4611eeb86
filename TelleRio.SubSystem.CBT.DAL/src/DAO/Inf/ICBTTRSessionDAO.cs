/*
 * Declares the session data-access contract, which also covers per-session process and login
 * records through CBT_TR_SESSION_PROCESS and CBT_TR_SESSION_LOGIN. Besides bulk import and export,
 * it updates single session fields by session SID. It also finds sessions by current token or by
 * create account within a testing, and deletes them by candidates.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRSessionDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        int ImportSessionRecords(IDataReader dataReader);

        int ImportSessionRecordsForBatch(IDataReader dataReader);

        IDataReader ExportSessionRecordsByTesting(string testing);

        IDataReader ExportSessionRecordsByCandidates(string testing, IEnumerable<string> candidates);

        int DeleteSessionRecordsByTesting(string testing);

        int InsertSession(CBT_TR_SESSION entity);

        int UpdateSessionState(string sessionSID, int sessionState);

        int UpdateSessionUsingState(string sessionSID, int usingState);

        /// <summary>
        /// Unlike the other updates, this one selects rows by candidate, assessment and testing
        /// instead of by a session SID.
        /// </summary>
        int UpdateSessionUsingStateByCondition(int usingState, string candidate, string assessment, string testing);

        int UpdateSessionCurrentToken(string sessionSID, string currentSessionToken);

        int UpdateSessionCurrentTrace(string sessionSID, string currentSessionTrace);

        int DeleteSessionsByCandidates(string testing, IEnumerable<string> candidateSIDs);

        int DeleteSessionsByCandidateQuery(string testing, string candidateQuery);

        CBT_TR_SESSION LoadSessionBySID(string sessionSID);

        CBT_TR_SESSION LoadSessionByCurrToken(string currToken);

        /// <summary>
        /// Returns just the SID string for a token, without loading a CBT_TR_SESSION entity.
        /// </summary>
        string LoadSessionSIDByCurrToken(string currToken);

        List<CBT_TR_SESSION> LoadSessionsByCreateAccountSID(string testing, string createAccountSID);

        string LoadLastSessionSIDByCreateAccountSIDAndMaxCreateTime(string testing, string createAccountSID);

        CBT_TR_SESSION LoadFirstSessionByCreateAccountSIDAndStateOrderByCRTime(string testing, string createAccountSID, int state);

        int UpdateSessionProcess(CBT_TR_SESSION_PROCESS entity);

        CBT_TR_SESSION_PROCESS LoadSessionProcessBySessionSID(string sessionSID);

        int UpdateSessionLogin(CBT_TR_SESSION_LOGIN entity);

        int UpdateSessionLoginState(string sessionSID, int loginState);

        int UpdateSessionLoginAddress(string sessionSID, string loginAddress);

        /// <summary>
        /// Takes no time argument, so the written timestamp comes from the implementation, not from
        /// the caller.
        /// </summary>
        int UpdateSessionLoginLastCommTimeWithCurrentTime(string sessionSID);

        CBT_TR_SESSION_LOGIN LoadSessionLoginBySessionSID(string sessionSID);
    }
}
