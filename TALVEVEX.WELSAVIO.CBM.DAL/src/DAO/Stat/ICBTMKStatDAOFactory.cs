/*
 * Hands out the two statistics DAOs: the general one and the QB one.
 */
namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat
{
    public interface ICBTMKStatDAOFactory
    {
        ICBTMKStatDAO GetCBTMKStatDAO();
        ICBTMKStatDAOForQB GetCBTMKStatDAOForQB();
    }
}
