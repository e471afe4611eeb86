/*
 * Declares one getter for each marking DAO plus six getters that return table names as strings.
 * The ADO.NET DataSet factory in this document implements it.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public interface INCRECBMMKDAOFactory
    {
        /// <summary>
        /// Returns the command DAO type from the TelleRio CBT namespace. The getter below returns
        /// this module's own INCRECBMCommandExecuteDAO.
        /// </summary>
        ICommandExecuteDAO GetCommandExecuteDAO();

        INCRECBMCommandExecuteDAO GetCBMCommandExecuteDAO();

        INCRECBMMKItemStandardDAO GetCBMMarkingItemStandardDAO();
        INCRECBMMKItemDAO GetCBMMarkingItemDAO();
        INCRECBMMKUnitDAO GetCBMMarkingUnitDAO();
        INCRECBMMKPaperDAO GetCBMMarkingPaperDAO();
        INCRECBMMKAssessmentDAO GetCBMMarkingAssessmentDAO();
        INCRECBMMKTestingDAO GetCBMMarkingTestingDAO();
        INCRECBMMKExamDAO GetCBMMarkingExamDAO();
        INCRECBMMKCandidateUnitResultDAO GetCBMMarkingCandidateUnitResultDAO();
        INCRECBMMKCandidateUnitResultEntryDAO GetCBMMarkingCandidateUnitResultEntryDAO();
        INCRECBMMKCandidatePaperResultDAO GetCBMMarkingCandidatePaperResultDAO();
        INCRECBMMKManualMarkDataEntryDAO GetCBMMarkingManualMarkDataEntryDAO();
        INCRECBMMKProvinceDAO GetCBMMarkingProvinceDAO();

        // notice: 业务表不能引用别的机构的业务表
        string GetTableName_MKCPRS();
        /// <summary>
        /// Like the other table-name getters, this returns only a string name, not a DAO. Callers
        /// build their own commands with it.
        /// </summary>
        string GetTableName_MKCURS();
        string GetTableName_MKCURES();
        string GetTableName_MKUS();
        string GetTableName_MKIS();
        string GetTableName_MKISS();
    }
}
