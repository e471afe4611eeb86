/*
 * Declares the manager account contract: one insert, three single-field updates keyed by account
 * SID, and three lookups returning all managers, one by SID or one by username. The meaning of the
 * int returned by writes is left to implementations.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTManagerDAO
    {
        /// <summary>
        /// 插入管理员
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertManager(WELSAVIO_CBT_MANAGER entity);

        int UpdateManagerPasswordBySID(string accountSID, string password);

        int UpdateManagerNameBySID(string accountSID, string name);

        int UpdateManagerUsingStateBySID(string accountSID, int usingState);

        List<WELSAVIO_CBT_MANAGER> LoadManagers();

        WELSAVIO_CBT_MANAGER LoadManagerBySID(string accountSID);

        WELSAVIO_CBT_MANAGER LoadManagerByUsername(string username);
    }
}
