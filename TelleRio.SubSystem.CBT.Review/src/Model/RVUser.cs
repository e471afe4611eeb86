/*
 * Pairs a question-bank user record with login credentials.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Review.Model
{
    public class RVUser
    {
        public BasicInfo QBUserInfo;
        public string Username;
        public string Password;

        public RVUser( BasicInfo qbUserInfo, string username, string password )
        {
            this.QBUserInfo = qbUserInfo;
            this.Username = username;
            this.Password = password;
        }

        public string GetUsername()
        {
            return Username;
        }

        /// <summary>
        /// Unlike GetUsername, this throws NullReferenceException when QBUserInfo is null.
        /// </summary>
        public string GetName()
        {
            return QBUserInfo.Name;
        }
    }
}
