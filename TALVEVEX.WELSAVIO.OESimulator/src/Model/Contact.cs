using System;
namespace TALVEVEX.WELSAVIO.OE.Model
{
    /// <summary>
    /// Plain data holder for one contact: each property stores and returns its backing field with
    /// no validation, so null or empty strings pass through unchanged.
    /// </summary>
    public class Contact
    {
        /// <summary>
        /// A public field rather than a property, so callers read and write it directly; it stays
        /// null until assigned.
        /// </summary>
        public String SID;
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        private Int32 _imageIndex;
        private String _name;
        private String _email;
        private String _phone;
        private String _mobile;
        private String _fax;
        private String _company;
        private String _postcode;
        private String _groupName;
        /// <summary>
        /// The setter stores any Int32, including negative values, without a range check.
        /// </summary>
        public Int32 ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public String Email
        {
            get { return _email; }
            set { _email = value; }
        }
        public String Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        public String Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        public String Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }
        public String Company
        {
            get { return _company; }
            set { _company = value; }
        }
        public String Postcode
        {
            get { return _postcode; }
            set { _postcode = value; }
        }
        /// <summary>
        /// Holds the group name exactly as given; nothing here checks it or ties it to another
        /// object.
        /// </summary>
        public String GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
    }
}
