/*
 * The CN implementation of BaseMobileNumber. Its Code override is what the base constructor writes
 * to, so that setter runs before the body of this constructor.
 */
using System;

namespace TelleRio.Biz.DataField.Communication.Imp.CN
{
    public class CNMobileNumber : BaseMobileNumber
    {
        public override string Code
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public CNMobileNumber(string code)
            : base(code)
        {
        }

        public override bool IsValid()
        {
            throw new NotImplementedException();
        }
    }
}
