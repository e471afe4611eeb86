/*
 * Turns marking-assessment rows from the data layer into NCREMKAssessment models, one at a time by
 * SID or as lists for a testing. Each query gets a fresh DAO from the injected factory, loads
 * entities, then passes each entity through
 * WELSAVIO_CBM_MARKING_ASSESSMENT.MakeMarkingAssessmentFromEntity together with the optional
 * testing source. The TR-assessment lookup reuses the single-SID path, so every public query
 * shares the same load-then-convert steps.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKAssessmentServiceImp : INCREMKAssessmentService
    {
        /// <summary>
        /// Holds the factory rather than a DAO, so each query asks for its DAO at call time.
        /// </summary>
        private readonly INCRECBMMKDAOFactory cbmMarkingDAOFactory;

        public NCREMKAssessmentServiceImp(INCRECBMMKDAOFactory cbmMarkingDAOFactory)
        {
            this.cbmMarkingDAOFactory = cbmMarkingDAOFactory;           
        }

        /// <summary>
        /// Each query method calls this once at its start, so no DAO is shared between calls.
        /// </summary>
        protected INCRECBMMKAssessmentDAO GetCBMMarkingAssessmentDAO()
        {
           return cbmMarkingDAOFactory.GetCBMMarkingAssessmentDAO();            
        }

        #region INCREMKAssessmentService Members

        /// <summary>
        /// 获得考试考点，根据AEID
        /// </summary>
        /// <param name="mkAssessmentSID"></param>
        /// <returns></returns>
        public NCREMKAssessment GetMKAssessmentsBySID(string mkAssessmentSID,INCREMKTestingSource mkTestingSource=null)
        {           
            INCRECBMMKAssessmentDAO welsavioCBMMarkingDAO = GetCBMMarkingAssessmentDAO();
            // The loaded entity goes straight to the converter; mkTestingSource, null by default,
            // is forwarded unchanged.
            WELSAVIO_CBM_MARKING_ASSESSMENT entity = welsavioCBMMarkingDAO.LoadMarkingAssessmentBySID(mkAssessmentSID);
            NCREMKAssessment markingAssessment =
                WELSAVIO_CBM_MARKING_ASSESSMENT.MakeMarkingAssessmentFromEntity(entity,mkTestingSource);
            return markingAssessment;
        }

        /// <summary>
        /// 根据考试获得所有Assessment实例
        /// 为了提高性能，所以使用一个参数的方法。改变原来的方法：多个参数的查询方法
        /// </summary>
        /// <param name="mkTestingSID"></param>
        /// <returns></returns>
        public List<NCREMKAssessment> GetMKAssessmentsByMKTestingSID(string mkTestingSID, INCREMKTestingSource mkTestingSource = null)
        {
            TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf.INCRECBMMKAssessmentDAO welsavioCBMMarkingDAO = GetCBMMarkingAssessmentDAO();

            List<WELSAVIO_CBM_MARKING_ASSESSMENT> entities = welsavioCBMMarkingDAO.LoadMarkingAssessmentsByTesting(mkTestingSID);

            List<NCREMKAssessment> markingAssessments = new List<NCREMKAssessment>();
            // One model per entity in the DAO's order; an empty entity list gives an empty,
            // non-null list.
            foreach (WELSAVIO_CBM_MARKING_ASSESSMENT entity in entities)
            {
                markingAssessments.Add(
                    WELSAVIO_CBM_MARKING_ASSESSMENT.MakeMarkingAssessmentFromEntity(entity,mkTestingSource)
                );
            }
            return markingAssessments;
        }

        /// <summary>
        /// 根据考试SID 手工评测已经评测查询多个Assessment实例
        /// </summary>
        /// <param name="mkTestingSID"></param>
        /// <param name="manualExistState">是否是手工</param>
        /// <returns></returns>
        public List<NCREMKAssessment> GetMKAssessmentsByManualExistState(string mkTestingSID, bool manualExistState, INCREMKTestingSource mkTestingSource = null)
        {
            TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf.INCRECBMMKAssessmentDAO welsavioCBMMarkingDAO = GetCBMMarkingAssessmentDAO();

            // The manualExistState flag is passed to the DAO as the filter, and conversion below
            // mirrors GetMKAssessmentsByMKTestingSID.
            List<WELSAVIO_CBM_MARKING_ASSESSMENT> entities =
                welsavioCBMMarkingDAO.LoadMarkingAssessmentsByManualExistState(mkTestingSID, manualExistState);

            List<NCREMKAssessment> markingAssessments = new List<NCREMKAssessment>();
            foreach (WELSAVIO_CBM_MARKING_ASSESSMENT entity in entities)
            {
                markingAssessments.Add(
                    WELSAVIO_CBM_MARKING_ASSESSMENT.MakeMarkingAssessmentFromEntity(entity,mkTestingSource)
                );
            }

            return markingAssessments;
        }

        /// <summary>
        /// 通过CBT平台实施对象SID，获取评卷平台对象 NCREMKAssessment
        /// </summary>
        /// <param name="trAssessmentSID"></param>
        /// <returns></returns>
        public NCREMKAssessment GetMKAssessmentsByTRAssessmentSID(string trAssessmentSID,INCREMKTestingSource mkTestingSource=null)
        {
            // Delegates to GetMKAssessmentsBySID, so the TR assessment SID is used directly as the
            // marking assessment SID for the lookup.
            return this.GetMKAssessmentsBySID(trAssessmentSID,mkTestingSource);
        }

        #endregion
    }
}
