/*
 * Supplies SQLite-backed DAOs that share the connection string stored at construction, creating a
 * new DAO on each call. The Sjcjk DAO is not offered here, and requesting it throws
 * NotSupportedException.
 */
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class NSQLiteNCREODIDAOFactory : INCREODIDAOFactory
    {
        private string connectionString;

        public NSQLiteNCREODIDAOFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public INCREODIBmkDAO GetNCREODIBmkDAO()
        {
            return new NSQLiteNCREODIBmkDAO(this.connectionString);
        }


        public INCREODIBmkCheckDAO GetNCREODIBmkCheckDAO()
        {
            return new NSQLiteNCREODIBmkCheckDAO(this.connectionString);
        }

        public INCREODISjcjkDAO GetNCREODISjcjkDAO()
        {
            throw new System.NotSupportedException();
        }
    }
}
