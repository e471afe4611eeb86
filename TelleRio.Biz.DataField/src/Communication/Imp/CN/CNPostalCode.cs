/*
 * The CN implementation of BasePostalCode. The base constructor rejects null and then writes the
 * code through the Code override into _code, so Code returns exactly the string that was passed
 * in.
 */
using System;

namespace TelleRio.Biz.DataField.Communication.Imp.CN
{
    public class CNPostalCode : BasePostalCode
    {
        #region CNPostalCode 成员

        /// <summary>
        /// Assigned only through the protected Code setter, first by the base constructor and
        /// afterwards only by derived classes.
        /// </summary>
        private string _code;
        public override string Code
        {
            get { return _code; }
            protected set { _code = value; }
        }

        public CNPostalCode(string code)
            : base(code)
        {
        }

        public override bool IsValid()
        {
            throw new NotImplementedException();
        }

        public string GetProvinceCode()
        {
            throw new NotImplementedException();
        }

        public string GetPostAreaCode()
        {
            throw new NotImplementedException();
        }

        public string GetPostOfficeCode()
        {
            throw new NotImplementedException();
        }

        public string GetDeliveryCode()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
