/*
 * Abstract credential contract for comparing with another credential, validating, and converting
 * to and from a string.
 */
namespace TelleRio.Biz.DataField
{
    public abstract class CredentialBase
    {
        #region 方法

        public abstract bool Match(CredentialBase targetCredential);
        public abstract void Validate();
        public abstract void LoadFromString(string s);
        public abstract string SaveToString();

        #endregion
    }
}
