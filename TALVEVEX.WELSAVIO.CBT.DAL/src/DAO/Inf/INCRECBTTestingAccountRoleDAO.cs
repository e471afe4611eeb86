/*
 * Declares a single read that returns the full account role list, with no filter parameters.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingAccountRoleDAO
    {
        /// <summary>
        /// 获取账户权限列表
        /// </summary>
        /// <returns></returns>
        List<WELSAVIO_CBT_TESTING_ACCOUNT_ROLES> LoadAccountRoleList();
    }
}
