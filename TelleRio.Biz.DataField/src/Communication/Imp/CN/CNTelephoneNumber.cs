/*
 * The CN implementation of BaseTelephoneNumber. Its Code override is what the base constructor
 * writes to, so that setter runs before the body of this constructor.
 */
using System;

namespace TelleRio.Biz.DataField.Communication.Imp.CN
{
    public class CNTelephoneNumber : BaseTelephoneNumber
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

        public CNTelephoneNumber(string code)
            : base(code)
        {
        }

        public override bool IsValid()
        {
            throw new NotImplementedException();
        }
    }
}
