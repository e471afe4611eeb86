/*
 * Supplies OleDb DBF data access objects for the marking system through the INCRECBMMKDAOFactory
 * interface, all tied to one table file path given at construction. The path is kept in a single
 * private field and handed unchanged to each manual mark data entry DAO the factory creates.
 * Because the path is set once in the constructor and never reassigned, one factory serves one
 * location for its whole lifetime. Reading tables from another location needs another factory
 * instance.
 */
using System;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib
{
    /// <summary>
    /// 基于EntLib的NCRE评卷系统OleDb.Dbf数据访问对象工厂类
    /// </summary>
    public class EntLibOleDbDbfNCRECBMMarkingDAOFactory : INCRECBMMKDAOFactory
    {
        #region 数据成员

        /// <summary>
        /// Assigned only in the constructor and never checked for null or empty. Whatever value the
        /// caller passes there reaches every DAO created afterwards.
        /// </summary>
        private String tableFilePath;

        #endregion 数据成员

        #region 构造函数

        /// <summary>
        /// The path is stored as given, without any check. Every DAO this factory creates reads its
        /// DBF tables from this location.
        /// </summary>
        public EntLibOleDbDbfNCRECBMMarkingDAOFactory(String tableFilePath)
        {
            this.tableFilePath = tableFilePath;
        }

        #endregion 构造函数

        #region INCRECBMMKDAOFactory 成员

        /// <summary>
        /// A caller that wants one shared DAO must keep the returned object itself. Each further
        /// call gives an independent instance bound to the same path.
        /// </summary>
        public INCRECBMMKManualMarkDataEntryDAO GetCBMMarkingManualMarkDataEntryDAO()
        {
            // Each call builds a new DAO on the same path. No instance is cached or shared between
            // callers.
            return new EntLibOleDbDbfNCRECBMMarkingManualMarkDataEntryDAO(tableFilePath);
        }


        /// <summary>
        /// Dbf 文件只提供人工评卷数据表，其余 DAO 与表名不提供
        /// </summary>
        public ICommandExecuteDAO GetCommandExecuteDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMCommandExecuteDAO GetCBMCommandExecuteDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKItemStandardDAO GetCBMMarkingItemStandardDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKItemDAO GetCBMMarkingItemDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKUnitDAO GetCBMMarkingUnitDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKPaperDAO GetCBMMarkingPaperDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKAssessmentDAO GetCBMMarkingAssessmentDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKTestingDAO GetCBMMarkingTestingDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKExamDAO GetCBMMarkingExamDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKCandidateUnitResultDAO GetCBMMarkingCandidateUnitResultDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKCandidateUnitResultEntryDAO GetCBMMarkingCandidateUnitResultEntryDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKCandidatePaperResultDAO GetCBMMarkingCandidatePaperResultDAO()
        {
            throw new NotImplementedException();
        }

        public INCRECBMMKProvinceDAO GetCBMMarkingProvinceDAO()
        {
            throw new NotImplementedException();
        }

        public string GetTableName_MKCPRS()
        {
            throw new NotImplementedException();
        }

        public string GetTableName_MKCURS()
        {
            throw new NotImplementedException();
        }

        public string GetTableName_MKCURES()
        {
            throw new NotImplementedException();
        }

        public string GetTableName_MKUS()
        {
            throw new NotImplementedException();
        }

        public string GetTableName_MKIS()
        {
            throw new NotImplementedException();
        }

        public string GetTableName_MKISS()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
