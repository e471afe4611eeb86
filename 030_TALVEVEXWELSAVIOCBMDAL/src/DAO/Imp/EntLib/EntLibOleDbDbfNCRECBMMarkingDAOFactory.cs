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

        public INCRECBMMKManualMarkDataEntryDAO GetCBMMarkingManualMarkDataEntryDAO()
        {
            // Each call builds a new DAO on the same path. No instance is cached or shared between
            // callers.
            return new EntLibOleDbDbfNCRECBMMarkingManualMarkDataEntryDAO(tableFilePath);
        }

        #endregion
    }
}
