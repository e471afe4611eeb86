/*
 * Hosts the address book window: a group tree on the left and a list of contacts and groups on the
 * right, both filled from BLL.OutlookService when the form loads and again after deletes.
 * Selecting a tree node filters the list by that group, and the root node, which has no Tag, shows
 * everything. Toolbar buttons, menu items and double-clicks share the same handlers. Those
 * handlers check the list selection first and fall back to the selected tree node. List rows tell
 * groups (image index 0) from contacts (image index 1), and each row keeps the contact SID in a
 * hidden fifth sub-item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BLL = TALVEVEX.WELSAVIO.OE.BLL;
using Model = TALVEVEX.WELSAVIO.OE.Model;
using Common = TALVEVEX.WELSAVIO.OE.Common;


namespace TALVEVEX.WELSAVIO.OE
{
    public partial class ContactUI : Form
    {
        public ContactUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 新建联系人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemNewContact_Click(object sender, EventArgs e)
        {
            // The new contact goes into the group of the selected tree node when that node has a
            // non-empty Tag. Selecting the root, which has no Tag, or selecting nothing falls back
            // to Common.InitInfo.DefaultGroup.
            string defaultGroup = null;
            if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Tag != null && !string.IsNullOrEmpty(this.treeView1.SelectedNode.Tag.ToString()))
            {
                defaultGroup = this.treeView1.SelectedNode.Tag.ToString();
            }
            else
            {
                defaultGroup = Common.InitInfo.DefaultGroup;
            }
            // ShowDialog blocks until the dialog closes, and this form is handed to the dialog as
            // a reference.
            ContactAttributeUI source = new ContactAttributeUI(defaultGroup, this);
            source.StartPosition = FormStartPosition.CenterScreen;
            source.ShowDialog();
        }

        //加载联系人
        private void ContactUI_Load(object sender, EventArgs e)
        {
            //加载组树型目录
            LoadTreeView();
            //加载默认列表
            LoadListView();
        }

        public void LoadTreeView()
        {
            // The tree is rebuilt from scratch on each call, so earlier nodes and their selection
            // are discarded.
            treeView1.Nodes.Clear();
            // The root uses image 3 and gets no Tag, and the AfterSelect, delete and attribute
            // handlers all treat a null Tag as "not a group".
            TreeNode root = new TreeNode("主标识联系人");
            root.ImageIndex = 3;
            root.SelectedImageIndex = 3;
            root.StateImageIndex = 3;
            treeView1.Nodes.Add(root);
            BLL.OutlookService service = new BLL.OutlookService();
            List<string> groups = service.GetContactGroup();
            foreach (string group in groups)
            {
                root = new TreeNode(group);
                root.ImageIndex = 0;
                root.SelectedImageIndex = 0;
                root.StateImageIndex = 0;
                // Storing the group name in Tag marks the node as a real group for the selection,
                // delete and attribute handlers.
                root.Tag = group;
                treeView1.Nodes[0].Nodes.Add(root);
            }
            //扩展
            treeView1.ExpandAll();
        }

        /// <summary>
        /// 加载联系人和组的列表
        /// </summary>
        /// <param name="groupName">如果为空，则加载全部的联系人和组</param>
        public void LoadListView(string groupName = "")
        {
            this.listView1.Visible = true;
            this.listView1.SuspendLayout();
            this.listView1.Items.Clear();
            // Columns are recreated on every call, so the list always ends up with exactly the
            // four visible columns added below.
            this.listView1.Columns.Clear();

            ColumnHeader name = new ColumnHeader();
            name.Text = "姓名";
            name.Width = 150;
            this.listView1.Columns.Add(name);
            ColumnHeader email = new ColumnHeader();
            email.Text = "电子邮箱";
            email.Width = 150;
            this.listView1.Columns.Add(email);
            ColumnHeader phone = new ColumnHeader();
            phone.Text = "业务电话";
            phone.Width = 100;
            this.listView1.Columns.Add(phone);
            ColumnHeader mobile = new ColumnHeader();
            mobile.Text = "住宅电话";
            mobile.Width = 100;
            this.listView1.Columns.Add(mobile);
            BLL.OutlookService service = new BLL.OutlookService();
            // An empty groupName returns every contact and group, while a name passed from the
            // tree selection filters the list to that group.
            List<Model.Contact> contactList = service.GetContactAndGroupList(groupName);
            foreach (Model.Contact contact in contactList)
            {
                ListViewItem item = new ListViewItem();
                // ImageIndex doubles as the row type: the delete and attribute handlers treat 0 as
                // a group and 1 as a contact.
                item.ImageIndex = contact.ImageIndex;
                item.Text = contact.Name;
                item.SubItems.Add(contact.Email);
                item.SubItems.Add(contact.Phone);
                item.SubItems.Add(contact.Mobile);
                // Only four columns exist, so this fifth sub-item (index 4) is not displayed, but
                // toolStripButtonAttribute_Click reads it to find the contact.
                item.SubItems.Add(contact.SID);  //隐藏列用于存储邮件的唯一标识
                this.listView1.Items.Add(item);
            }
            this.listView1.ResumeLayout();
        }

        public void UpdateContent()
        {
            // This always reloads the unfiltered list, whatever group is selected in the tree.
            LoadListView();
        }

        /// <summary>
        /// 新建组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemGroup_Click(object sender, EventArgs e)
        {
            GroupAttributeUI group = new GroupAttributeUI(this);
            group.StartPosition = FormStartPosition.CenterScreen;
            group.ShowDialog();
        }

        //删除按钮
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            BLL.OutlookService service = new BLL.OutlookService();
            //如果是列表的操作
            if (this.listView1.SelectedItems.Count > 0)
            {
                // The list selection takes priority over the tree. A group row is deleted by its
                // displayed name, and the tree is rebuilt so its node disappears too.
                if (this.listView1.SelectedItems[0].ImageIndex == 0)
                {
                    if (MessageBox.Show("确定要从通讯簿中删除选定的组\r\n(组成员不会从该通讯簿中删除)？", "Outlook Express", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        service.DeleteContactGroup(this.listView1.SelectedItems[0].Text);
                        LoadTreeView();
                    }
                }
                else if (this.listView1.SelectedItems[0].ImageIndex == 1)
                {
                    if (MessageBox.Show("确定要永久删除所选项目？", "Outlook Express", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // Contacts are removed using the text of sub-item 1, the email column.
                        service.DeleteContact(this.listView1.SelectedItems[0].SubItems[1].Text);
                    }
                }
                // This runs whether or not the user confirmed, so the list is refreshed even after
                // No.
                LoadListView();
            }
            //如果是树型组列表的操作
            else if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Tag != null)
            {
                if (MessageBox.Show("确定要从通讯簿中删除选定的组\r\n(组成员不会从该通讯簿中删除)？", "Outlook Express", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    service.DeleteContactGroup(this.treeView1.SelectedNode.Text);
                }
                // The tree and the full list are reloaded after either answer.
                LoadTreeView();
                LoadListView();
            }

        }

        //鼠标单击选择组
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting the root node (null Tag) shows all entries, and a group node filters the
            // list by its text.
            if (this.treeView1.SelectedNode.Tag == null || this.treeView1.SelectedNode.Tag.ToString() == "")
            {
                LoadListView();
            }
            else
            {
                LoadListView(this.treeView1.SelectedNode.Text);
            }
            // Delete and Properties are enabled when a tree node or a list row is selected. The
            // same rule is reapplied in every selection and Leave handler.
            this.toolStripButtonDelete.Enabled = this.treeView1.SelectedNode != null || this.listView1.SelectedItems.Count > 0;
            this.toolStripButtonAttribute.Enabled = this.treeView1.SelectedNode != null || this.listView1.SelectedItems.Count > 0;
        }

        private void treeView1_Click(object sender, EventArgs e)
        {
        }

        private void listView1_Leave(object sender, EventArgs e)
        {
            // Leaving the list drops its selection, so the shared handlers then fall back to the
            // tree selection, and the buttons are recomputed from that.
            this.listView1.SelectedItems.Clear();
            this.toolStripButtonDelete.Enabled = this.treeView1.SelectedNode != null || this.listView1.SelectedItems.Count > 0;
            this.toolStripButtonAttribute.Enabled = this.treeView1.SelectedNode != null || this.listView1.SelectedItems.Count > 0;
        }

        private void treeView1_Leave(object sender, EventArgs e)
        {
            // Likewise, leaving the tree clears its selected node, so the button state then
            // depends only on the list.
            this.treeView1.SelectedNode = null;
            this.toolStripButtonDelete.Enabled = this.treeView1.SelectedNode != null || this.listView1.SelectedItems.Count > 0;
            this.toolStripButtonAttribute.Enabled = this.treeView1.SelectedNode != null || this.listView1.SelectedItems.Count > 0;
        }

        //查看属性
        private void toolStripButtonAttribute_Click(object sender, EventArgs e)
        {
            //如果是列表选项
            if (this.listView1.SelectedItems.Count > 0)
            {
                BLL.OutlookService service = new BLL.OutlookService();
                //如果是联系人
                if (this.listView1.SelectedItems[0].ImageIndex == 1)
                {
                    // The contact is matched by the SID stored in the hidden fifth sub-item.
                    Model.Contact contact = service.GetContact().Find(o => o.SID == this.listView1.SelectedItems[0].SubItems[4].Text);
                    // If no contact has the SID stored in the row, nothing opens.
                    if (contact == null) return;
                    ContactAttributeUI ui = new ContactAttributeUI(contact.GroupName, contact.SID, this);
                    ui.StartPosition = FormStartPosition.CenterScreen;
                    ui.ShowDialog();
                }
                //如果是组
                else if (this.listView1.SelectedItems[0].ImageIndex == 0)
                {
                    // Group rows open the group dialog by their displayed name.
                    GroupAttributeUI ui = new GroupAttributeUI(this.listView1.SelectedItems[0].Text, this);
                    ui.StartPosition = FormStartPosition.CenterScreen;
                    ui.ShowDialog();
                }

            }
            //如果是树型组列表的操作
            else if (this.treeView1.SelectedNode != null && this.treeView1.SelectedNode.Tag != null)
            {
                // With nothing chosen in the list, a tree node with a Tag opens its group dialog.
                // Any group node qualifies, but the root does not.
                GroupAttributeUI ui = new GroupAttributeUI(this.treeView1.SelectedNode.Text, this);
                ui.StartPosition = FormStartPosition.CenterScreen;
                ui.ShowDialog();
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.toolStripButtonDelete.Enabled = this.treeView1.SelectedNode != null || this.listView1.SelectedItems.Count > 0;
            this.toolStripButtonAttribute.Enabled = this.treeView1.SelectedNode != null || this.listView1.SelectedItems.Count > 0;
        }

        private void ToolStripMenuItemLogout_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ToolStripMenuItemNew_Click(object sender, EventArgs e)
        {
            // Menu items forward to the toolbar handlers with null arguments, which those handlers
            // never read.
            ToolStripMenuItemNewContact_Click(null, null);
        }

        private void toolStripMenuItemNewGroup_Click(object sender, EventArgs e)
        {
            ToolStripMenuItemGroup_Click(null, null);
        }

        private void ToolStripMenuItemSeeAttribute_Click(object sender, EventArgs e)
        {
            toolStripButtonAttribute_Click(null, null);
        }

        private void ToolStripMenuItemDeleteContact_Click(object sender, EventArgs e)
        {
            toolStripButtonDelete_Click(null, null);
        }

        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the tree acts like the Properties button, so it uses the same
            // list-first, tree-second choice.
            this.toolStripButtonAttribute_Click(null, null);
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a list row likewise opens the contact or group dialog for that row.
            this.toolStripButtonAttribute_Click(null, null);
        }
    }
}
