/*
 * Tests input against a loose e-mail pattern: word characters, an @, then a domain with at least
 * one dot.
 */
using System.Text.RegularExpressions;

namespace TelleRio.Support.Functions
{
    public static class EmailHelper
    {
        public static bool IsEmail(string input)
        {
            string pattern = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
            var re = new Regex(pattern);
            return re.IsMatch(input);
        }
    }
}
