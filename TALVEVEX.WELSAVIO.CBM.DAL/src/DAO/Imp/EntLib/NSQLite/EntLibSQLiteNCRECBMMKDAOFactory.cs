/*
 * Supplies the SQLite-backed marking DAOs, and all of them share the connection string given to
 * the constructor. Each DAO getter builds a new object on every call, so callers never share an
 * instance and the factory keeps no other state. Besides the DAO getters, it returns fixed names
 * for the marking result, unit, item and item standard tables, spelled in their abbreviated MK_
 * form.
 */
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using System;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteNCRECBMMKDAOFactory : INCRECBMMKDAOFactory
    {
        /// <summary>
        /// Set once by the constructor and passed unchanged to every DAO this factory creates.
        /// </summary>
        private string connectionString;

        public EntLibSQLiteNCRECBMMKDAOFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        #region Marking

        /// <summary>
        /// A new instance is created per call; the same holds for every getter below that returns a
        /// DAO.
        /// </summary>
        public INCRECBMMKCandidateUnitResultDAO GetCBMMarkingCandidateUnitResultDAO()
        {
            return new EntLibSQLiteNCRECBMMKCandidateUnitResultDAO(connectionString);
        }

        public INCRECBMMKCandidateUnitResultEntryDAO GetCBMMarkingCandidateUnitResultEntryDAO()
        {
            return new EntLibSQLiteNCRECBMMKCandidateUnitResultEntryDAO(connectionString);
        }

        public INCRECBMMKCandidatePaperResultDAO GetCBMMarkingCandidatePaperResultDAO()
        {
            return new EntLibSQLiteNCRECBMMKCandidatePaperResultDAO(connectionString);
        }


        /// <summary>
        /// The manual mark entry and database copy/delete DAOs are not provided for SQLite and throw
        /// NotImplementedException.
        /// </summary>
        public INCRECBMMKManualMarkDataEntryDAO GetCBMMarkingManualMarkDataEntryDAO()
        {
            throw new NotImplementedException();
        }

        public TelleRio.SubSystem.CBT.DAL.DAO.Inf.ICommandExecuteDAO GetCommandExecuteDAO()
        {
            // The generic command DAO comes from the shared TelleRio SQLite implementation, not
            // from a CBM-specific type.
            return new TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteCommandExecuteDAO(connectionString);
        }

        public INCRECBMCommandExecuteDAO GetCBMCommandExecuteDAO()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 阅卷过程使用到的数据
        /// </summary>
        public INCRECBMMKItemStandardDAO GetCBMMarkingItemStandardDAO()
        {
            // The item standard, item, unit and paper DAOs below cover the same marking levels the
            // DataSet DAO walks when scoping work to one paper.
            return new EntLibSQLiteNCRECBMMKItemStandardDAO(connectionString);
        }

        /// <summary>
        /// 阅卷过程使用到的数据
        /// </summary>
        public INCRECBMMKItemDAO GetCBMMarkingItemDAO()
        {
            return new EntLibSQLiteNCRECBMMKItemDAO(connectionString);
        }

        /// <summary>
        /// 阅卷过程使用到的数据
        /// </summary>
        public INCRECBMMKUnitDAO GetCBMMarkingUnitDAO()
        {
            return new EntLibSQLiteNCRECBMMKUnitDAO(connectionString);
        }

        /// <summary>
        /// 阅卷过程使用到的数据
        /// </summary>
        public INCRECBMMKPaperDAO GetCBMMarkingPaperDAO()
        {
            return new EntLibSQLiteNCRECBMMKPaperDAO(connectionString);
        }

        /// <summary>
        /// 阅卷过程使用到的数据
        /// </summary>
        public INCRECBMMKAssessmentDAO GetCBMMarkingAssessmentDAO()
        {
            return new EntLibSQLiteNCRECBMMKAssessmentDAO(connectionString);
        }

        /// <summary>
        /// 阅卷过程使用到的数据
        /// </summary>
        public INCRECBMMKTestingDAO GetCBMMarkingTestingDAO()
        {
            return new EntLibSQLiteNCRECBMMKTestingDAO(connectionString);
        }

        /// <summary>
        /// 阅卷过程使用到的数据
        /// </summary>
        public INCRECBMMKExamDAO GetCBMMarkingExamDAO()
        {
            return new EntLibSQLiteNCRECBMMKExamDAO(connectionString);
        }

        /// <summary>
        /// 阅卷过程使用到的数据
        /// </summary>
        public INCRECBMMKProvinceDAO GetCBMMarkingProvinceDAO()
        {
            return new EntLibSQLiteNCRECBMMKProvinceDAO(connectionString);
        }

        /// <summary>
        /// Name of the candidate paper results table, the top of the result tables returned here.
        /// </summary>
        public string GetTableName_MKCPRS()
        {
            return "WELSAVIO_CBM_MK_CAND_PAPE_RSLS";
        }

        /// <summary>
        /// Name of the candidate unit results table; its rows point to a paper result through
        /// CANDIDATE_PAPER_RESULT.
        /// </summary>
        public string GetTableName_MKCURS()
        {
            return "WELSAVIO_CBM_MK_CAND_UNIT_RSLS";
        }

        /// <summary>
        /// Name of the entries table, one level below unit results, since each entry row carries a
        /// CANDIDATE_UNIT_RESULT column.
        /// </summary>
        public string GetTableName_MKCURES()
        {
            return "WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS";
        }

        public string GetTableName_MKUS()
        {
            return "WELSAVIO_CBM_MK_UNITS";
        }

        public string GetTableName_MKIS()
        {
            return "WELSAVIO_CBM_MK_ITEMS";
        }

        public string GetTableName_MKISS()
        {
            // Abbreviated name of the item standards table; the DataSet DAO instead looks its
            // table up as WELSAVIO_CBM_MARKING_ITEM_STANDARDS.
            return "WELSAVIO_CBM_MK_ITEM_STANS";
        }
        #endregion Marking
    }
}
