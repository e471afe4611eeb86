/*
 * Holds one contact's id, email, name, fax, mobile, phone, company and postcode as strings, with
 * no behaviour.
 */
namespace TALVEVEX.DorsaLin.BasicOperAndNet.FindParse
{
    public class OEContact
    {
        public string Sid { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Fax { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Company { get; set; }
        public string Postcode { get; set; }

    }
}
