using System.Data.Common;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于ADO.Net MS SQL Server的TestResult资源库 CBT.MK 统计计算 DAO 对象工厂
    /// </summary>
    public class EntLibMSSQLCBTMKStatDAOFactory : ICBTMKStatDAOFactory
    {
        /// <summary>
        /// Used for the statistics DAO; the QB string serves question-bank reads only.
        /// </summary>
        private string connectionString_MKPartion;
        private string connectionString_QB;

        /// <summary>
        /// 基于ADO.Net MS SQL Server的TestResult资源库 CBT.MK 统计计算 DAO 对象工厂构造函数
        /// </summary>
        /// <param name="connectionString_MKPartion">数据库连接字符串</param>
        /// <param name="connectionString_QB">题库数据库连接字符串</param>
        public EntLibMSSQLCBTMKStatDAOFactory(string connectionString_MKPartion, string connectionString_QB)
        {
            this.connectionString_MKPartion = connectionString_MKPartion;
            this.connectionString_QB = connectionString_QB;
        }

        #region ICBTMKStatDAOFactory 成员

        /// <summary>
        /// A new DAO is created on every call; no instance is cached.
        /// </summary>
        public ICBTMKStatDAO GetCBTMKStatDAO()
        {
            return new EntLibMSSQLCBTMKStatDAO(connectionString_MKPartion);
        }

        public ICBTMKStatDAOForQB GetCBTMKStatDAOForQB()
        {
            return new EntLibMSSQLCBTMKStatDAOForQB(connectionString_QB);
        }

        #endregion
    }
}
