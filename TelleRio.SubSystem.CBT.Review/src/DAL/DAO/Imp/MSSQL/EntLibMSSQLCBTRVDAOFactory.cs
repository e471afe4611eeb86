/*
 * Keeps one connection string and gives it to every new question-bank DAO; each GetCBTRVQBDAO call
 * builds a fresh EntLibMSSQLCBTRVQBDAO.
 */
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.MSSQL
{
    public class EntLibMSSQLCBTRVDAOFactory : ICBTRVDAOFactory
    {
        private string connectionString;
        public EntLibMSSQLCBTRVDAOFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        #region ICBTRVDAOFactory 成员

        public ICBTRVQBDAO GetCBTRVQBDAO()
        {
            return new EntLibMSSQLCBTRVQBDAO(this.connectionString);
        }
        #endregion
    }
}
