/*
 * Builds SQL Server DAOs for the marking data using Enterprise Library, storing one connection
 * string and passing it to each DAO it creates. Each getter returns a new instance on every call,
 * so two calls give independent DAOs that share only the connection string. The manual mark data
 * entry DAO is not available from this factory and throws. The factory also returns fixed table
 * names, so callers can write SQL against the marking tables without holding a DAO.
 */
using System;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL;

using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCRECBMMKDAOFactory : INCRECBMMKDAOFactory
    {
        /// <summary>
        /// Stored as given and never checked here, so a null or bad string only fails later, when a
        /// DAO opens a connection.
        /// </summary>
        private string connectionString;

        public EntLibMSSQLNCRECBMMKDAOFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        #region IDAOFactory Members

        public ICommandExecuteDAO GetCommandExecuteDAO()
        {
            // Returns the generic command DAO from the shared CBT subsystem. The getter below
            // returns the CBM-specific command DAO for the same connection.
            return new EntLibMSSQLCommandExecuteDAO(connectionString);
        }

        public INCRECBMCommandExecuteDAO GetCBMCommandExecuteDAO()
        {
            return new EntLibMSSQLNCRECBMCommandExecuteDAO(connectionString);
        }

        public INCRECBMMKItemStandardDAO GetCBMMarkingItemStandardDAO()
        {
            return new EntLibMSSQLNCRECBMMKItemStandardDAO(connectionString);
        }

        public INCRECBMMKItemDAO GetCBMMarkingItemDAO()
        {
            return new EntLibMSSQLNCRECBMMKItemDAO(connectionString);
        }

        public INCRECBMMKUnitDAO GetCBMMarkingUnitDAO()
        {
            return new EntLibMSSQLNCRECBMMKUnitDAO(connectionString);
        }

        public INCRECBMMKPaperDAO GetCBMMarkingPaperDAO()
        {
            return new EntLibMSSQLNCRECBMMKPaperDAO(connectionString);
        }

        public INCRECBMMKAssessmentDAO GetCBMMarkingAssessmentDAO()
        {
            return new EntLibMSSQLNCRECBMMKAssessmentDAO(connectionString);
        }

        public INCRECBMMKTestingDAO GetCBMMarkingTestingDAO()
        {
            // A fresh testing DAO is created per call, so holding on to one instance is up to the
            // caller.
            return new EntLibMSSQLNCRECBMMKTestingDAO(connectionString);
        }

        public INCRECBMMKExamDAO GetCBMMarkingExamDAO()
        {
            return new EntLibMSSQLNCRECBMMKExamDAO(connectionString);
        }

        public INCRECBMMKCandidateUnitResultDAO GetCBMMarkingCandidateUnitResultDAO()
        {
            return new EntLibMSSQLNCRECBMMKCandidateUnitResultDAO(connectionString);
        }

        public INCRECBMMKCandidateUnitResultEntryDAO GetCBMMarkingCandidateUnitResultEntryDAO()
        {
            return new EntLibMSSQLNCRECBMMKCandidateUnitResultEntryDAO(connectionString);
        }

        public INCRECBMMKCandidatePaperResultDAO GetCBMMarkingCandidatePaperResultDAO()
        {
            return new EntLibMSSQLNCRECBMMKCandidatePaperResultDAO(connectionString);
        }

        public INCRECBMMKManualMarkDataEntryDAO GetCBMMarkingManualMarkDataEntryDAO()
        {
            // No manual mark data entry DAO exists for this backend, so callers get
            // NotSupportedException instead of null.
            throw new NotSupportedException();
        }

        public INCRECBMMKProvinceDAO GetCBMMarkingProvinceDAO()
        {
            return new EntLibMSSQLNCRECBMMKProvinceDAO(connectionString);
        }


        /// <summary>
        /// Table names are fixed here so callers can build SQL without a DAO; they must match the
        /// names used inside the DAOs, for example "WELSAVIO_CBM_MARKING_UNITS" in the unit DAO.
        /// </summary>
        public string GetTableName_MKCPRS()
        {
            // This is the literal table name, not derived from any DAO, so renaming the table
            // means editing both this string and the SQL in the matching DAO.
            return "WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS";
        }

        public string GetTableName_MKCURS()
        {
            return "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS";
        }

        public string GetTableName_MKCURES()
        {
            return "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES";
        }

        public string GetTableName_MKUS()
        {
            return "WELSAVIO_CBM_MARKING_UNITS";
        }

        public string GetTableName_MKIS()
        {
            return "WELSAVIO_CBM_MARKING_ITEMS";
        }

        public string GetTableName_MKISS()
        {
            return "WELSAVIO_CBM_MARKING_ITEM_STANDARDS";
        }

        #endregion
    }
}
