/*
 * Holds one mail's sender, recipients, copy list, subject, attachment and body as strings, with no
 * behaviour.
 */
namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    public class OutlookMail
    {

        public string From { get; set; }
        public string To { get; set; }
        public string Cc { get; set; }
        public string Subject { get; set; }
        public string Attach { get; set; }
        public string Content { get; set; }
    }
}
