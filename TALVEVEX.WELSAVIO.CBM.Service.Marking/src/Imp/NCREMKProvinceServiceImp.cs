/*
 * Lists the marking system's provinces through a DAO taken from the injected factory, converting
 * entity rows into a province collection. GetProvinces is the only load path, and both code
 * lookups call it and then search that full list in memory.
 */
using TelleRio.Biz.DataField;
using TALVEVEX.WELSAVIO.CBM.DAL;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Collections.Generic;
using System.Transactions;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// Read-only service that lists the provinces known to the marking system.
    /// </summary>
    public class NCREMKProvinceServiceImp : INCREMKProvinceService
    {

        #region Dependency Injection

        private INCRECBMMKDAOFactory cbmMarkingDAOFactory;

        public NCREMKProvinceServiceImp(INCRECBMMKDAOFactory cbmMarkingDAOFactory)
        {
            this.cbmMarkingDAOFactory = cbmMarkingDAOFactory;
        }

        #endregion

        #region Utility

        protected INCRECBMMKProvinceDAO GetCBMMarkingProvinceDAO()
        {
            return cbmMarkingDAOFactory.GetCBMMarkingProvinceDAO();
        }

        #endregion

        #region Implements of INCREMKProvinceService

        /// <summary>
        /// Provinces come back ordered by code, as the DAO method name states; no transaction scope
        /// is used because nothing is written.
        /// </summary>
        public IProvinceCollection GetProvinces()
        {
            INCRECBMMKProvinceDAO mkProvinceDAO = GetCBMMarkingProvinceDAO();
            List<WELSAVIO_CBM_MARKING_PROVINCE> entity_mkProvinces = mkProvinceDAO.LoadMarkingProvincesOrderByCode();
            return WELSAVIO_CBM_MARKING_PROVINCE.MakeMarkingProvincesFromEntities(entity_mkProvinces);
        }

        public Province GetProvinceByCode(string provinceCode)
        {
            // Every call reloads all provinces. What comes back for an unknown code depends on the
            // collection's GetProvinceByCode.
            return GetProvinces().GetProvinceByCode(provinceCode);
        }

        public IProvinceCollection GetProvinceByCodes(params string[] provinceCodes)
        {
            // Loaded once and then searched for each code, so asking for many codes still costs
            // one database read.
            IProvinceCollection all = GetProvinces();
            ProvinceList provinces = new ProvinceList();
            foreach (string provinceCode in provinceCodes)
            {
                // Results keep the order of provinceCodes, and a repeated code adds its province
                // twice. Whatever the lookup returns for an unknown code is added as it is.
                provinces.Add(all.GetProvinceByCode(provinceCode));
            }
            return provinces;
        }

        #endregion

    }
}
