/*
 * Supplies the marking DAOs from a DataSet passed to the constructor rather than from a database
 * connection. The constructor stores the DataSet in one private field. Each working getter builds
 * a new DAO object around that same DataSet reference, so every DAO from one factory is handed the
 * same set. The factory has to be constructed with its DataSet before any getter is called,
 * because the getters only pass the field along.
 */
using System;
using System.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS
{
    public class ADONetDSNCRECBMMKDAOFactory : INCRECBMMKDAOFactory
    {
        /// <summary>
        /// Assigned only in the constructor and read by each DAO getter. It is never reassigned
        /// afterwards, so every DAO made by this factory gets the same reference.
        /// </summary>
        private DataSet dataSet = null;

        /// <summary>
        /// 构造函数，给DAO工厂提供底层Reader数据集
        /// </summary>
        /// <param name="dataSet"></param>
        public ADONetDSNCRECBMMKDAOFactory(DataSet dataSet)
        {
            // Stored as given, including null. A null set is passed unchanged to each DAO
            // constructor below.
            this.dataSet = dataSet;
        }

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
            // Creates a new DAO on every call, so two calls return two distinct objects over the
            // same DataSet. Callers should not rely on getting the same DAO instance back.
            return new ADONetDSNCRECBMMKItemStandardDAO(dataSet);
        }
        public INCRECBMMKItemDAO GetCBMMarkingItemDAO()
        {
            return new ADONetDSNCRECBMMKItemDAO(dataSet);
        }

        public INCRECBMMKUnitDAO GetCBMMarkingUnitDAO()
        {
            // Like the other working getters, this does no caching and keeps no per-DAO state in
            // the factory. The only thing each DAO shares with the others is the DataSet
            // reference.
            return new ADONetDSNCRECBMMKUnitDAO(dataSet);
        }

        public INCRECBMMKPaperDAO GetCBMMarkingPaperDAO()
        {
            return new ADONetDSNCRECBMMKPaperDAO(dataSet);
        }

        public INCRECBMMKAssessmentDAO GetCBMMarkingAssessmentDAO()
        {
            return new ADONetDSNCRECBMMKAssessmentDAO(dataSet);
        }

        public INCRECBMMKTestingDAO GetCBMMarkingTestingDAO()
        {
            return new ADONetDSNCRECBMMKTestingDAO(dataSet);
        }

        public INCRECBMMKExamDAO GetCBMMarkingExamDAO()
        {
            return new ADONetDSNCRECBMMKExamDAO(dataSet);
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

        public INCRECBMMKManualMarkDataEntryDAO GetCBMMarkingManualMarkDataEntryDAO()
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
    }
}
