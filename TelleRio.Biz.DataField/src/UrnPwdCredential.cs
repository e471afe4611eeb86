/*
 * Holds a username and password as a credential that can be compared with another credential,
 * checked, and converted to and from text. Match accepts only another UrnPwdCredential, and both
 * fields must match through Username.MatchUsername and Password.MatchPassword. Validate hands each
 * field to the matching Username or Password validator. SaveToString writes the username and then
 * the password on separate lines, and LoadFromString reads them back in that order, so the two
 * must stay in step.
 */
using System.IO;

namespace TelleRio.Biz.DataField
{
    public class UrnPwdCredential : CredentialBase
    {
        private string _username;
        private string _password;

        public UrnPwdCredential()
        {
        }
        public UrnPwdCredential(string username, string password)
            : this()
        {
            Username = username;
            Password = password;
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        #region ICredential 成员

        public override bool Match(CredentialBase targetCredential)
        {
            if (targetCredential == null)
            {
                return false;
            }
            
            // Null and other credential types return false before the cast, so the cast below
            // never yields null.
            if (!(targetCredential is UrnPwdCredential))
            {
                return false;
            }

            UrnPwdCredential target = targetCredential as UrnPwdCredential;
            return DataField.Username.MatchUsername(this.Username, target.Username)
                && DataField.Password.MatchPassword(this.Password, target.Password);
        }

        public override void Validate()
        {
            DataField.Username.ValidateUsername(this.Username);
            DataField.Password.ValidatePassword(this.Password);
        }

        //----------------IWrappable------------------
        public override void LoadFromString(string s)
        {
            // For the round trip to hold, neither value may contain a line break; a missing line
            // leaves that property null.
            using (StringReader reader = new StringReader(s))
            {
                Username = reader.ReadLine();
                Password = reader.ReadLine();
            }
        }

        /// <summary>
        /// Each value ends with Environment.NewLine, so "amy" and "pw" become "amy", newline, "pw",
        /// newline.
        /// </summary>
        public override string SaveToString()
        {
            using (StringWriter writer = new StringWriter())
            {
                writer.WriteLine(this.Username);
                writer.WriteLine(this.Password);
                return writer.ToString();
            }
        }


        #endregion
    }


}
