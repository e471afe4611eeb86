/*
 * Declares one getter per DAO kind, so callers can obtain DAOs without naming an implementation.
 */
namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf
{
    public interface INCREODIDAOFactory
    {
        INCREODIBmkDAO GetNCREODIBmkDAO();
        INCREODIBmkCheckDAO GetNCREODIBmkCheckDAO();
        INCREODISjcjkDAO GetNCREODISjcjkDAO();
    }
}
