/*
 * Gives session tokens their own Token subtype; MakeFromValue hides the base factory so calls made
 * through SessionToken return a SessionToken.
 */
namespace TelleRio.SubSystem.CBT.Model.Session
{
    public class SessionToken : TelleRio.Infrastructure.DataType.Token
    {
        public SessionToken() : base()
        {
        }
        
        public SessionToken(string value) : base(value)
        {
        }
        
        public new static SessionToken MakeFromValue(string value)
        {
            return new SessionToken(value);
        }
    }
}
