/*
 * Declares two name-based operations: copying from one name to another, and deleting by name.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public interface INCRECBMCommandExecuteDAO
    {
        void Copy(string srcName, string destName);
        void Delete(string srcName);
    }
}
