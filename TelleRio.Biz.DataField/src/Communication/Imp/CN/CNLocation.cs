/*
 * A location made of a free-text address and a CNPostalCode, exposed through BaseLocation as an
 * address string and a base postal code. Both values come from the constructor and stay settable.
 * Neither value is checked, so GetAddress and GetPostalCode may return null.
 */
namespace TelleRio.Biz.DataField.Communication.Imp.CN
{
    public class CNLocation : BaseLocation
    {
        private string _address;
        private CNPostalCode _postalCode;

        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        /// <summary>
        /// 邮编
        /// </summary>
        public CNPostalCode PostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; }
        }

        public CNLocation(string address, CNPostalCode postalCode)
        {
            this.Address = address;
            this.PostalCode = postalCode;
        }

        #region BaseLocation成员

        public override string GetAddress()
        {
            return Address;
        }

        public override BasePostalCode GetPostalCode()
        {
            return PostalCode;
        }

        #endregion
    }
}
