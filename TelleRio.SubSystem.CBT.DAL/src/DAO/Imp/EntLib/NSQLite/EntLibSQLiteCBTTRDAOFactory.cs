/*
 * Creates SQLite-backed DAOs for the CBT_TR tables, all from one stored connection string. A
 * caller builds the factory either from a ready connection string or through MakeFromFilePath,
 * then asks it for the DAO it needs. Each working getter constructs a new DAO instance on every
 * call and caches nothing, so instances are independent of one another. The factory also reports
 * the candidate table name as a constant.
 */
using System;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Keeps only the connection string; no DAO or connection object is held between calls.
    /// </summary>
    public class EntLibSQLiteCBTTRDAOFactory : ICBTTRDAOFactory
    {
        /// <summary>
        /// Set once in the constructor and never reassigned in this class; it is passed unchanged
        /// to every DAO the factory creates.
        /// </summary>
        private string connectionString;

        /// <summary>
        /// Stores the string as given without checking it, so nothing about its validity is
        /// detected at construction.
        /// </summary>
        public EntLibSQLiteCBTTRDAOFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Turns a database file path into a connection string via
        /// NSQLiteDatabase.FormatConnectionString, passing null as its second argument, and wraps
        /// the result in a new factory.
        /// </summary>
        public static EntLibSQLiteCBTTRDAOFactory MakeFromFilePath(string filePath)
        {
            return new EntLibSQLiteCBTTRDAOFactory(NSQLiteDatabase.FormatConnectionString(filePath, null));
        }

        #region ICBTTRDAOFactory 成员

        /// <summary>
        /// Like the other getters, this builds a fresh object on each call, so two calls give two
        /// distinct instances over the same database.
        /// </summary>
        public ICommandExecuteDAO GetCommandExecuteDAO()
        {
            return new EntLibSQLiteCommandExecuteDAO(connectionString);
        }

        public ICBTMaintainDAO GetCBTMaintainDAO()
        {
            throw new NotImplementedException();
        }

        public ICBTTRSettingDAO GetCBTTRSettingDAO()
        {
            // The setting DAO receives the same connection string as every other DAO, so all of
            // them act on one database.
            return new EntLibSQLiteCBTTRSettingDAO(connectionString);
        }

        public ICBTTRExamDAO GetCBTTRExamDAO()
        {
            return new EntLibSQLiteCBTTRExamDAO(connectionString);
        }

        public ICBTTRTestingDAO GetCBTTRTestingDAO()
        {
            return new EntLibSQLiteCBTTRTestingDAO(connectionString);
        }

        public ICBTTRAssessmentDAO GetCBTTRAssessmentDAO()
        {
            return new EntLibSQLiteCBTTRAssessmentDAO(connectionString);
        }

        public ICBTTRAssessmentPaperDAO GetCBTTRAssessmentPaperDAO()
        {
            return new EntLibSQLiteCBTTRAssessmentPaperDAO(connectionString);
        }

        public ICBTTRPaperDAO GetCBTTRPaperDAO()
        {
            return new EntLibSQLiteCBTTRPaperDAO(connectionString);
        }

        public ICBTTRCandidateDAO GetCBTTRCandidateDAO()
        {
            return new EntLibSQLiteCBTTRCandidateDAO(connectionString);
        }

        public ICBTTRCandidateAssessmentDAO GetCBTTRCandidateAssessmentDAO()
        {
            return new EntLibSQLiteCBTTRCandidateAssessmentDAO(connectionString);
        }

        public ICBTTRCandidatePaperBindingDAO GetCBTTRCandidatePaperBindingDAO()
        {
            return new EntLibSQLiteCBTTRCandidatePaperBindingDAO(connectionString);
        }

        public ICBTTRCandidateHostBindingDAO GetCBTTRCandidateHostBindingDAO()
        {
            return new EntLibSQLiteCBTTRCandidateHostBindingDAO(connectionString);
        }

        public ICBTTRHostDAO GetCBTTRHostDAO()
        {
            return new EntLibSQLiteCBTTRHostDAO(connectionString);
        }

        public ICBTTRSessionDAO GetCBTTRSessionDAO()
        {
            return new EntLibSQLiteCBTTRSessionDAO(connectionString);
        }

        public ICBTTRSessionActionDAO GetCBTTRSessionActionDAO()
        {
            return new EntLibSQLiteCBTTRSessionActionDAO(connectionString);
        }

        public ICBTTRSessionTraceDAO GetCBTTRSessionTraceDAO()
        {
            return new EntLibSQLiteCBTTRSessionTraceDAO(connectionString);
        }

        public ICBTTRApplyAssessmentDAO GetCBTTRApplyAssessmentDAO()
        {
            return new EntLibSQLiteCBTTRApplyAssessmentDAO(connectionString);
        }

        public ICBTTRApplyAssessmentFinalDAO GetCBTTRApplyAssessmentFinalDAO()
        {
            return new EntLibSQLiteCBTTRApplyAssessmentFinalDAO(connectionString);
        }

        public ICBTTRApplyAssessmentPaperDAO GetCBTTRApplyAssessmentPaperDAO()
        {
            return new EntLibSQLiteCBTTRApplyAssessmentPaperDAO(connectionString);
        }

        public ICBTTRAAPTimingBundleDAO GetCBTTRAAPTimingBundleDAO()
        {
            return new EntLibSQLiteCBTTRAAPTimingBundleDAO(connectionString);
        }

        public ICBTTRAAPPageResponseDAO GetCBTTRAAPPageResponseDAO()
        {
            return new EntLibSQLiteCBTTRAAPPageResponseDAO(connectionString);
        }

        public ICBTTRAAPPageResponseEntryDAO GetCBTTRAAPPageResponseEntryDAO()
        {
            return new EntLibSQLiteCBTTRAAPPageResponseEntryDAO(connectionString);
        }

        public ICBTTRAAPPageDAO GetCBTTRAAPPageDAO()
        {
            return new EntLibSQLiteCBTTRAAPPageDAO(connectionString);
        }

        public ICBTTRAAPPageFlagEntryDAO GetCBTTRAAPPageFlagEntryDAO()
        {
            // Returns the page flag entry DAO, whose imports, exports, queries and deletes run
            // against the same database as the paper, apply-assessment and session DAOs from this
            // factory. Its candidate and testing joins depend on those tables being present there.
            return new EntLibSQLiteCBTTRAAPPageFlagEntryDAO(connectionString);
        }

        public ICBTTRAAPPageResponseFinalDAO GetCBTTRAAPPageResponseFinalDAO()
        {
            return new EntLibSQLiteCBTTRAAPPageResponseFinalDAO(connectionString);
        }

        public ICBTTRAAPPageResponseEntryDecryptionDAO GetCBTTRAAPPageResponseEntryDecryptionDAO()
        {
            return new EntLibSQLiteCBTTRAAPPageResponseEntryDecryptionDAO(connectionString);
        }

        public ICBTTRResourceDAO GetCBTTRResourceDAO()
        {
            throw new NotImplementedException();
        }
        public ICBTTRCandidatePaperDAO GetCBTTRCandidatePaperDAO()
        {
            throw new NotImplementedException();
        }
        public ICBTTRCandidateItemDAO GetCBTTRCandidateItemDAO()
        {
            throw new NotImplementedException();
        }

        public ICBTTRKeyValueDAO GetCBTTRKeyValueDAO()
        {
            // The key-value DAO is created the same way; nothing about its storage is configured
            // by the factory.
            return new EntLibSQLiteCBTTRKeyValueDAO(connectionString);
        }

        #endregion

        #region ICBTTRDAOFactory 成员

        /// <summary>
        /// Returns the candidate table name as a fixed literal without touching the database. Any
        /// caller that builds SQL from it relies on the literal matching the table name used in the
        /// SQLite schema.
        /// </summary>
        public string GetCBTTRCandidateTableName()
        {
            return "CBT_TR_CANDS";
        }

        #endregion
    }
}
