/*
 * Abstract mobile number whose constructor stores the code through the overridable Code property.
 */
namespace TelleRio.Biz.DataField.Communication
{
    public abstract class BaseMobileNumber
    {
        public abstract string Code { get; set; }

        public BaseMobileNumber(string code)
        {
            Code = code;
        }

        public abstract bool IsValid();
    }
}
