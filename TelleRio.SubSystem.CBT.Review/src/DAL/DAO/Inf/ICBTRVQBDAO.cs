/*
 * Declares the review lookups: a user by username and password, and lists of domains, Libs and
 * papers filtered by user, domain or Lib SID.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf
{
    public interface ICBTRVQBDAO
    {
        BasicInfo LoadQBUserByUsrPwd(string username, string password);
        BasicInfoList LoadQBDomainsByUserSID(string userSID);
        BasicInfoList LoadQBLibsByUserSID(string userSID, string domainSID);
        BasicInfoList LoadQBPapersByLibSID(string libSID, string domainSID);
        BasicInfoList LoadQBLibsByDomainSID(string domainSID);
    }
}
