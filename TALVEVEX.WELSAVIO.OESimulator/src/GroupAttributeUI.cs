/*
 * A dialog that adds a contact group or renames one, depending on whether a current group name was
 * passed in. After a non-empty trimmed name is saved and logged, the owning ContactUI reloads its
 * tree and its content, and then the dialog closes.
 */
using System;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE.BLL;
using TALVEVEX.WELSAVIO.OE.Common;

namespace TALVEVEX.WELSAVIO.OE
{
    /// <summary>
    /// 组属性：新建组或修改组名
    /// </summary>
    public partial class GroupAttributeUI : Form
    {
        private readonly ContactUI contactUI;
        private readonly string group;

        /// <summary>
        /// 新建组
        /// </summary>
        public GroupAttributeUI(ContactUI contactUI)
        {
            InitializeComponent();
            this.contactUI = contactUI;
        }

        /// <summary>
        /// 修改指定组的组名
        /// </summary>
        public GroupAttributeUI(string group, ContactUI contactUI) : this(contactUI)
        {
            this.group = group;
            this.textBoxName.Text = group;
            this.Text = group + " 属性";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = this.textBoxName.Text.Trim();
            if (name == "")
            {
                MessageBox.Show("请输入组名。", "通讯簿", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            OutlookService service = new OutlookService();
            // group is null only when the one-argument constructor was used, so null means add and
            // anything else means rename from the old name to the new one.
            if (group == null)
            {
                service.AddContactGroup(name);
            }
            else
            {
                service.ModifyContactGroupName(group, name);
            }
            InitInfo.LogOperation._OperationInfoLog("保存组：" + name);
            contactUI.LoadTreeView();
            contactUI.UpdateContent();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
