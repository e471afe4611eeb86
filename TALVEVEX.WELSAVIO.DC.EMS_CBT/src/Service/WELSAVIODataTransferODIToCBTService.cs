/*
 * Holds two DAO factories, one for the CBT database and one for the ODI database, which the
 * service reads from. The constants name the connection-string settings for the CBT testing run
 * and combined databases. MarkService builds a service from a single CBT connection string.
 */
using System;
using System.Collections.Generic;

using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.MSSQL;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.Service
{
    public class WELSAVIODataTransferODIToCBTService
    {
        //选项设置数据库的连接字符串配置名
        public const string CONN_STRING_NAME_CBT_TESTING_RUN = "DB_CBT_TESTING_RUN";
        public const string CONN_STRING_NAME_CBT_TESTING_COMBIN = "DB_CBT_TESTING_COMBIN";

        private INCREODIDAOFactory welsavioCBTDAOFactory;
        private INCREODIDAOFactory welsavioODIDAOFactory; //CBT数据库和ODI数据库一般应该使用同种类型数据库类型以提高性能

        public WELSAVIODataTransferODIToCBTService(INCREODIDAOFactory welsavioCBTDAOFactory, INCREODIDAOFactory welsavioODIDAOFactory)
        {
            this.welsavioCBTDAOFactory = welsavioCBTDAOFactory;
            this.welsavioODIDAOFactory = welsavioODIDAOFactory;
        }

        /// <summary>
        /// Wraps the string in EntLibMSSQLNCREODIDAOFactory for the CBT side and passes null for
        /// the ODI factory, so only the CBT factory is usable on the returned service.
        /// </summary>
        public static WELSAVIODataTransferODIToCBTService MarkService(string welsavio_cbt_conn_str)
        {
            INCREODIDAOFactory welsavioCBTDAOFactory = new EntLibMSSQLNCREODIDAOFactory(welsavio_cbt_conn_str);
            return new WELSAVIODataTransferODIToCBTService(welsavioCBTDAOFactory, null);
        }
        
        public List<WELSAVIO_BMK> TransferData()
        {
            throw new NotImplementedException();
        }

    }
}
