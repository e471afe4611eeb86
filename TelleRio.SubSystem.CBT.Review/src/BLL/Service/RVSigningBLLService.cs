/*
 * Signs a user in by looking up the username and password through the review DAO and, on a match,
 * storing a new RVUser in the shared RVContext.
 */
using System;

using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Review.Model;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVSigningBLLService
    {
        private ICBTRVDAOFactory cbtRVDAOFactory;

        public RVSigningBLLService(ICBTRVDAOFactory cbtRVDAOFactory)
        {
            this.cbtRVDAOFactory = cbtRVDAOFactory;
        }

        protected ICBTRVQBDAO GetRVQBDAO()
        {
            return cbtRVDAOFactory.GetCBTRVQBDAO();
        }

        public void SignIn(string username, string password)
        {
            ICBTRVQBDAO dao = GetRVQBDAO();
            BasicInfo user = dao.LoadQBUserByUsrPwd(username, password);
            // No match raises a plain Exception and leaves any previously signed-in RVUser in
            // place.
            if (user == null)
            {
                throw new System.Exception("用户名或密码错误");
            }

            RVUser rvUser = new RVUser(user, username, password);
            RVContext.GetValidCurrent().RVUser = rvUser;
        }
    }
}
