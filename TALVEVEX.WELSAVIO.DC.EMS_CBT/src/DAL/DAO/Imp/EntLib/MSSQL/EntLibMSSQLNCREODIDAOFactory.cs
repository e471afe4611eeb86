/*
 * Hands out DAO objects that all receive the connection string given to the constructor;
 * GetNCREODIBmkDAO and GetNCREODIBmkCheckDAO each build a new object on every call instead of
 * reusing one.
 */
using System;

using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;


namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCREODIDAOFactory : INCREODIDAOFactory
    {
        /// <summary>
        /// Stored once and passed unchanged to every DAO this factory creates.
        /// </summary>
        private string connectionString;

        public EntLibMSSQLNCREODIDAOFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public INCREODIBmkDAO GetNCREODIBmkDAO()
        {
            return new EntLibMSSQLNCREODIBmkDAO(connectionString);
        }

        public INCREODIBmkCheckDAO GetNCREODIBmkCheckDAO()
        {
            return new EntLibMSSQLNCREODIBmkCheckDAO(connectionString);
        }

        public INCREODISjcjkDAO GetNCREODISjcjkDAO()
        {
            throw new NotImplementedException();
        }
    }
}
