/*
 * Checks for exactly eleven \d digits and no other characters; for example, "12345678901" passes
 * and "1234-5678901" fails.
 */
using System.Text.RegularExpressions;

namespace TelleRio.Support.Functions
{
    public static class MobileHelper
    {
        public static bool IsValid(string mobile)
        {
            Regex r = new Regex(@"^\d{11}$"); // 定义正则表达式
            return r.IsMatch(mobile); // 比较正则表达式
        }
    }
}
