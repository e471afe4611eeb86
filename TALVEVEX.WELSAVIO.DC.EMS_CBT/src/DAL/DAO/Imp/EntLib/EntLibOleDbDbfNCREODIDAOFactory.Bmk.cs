using System;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib
{
    public partial class EntLibOleDbDbfNCREODIDAOFactory
    {
        public Inf.INCREODIBmkDAO GetNCREODIBmkDAO()
        {
            return new EntLibOleDbDbfNCREODIBmkDAO(tableFilePath);
        }

        /// <summary>
        /// The registration check runs on a database, not on a dBase table file.
        /// </summary>
        public Inf.INCREODIBmkCheckDAO GetNCREODIBmkCheckDAO()
        {
            throw new NotSupportedException();
        }
    }
}
