/*
 * Factory for check-record DAOs over table files; each call builds a new DAO bound to the path
 * given at construction.
 */
namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib
{
    public partial class EntLibOleDbDbfNCREODIDAOFactory : Inf.INCREODIDAOFactory
    {
        private string tableFilePath;

        public EntLibOleDbDbfNCREODIDAOFactory(string tableFilePath)
        {
            this.tableFilePath = tableFilePath;
        }

        #region INCREODIDAOFactory 成员

        public Inf.INCREODISjcjkDAO GetNCREODISjcjkDAO()
        {
            return new EntLibOleDbDbfNCREODISjcjkDAO(tableFilePath);
        }

        #endregion
    }
}
