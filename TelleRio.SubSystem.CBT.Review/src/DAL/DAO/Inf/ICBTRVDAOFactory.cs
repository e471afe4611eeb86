/*
 * Hands out the review DAO that RVSigningBLLService uses for sign-in lookups.
 */
namespace TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf
{
    public interface ICBTRVDAOFactory
    {
        ICBTRVQBDAO GetCBTRVQBDAO();
    }
}
