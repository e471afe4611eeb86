/*
 * Hands out DAOs that read dBASE tables through ODBC, all bound to the single table file path
 * given at construction. Only GetNCREODIBmkDAO is supported: it builds a new
 * EntLibOdbcDbfNCREODIBmkDAO on every call, and the other two getters throw NotSupportedException.
 */
using System;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib
{
    public class EntLibOdbcDbfNCREODIDAOFactory : INCREODIDAOFactory
    {
        private string tableFilePath;

        public EntLibOdbcDbfNCREODIDAOFactory(string tableFilePath)
        {
            this.tableFilePath = tableFilePath;
        }

        public INCREODIBmkDAO GetNCREODIBmkDAO()
        {
            return new EntLibOdbcDbfNCREODIBmkDAO(tableFilePath);
        }

        public INCREODIBmkCheckDAO GetNCREODIBmkCheckDAO()
        {
            throw new NotSupportedException();
        }

        public INCREODISjcjkDAO GetNCREODISjcjkDAO()
        {
            throw new NotSupportedException();
        }
    }
}
