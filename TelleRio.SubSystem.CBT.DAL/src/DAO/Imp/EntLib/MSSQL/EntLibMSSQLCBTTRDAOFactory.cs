/*
 * Hands out the SQL Server data-access objects of the testing-run layer, all built on the one
 * connection string given at construction. Each getter creates a fresh DAO on every call and keeps
 * no reference to it. The only state the DAOs share through this factory is the string, so a
 * caller that wants to reuse a DAO keeps the one it received. The factory also reports the fixed
 * name of the candidate table.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRDAOFactory : ICBTTRDAOFactory
    {
        /// <summary>
        /// Set once in the constructor and passed unchanged to every DAO; nothing in this class
        /// validates it, so a null or malformed value is not caught here.
        /// </summary>
        string connectionString;
        public EntLibMSSQLCBTTRDAOFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }
                
        /// <summary>
        /// Like every getter below, this returns a new instance per call, so two calls give two
        /// separate objects over the same connection string.
        /// </summary>
        public ICommandExecuteDAO GetCommandExecuteDAO()
        {
            return new EntLibMSSQLCommandExecuteDAO(connectionString);
        }

        public ICBTMaintainDAO GetCBTMaintainDAO()
        {
            return new EntLibMSSQLCBTMaintainDAO(connectionString);
        }

        public ICBTTRSettingDAO GetCBTTRSettingDAO()
        {
            return new EntLibMSSQLCBTTRSettingDAO(connectionString);
        }

        /// <summary>
        /// The exam DAO created here also implements ICBTRecordImport, which a caller can reach by
        /// casting the returned interface.
        /// </summary>
        public ICBTTRExamDAO GetCBTTRExamDAO()
        {
            return new EntLibMSSQLCBTTRExamDAO(connectionString);
        }

        public ICBTTRTestingDAO GetCBTTRTestingDAO()
        {
            return new EntLibMSSQLCBTTRTestingDAO(connectionString);
        }

        public ICBTTRAssessmentDAO GetCBTTRAssessmentDAO()
        {
            return new EntLibMSSQLCBTTRAssessmentDAO(connectionString);
        }

        public ICBTTRAssessmentPaperDAO GetCBTTRAssessmentPaperDAO()
        {
            return new EntLibMSSQLCBTTRAssessmentPaperDAO(connectionString);
        }

        public ICBTTRPaperDAO GetCBTTRPaperDAO()
        {
            return new EntLibMSSQLCBTTRPaperDAO(connectionString);
        }

        public ICBTTRCandidateDAO GetCBTTRCandidateDAO()
        {
            return new EntLibMSSQLCBTTRCandidateDAO(connectionString);
        }

        public ICBTTRCandidateAssessmentDAO GetCBTTRCandidateAssessmentDAO()
        {
            return new EntLibMSSQLCBTTRCandidateAssessmentDAO(connectionString);
        }

        public ICBTTRCandidatePaperBindingDAO GetCBTTRCandidatePaperBindingDAO()
        {
            return new EntLibMSSQLCBTTRCandidatePaperBindingDAO(connectionString);
        }

        public ICBTTRCandidateHostBindingDAO GetCBTTRCandidateHostBindingDAO()
        {
            return new EntLibMSSQLCBTTRCandidateHostBindingDAO(connectionString);
        }

        public ICBTTRHostDAO GetCBTTRHostDAO()
        {
            return new EntLibMSSQLCBTTRHostDAO(connectionString);
        }

        public ICBTTRSessionDAO GetCBTTRSessionDAO()
        {
            return new EntLibMSSQLCBTTRSessionDAO(connectionString);
        }

        public ICBTTRSessionActionDAO GetCBTTRSessionActionDAO()
        {
            return new EntLibMSSQLCBTTRSessionActionDAO(connectionString);
        }

        public ICBTTRSessionTraceDAO GetCBTTRSessionTraceDAO()
        {
            return new EntLibMSSQLCBTTRSessionTraceDAO(connectionString);
        }

        public ICBTTRApplyAssessmentDAO GetCBTTRApplyAssessmentDAO()
        {
            return new EntLibMSSQLCBTTRApplyAssessmentDAO(connectionString);
        }

        /// <summary>
        /// The class built here only runs select statements against
        /// VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL and CBT_TR_SESSIONS. It returns either one process
        /// entity or dictionaries keyed by candidate SID.
        /// </summary>
        public ICBTTRApplyAssessmentFinalDAO GetCBTTRApplyAssessmentFinalDAO()
        {
            return new EntLibMSSQLCBTTRApplyAssessmentFinalDAO(connectionString);
        }

        public ICBTTRApplyAssessmentPaperDAO GetCBTTRApplyAssessmentPaperDAO()
        {
            return new EntLibMSSQLCBTTRApplyAssessmentPaperDAO(connectionString);
        }

        public ICBTTRAAPTimingBundleDAO GetCBTTRAAPTimingBundleDAO()
        {
            return new EntLibMSSQLCBTTRAAPTimingBundleDAO(connectionString);
        }

        public ICBTTRAAPPageResponseDAO GetCBTTRAAPPageResponseDAO()
        {
            return new EntLibMSSQLCBTTRAAPPageResponseDAO(connectionString);
        }

        public ICBTTRAAPPageResponseEntryDAO GetCBTTRAAPPageResponseEntryDAO()
        {
            return new EntLibMSSQLCBTTRAAPPageResponseEntryDAO(connectionString);
        }

        public ICBTTRAAPPageDAO GetCBTTRAAPPageDAO()
        {
            return new EntLibMSSQLCBTTRAAPPageDAO(connectionString);
        }

        public ICBTTRAAPPageFlagEntryDAO GetCBTTRAAPPageFlagEntryDAO()
        {
            return new EntLibMSSQLCBTTRAAPPageFlagEntryDAO(connectionString);
        }

        public ICBTTRAAPPageResponseFinalDAO GetCBTTRAAPPageResponseFinalDAO()
        {
            return new EntLibMSSQLCBTTRAAPPageResponseFinalDAO(connectionString);
        }

        public ICBTTRAAPPageResponseEntryDecryptionDAO GetCBTTRAAPPageResponseEntryDecryptionDAO()
        {
            return new EntLibMSSQLCBTTRAAPPageResponseEntryDecryptionDAO(connectionString);
        }

        public ICBTTRResourceDAO GetCBTTRResourceDAO()
        {
            return new EntLibMSSQLCBTTRResourceDAO(connectionString);
        }

        public ICBTTRCandidatePaperDAO GetCBTTRCandidatePaperDAO()
        {
            return new EntLibMSSQLCBTTRCandidatePaperDAO(connectionString);
        }

        public ICBTTRCandidateItemDAO GetCBTTRCandidateItemDAO()
        {
            return new EntLibMSSQLCBTTRCandidateItemDAO(connectionString);
        }

        public ICBTTRKeyValueDAO GetCBTTRKeyValueDAO()
        {
            return new EntLibMSSQLCBTTRKeyValueDAO(connectionString);
        }

        #region TR-Table-Names

        /// <summary>
        /// Returns the literal CBT_TR_CANDIDATES, the same table the apply-assessment-final queries
        /// join by name. Renaming that table means changing this string as well as those queries.
        /// </summary>
        public string GetCBTTRCandidateTableName()
        {
            return "CBT_TR_CANDIDATES";
        }

        #endregion
    }
}
