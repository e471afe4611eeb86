/*
 * Abstract telephone number that stores its code through the overridable Code property and leaves
 * validity checking to subclasses.
 */
namespace TelleRio.Biz.DataField.Communication
{
    public abstract class BaseTelephoneNumber
    {
        public abstract string Code { get; set; }

        public BaseTelephoneNumber(string code)
        {
            Code = code;
        }

        public abstract bool IsValid();
    }
}
