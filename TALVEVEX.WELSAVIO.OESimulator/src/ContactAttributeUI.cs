/*
 * A dialog that creates a new contact or edits an existing one, then saves it through
 * OutlookService into the group named in the combo box. Both constructors fill the group list, and
 * the editing one also looks the contact up by SID and copies its fields into the text boxes. On
 * OK the fields become a Contact, which is saved and logged, and the owning ContactUI is told to
 * refresh before the dialog closes.
 */
using System;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE.BLL;
using TALVEVEX.WELSAVIO.OE.Common;
using TALVEVEX.WELSAVIO.OE.Model;

namespace TALVEVEX.WELSAVIO.OE
{
    /// <summary>
    /// 联系人属性：新建或修改联系人
    /// </summary>
    public partial class ContactAttributeUI : Form
    {
        private readonly ContactUI contactUI;
        private readonly string sid;
        private readonly OutlookService service = new OutlookService();

        /// <summary>
        /// 在指定分组中新建联系人
        /// </summary>
        public ContactAttributeUI(string group, ContactUI contactUI)
        {
            InitializeComponent();
            this.contactUI = contactUI;
            // The default group always comes first, followed by the groups the service returns;
            // setting Text afterwards preselects the caller's group.
            this.comboBoxGroup.Items.Add(InitInfo.DefaultGroup);
            this.comboBoxGroup.Items.AddRange(service.GetContactGroup().ToArray());
            this.comboBoxGroup.Text = group;
        }

        /// <summary>
        /// 修改指定的联系人
        /// </summary>
        public ContactAttributeUI(string group, string sid, ContactUI contactUI) : this(group, contactUI)
        {
            this.sid = sid;
            // If no contact has this SID, the fields stay empty and the designer title is kept,
            // but sid is still stored, so saving reuses it.
            Contact contact = service.GetContact().Find(o => o.SID == sid);
            if (contact != null)
            {
                this.textBoxName.Text = contact.Name;
                this.textBoxEmail.Text = contact.Email;
                this.textBoxPhone.Text = contact.Phone;
                this.textBoxMobile.Text = contact.Mobile;
                this.textBoxFax.Text = contact.Fax;
                this.textBoxCompany.Text = contact.Company;
                this.textBoxPostcode.Text = contact.Postcode;
            }
            this.Text = contact == null ? this.Text : contact.Name + " 属性";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.textBoxName.Text.Trim() == "" || this.textBoxEmail.Text.Trim() == "")
            {
                MessageBox.Show("请输入姓名和电子邮件地址。", "通讯簿", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only name and email are trimmed. A null sid marks a new contact and gets a fresh
            // GUID, while editing keeps the existing SID.
            Contact contact = new Contact
            {
                SID = sid ?? InitInfo.GetGUID(),
                Name = this.textBoxName.Text.Trim(),
                Email = this.textBoxEmail.Text.Trim(),
                Phone = this.textBoxPhone.Text,
                Mobile = this.textBoxMobile.Text,
                Fax = this.textBoxFax.Text,
                Company = this.textBoxCompany.Text,
                Postcode = this.textBoxPostcode.Text,
            };
            service.AddContact(this.comboBoxGroup.Text, contact);
            InitInfo.LogOperation._OperationInfoLog("保存联系人：" + contact.Email);
            contactUI.UpdateContent();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
