/*
 * Login modes a passport sign-in can use, stored as int values from zero to five.
 */
using System;

namespace TelleRio.Biz.Model.Passport
{
    [Flags]
    public enum PassportLoginModes : int
    {
        EmailByPassword = 0,
        MobileByPassword = 1,
        CodeByPassword = 2,
        MobileBySms = 3,

        QQ = 4,
        MSN = 5,
    }
}
