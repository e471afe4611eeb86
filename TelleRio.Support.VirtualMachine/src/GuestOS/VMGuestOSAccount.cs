/*
 * The guest operating system account that guest commands and sessions run under.
 */
namespace TelleRio.Support.VirtualMachine.GuestOS
{
    public class VMGuestOSAccount
    {
        public VMGuestOSAccount(string username, string password)
        {
            this.Username = username;
            this.Password = password;
        }

        public string Username { get; set; }
        public string Password { get; set; }

        public VMGuestOSAccount Clone()
        {
            return new VMGuestOSAccount(this.Username, this.Password);
        }
    }
}
