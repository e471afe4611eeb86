/*
 * Abstract postal code that refuses a null code when constructed and stores it through the
 * overridable Code property. Also declares an abstract location that pairs an address text with
 * such a code.
 */
using System;

namespace TelleRio.Biz.DataField.Communication
{
    public abstract class BasePostalCode
    {
        #region props

        public abstract string Code { get; protected set; }

        #endregion

        #region ctor

        public BasePostalCode(string code)
        {
            if (code == null)
                throw new ArgumentNullException();

            // Only null is rejected, so empty or whitespace codes are stored as given.
            Code = code;
        }

        #endregion

        #region 方法

        public abstract bool IsValid();

        #endregion
    }

    public abstract class BaseLocation
    {
        #region 方法

        public abstract string GetAddress();
        public abstract BasePostalCode GetPostalCode();

        #endregion
    }
}
