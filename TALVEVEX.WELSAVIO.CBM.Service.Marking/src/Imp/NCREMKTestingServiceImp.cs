/*
 * Loads marking testings through the testing DAO obtained from the injected factory. The static
 * helpers on WELSAVIO_CBM_MARKING_TESTING turn the loaded entities into NCREMKTesting objects. The
 * optional exam source is passed unchanged to those helpers.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKTestingServiceImp : INCREMKTestingService
    {
        private INCRECBMMKDAOFactory cbmMarkingDAOFactory;

        public NCREMKTestingServiceImp(INCRECBMMKDAOFactory cbmMarkingDAOFactory)
        {
            this.cbmMarkingDAOFactory = cbmMarkingDAOFactory;
        }

        /// <summary>
        /// A new DAO is obtained from the factory on each call.
        /// </summary>
        protected INCRECBMMKTestingDAO GetCBMMarkingTestingDAO()
        {
            return this.cbmMarkingDAOFactory.GetCBMMarkingTestingDAO();
        }

        public NCREMKTesting GetMKTestingBySID(string mkTestingSID, INCREMKExamSource mkExamSource = null)
        {
            INCRECBMMKTestingDAO dao = this.GetCBMMarkingTestingDAO();
            WELSAVIO_CBM_MARKING_TESTING entity = dao.LoadMarkingTestingBySID(mkTestingSID);
            return WELSAVIO_CBM_MARKING_TESTING.MakeMarkingTestingFromEntity(entity, mkExamSource);
        }

        /// <summary>
        /// All testings of the exam are loaded as entities and converted together, so the list's
        /// order is the order the DAO returns.
        /// </summary>
        public List<NCREMKTesting> GetMKTestingsByMKExamSID(string mkExamSID, INCREMKExamSource mkExamSource = null)
        {
            INCRECBMMKTestingDAO dao = this.GetCBMMarkingTestingDAO();
            List<WELSAVIO_CBM_MARKING_TESTING> entities = dao.LoadMarkingTestingsByExam(mkExamSID);
            return WELSAVIO_CBM_MARKING_TESTING.MakeMarkingTestingsFromEntities(entities, mkExamSource);
        }

        public NCREMKTesting GetMKTestingByTRTestingSID(string trTestingSID, INCREMKExamSource mkExamSource = null)
        {
            // The TR testing SID is passed as the marking testing SID, so a testing is found only
            // when the two values coincide.
            return this.GetMKTestingBySID(trTestingSID, mkExamSource);
        }
    }//End class
}//End namespace
