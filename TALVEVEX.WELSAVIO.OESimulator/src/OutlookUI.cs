/*
 * Main mail window, with a tree of five local mailboxes on the left and a message list with a
 * read-only preview on the right. Selecting a tree node changes CurrentBox and reloads the list
 * from OutlookService. Each list item carries its Email in Tag, and the preview, read marking,
 * reply, delete and the opened windows all take it from there. The inbox shows nothing until
 * send/receive sets the service state to received, and delete, clear and send/receive each reload
 * the current box after they act.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE.BLL;
using TALVEVEX.WELSAVIO.OE.Common;
using TALVEVEX.WELSAVIO.OE.Model;

namespace TALVEVEX.WELSAVIO.OE
{
    /// <summary>
    /// 邮件主窗口：左侧五个邮件箱，右侧邮件列表和预览
    /// </summary>
    public partial class OutlookUI : Form
    {
        private readonly OutlookService service = new OutlookService();

        public OutlookUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前选中的邮件箱
        /// </summary>
        private string CurrentBox
        {
            // With no selection this falls back to the inbox; the root node has no Tag, so
            // selecting it yields null and an empty list.
            get { return this.treeView1.SelectedNode == null ? InitInfo.InboxsName : this.treeView1.SelectedNode.Tag as string; }
        }

        private void OutlookUI_Load(object sender, EventArgs e)
        {
            TreeNode root = new TreeNode("本地文件夹");
            foreach (string box in new[] { InitInfo.InboxsName, InitInfo.OutboxsName, InitInfo.SendboxsName, InitInfo.DeleteboxsName, InitInfo.DraftboxsName })
            {
                root.Nodes.Add(new TreeNode(InitInfo.DicBoxs[box]) { Tag = box });
            }
            this.treeView1.Nodes.Add(root);
            this.treeView1.ExpandAll();
            // Setting SelectedNode raises AfterSelect, which loads the inbox list on start-up.
            this.treeView1.SelectedNode = root.Nodes[0];
        }

        /// <summary>
        /// 加载邮件列表；未接收时收件箱为空
        /// </summary>
        public void LoadMailList()
        {
            string box = CurrentBox;
            // Clearing comes first so the list and preview are empty even on the early returns
            // below.
            this.listView1.Items.Clear();
            this.textBoxPreview.Clear();
            if (box == null)
            {
                return;
            }
            // The header text decides the column content in the item loop: 发件人 shows From and
            // anything else shows To, so it must be set before the loop.
            this.columnHeaderFrom.Text = box == InitInfo.InboxsName || box == InitInfo.DeleteboxsName ? "发件人" : "收件人";
            // While the state is 未收 the inbox stays empty; send/receive changes the state.
            if (box == InitInfo.InboxsName && service.GetOutlookState() == OutlookState.未收)
            {
                return;
            }
            foreach (Email email in service.GetMailList(box))
            {
                ListViewItemExtend item = new ListViewItemExtend();
                item.Text = email.ReadState == EmailReadState.已读 ? InitInfo.ReadStateFlag : "";
                item.SubItems.Add(string.IsNullOrEmpty(email.Attach) ? "" : "@");
                item.SubItems.Add(this.columnHeaderFrom.Text == "发件人" ? email.From : email.To);
                item.SubItems.Add(email.Subject);
                item.SubItems.Add(InitInfo.GetTimeString(email.Time));
                // Tag holds the Email itself; SelectedEmail, the preview and delete all read it
                // back from here.
                item.Tag = email;
                if (email.ReadState == EmailReadState.未读)
                {
                    item.Font = new Font(this.listView1.Font, FontStyle.Bold);
                }
                this.listView1.Items.Add(item);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.toolStripButtonDelete.Text = CurrentBox == InitInfo.DeleteboxsName ? "彻底删除" : "删除";
            LoadMailList();
        }

        /// <summary>
        /// 选中的邮件
        /// </summary>
        private Email SelectedEmail
        {
            // Only the first selected item is returned; delete reads all selected items instead.
            get { return this.listView1.SelectedItems.Count == 0 ? null : (Email)this.listView1.SelectedItems[0].Tag; }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Email email = SelectedEmail;
            if (email == null)
            {
                return;
            }
            this.textBoxPreview.Text = "发件人: " + email.From + "\r\n收件人: " + email.To + "\r\n抄送: " + email.Cc + "\r\n主题: " + email.Subject
                + (string.IsNullOrEmpty(email.Attach) ? "" : "\r\n附件: " + email.Attach) + "\r\n\r\n" + email.Content;
            // Marking read updates the service, the in-memory Email and the list row together, so
            // no reload is needed; the regular list font replaces the bold one.
            if (email.ReadState == EmailReadState.未读)
            {
                service.SetEmailReadState(CurrentBox, email.SID, EmailReadState.已读);
                email.ReadState = EmailReadState.已读;
                ListViewItem item = this.listView1.SelectedItems[0];
                item.Text = InitInfo.ReadStateFlag;
                item.Font = this.listView1.Font;
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            Email email = SelectedEmail;
            if (email != null)
            {
                new ReadEmailUI(email, this).Show();
            }
        }

        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            new WriteEmailUI(this).Show();
        }

        /// <summary>
        /// 回复、全部回复、转发选中的邮件
        /// </summary>
        private void Reply(ReplyType replyType)
        {
            Email email = SelectedEmail;
            if (email != null)
            {
                new WriteEmailUI(email, replyType, this).Show();
            }
        }

        private void toolStripButtonReply_Click(object sender, EventArgs e)
        {
            Reply(ReplyType.回复);
        }

        private void toolStripButtonReplyAll_Click(object sender, EventArgs e)
        {
            Reply(ReplyType.全部回复);
        }

        private void toolStripButtonForward_Click(object sender, EventArgs e)
        {
            Reply(ReplyType.转发);
        }

        /// <summary>
        /// 删除：已删除邮件箱中彻底删除，其它邮件箱移到已删除邮件箱
        /// </summary>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            // For example, three selected rows give three SIDs; with none selected nothing
            // happens.
            List<string> sidList = this.listView1.SelectedItems.Cast<ListViewItem>().Select(o => ((Email)o.Tag).SID).ToList();
            if (sidList.Count == 0)
            {
                return;
            }
            // In the deleted box, mail is removed for good only after confirmation; elsewhere it
            // moves to the deleted box. The log entry and reload follow either way.
            if (CurrentBox == InitInfo.DeleteboxsName)
            {
                if (MessageBox.Show("确定要永久删除所选邮件？", "Outlook Express", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    service.DeleteboxsEamil(sidList);
                }
            }
            else
            {
                service.MoveEmail(CurrentBox, InitInfo.DeleteboxsName, sidList);
            }
            InitInfo.LogOperation._OperationInfoLog("删除邮件");
            LoadMailList();
        }

        private void ToolStripMenuItemClearDeleteBoxs_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要清空已删除邮件？", "Outlook Express", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Reloading shows the emptied list when the deleted box is current; other boxes
                // reload unchanged.
                service.ClearDeleteboxsEamil();
                LoadMailList();
            }
        }

        /// <summary>
        /// 发送/接收：发件箱中的邮件移到已发送邮件，收件箱置为已接收
        /// </summary>
        private void toolStripButtonReceive_Click(object sender, EventArgs e)
        {
            // Every SID in the outbox moves to the sent box, so two outbox mails become two sent
            // mails; the received state set next lets the inbox list its mail.
            service.MoveEmail(InitInfo.OutboxsName, InitInfo.SendboxsName, service.GetMailList(InitInfo.OutboxsName).Select(o => o.SID).ToList());
            service.SetOutlookStateReceive();
            InitInfo.LogOperation._OperationInfoLog("发送/接收");
            LoadMailList();
        }

        private void toolStripButtonContact_Click(object sender, EventArgs e)
        {
            // Each click opens a new address book window.
            new ContactUI().Show();
        }

        private void ToolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
