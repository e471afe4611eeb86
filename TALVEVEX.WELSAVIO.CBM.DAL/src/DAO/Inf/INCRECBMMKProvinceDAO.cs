/*
 * Declares province data access: inserting one entity, loading all provinces as a list ordered by
 * code, and importing from or exporting to an IDataReader.
 */
using System.Collections.Generic;
using System.Data;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public interface INCRECBMMKProvinceDAO
    {
        /// <summary>
        /// 插入评卷省份
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertMarkingProvince(WELSAVIO_CBM_MARKING_PROVINCE entity);

        List<WELSAVIO_CBM_MARKING_PROVINCE> LoadMarkingProvincesOrderByCode();


        #region 导入导出

        int ImportMKProvinceRecords(IDataReader dataReader);

        IDataReader ExportMKProvinceRecords();

        #endregion 导入导出

    }
}
