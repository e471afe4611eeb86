/*
 * Shows one email read-only and passes it on. The constructor fills the title, header block, body
 * and attachment button from the Email. The three toolbar handlers go through Reply, which opens a
 * WriteEmailUI in the chosen mode and closes this window. The attachment button copies the stored
 * attachment to a file the user picks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE.Common;
using TALVEVEX.WELSAVIO.OE.Model;

namespace TALVEVEX.WELSAVIO.OE
{
    /// <summary>
    /// 阅读邮件：显示邮件，保存附件，回复或转发
    /// </summary>
    public partial class ReadEmailUI : Form
    {
        private readonly Email email;
        private readonly OutlookUI outlookUI;

        public ReadEmailUI(Email email, OutlookUI outlookUI)
        {
            InitializeComponent();
            this.email = email;
            this.outlookUI = outlookUI;
            this.Text = email.Subject;
            this.textBoxHeader.Text = "发件人: " + email.From + "\r\n收件人: " + email.To + "\r\n抄送: " + email.Cc
                + "\r\n日期: " + InitInfo.GetTimeString(email.Time) + "\r\n主题: " + email.Subject;
            this.textBoxContent.Text = email.Content;
            this.buttonAttach.Text = email.Attach;
            // The button is hidden when the email has no attachment name, so buttonAttach_Click
            // only runs with a non-empty name.
            this.buttonAttach.Visible = !string.IsNullOrEmpty(email.Attach);
        }

        private void Reply(ReplyType replyType)
        {
            // outlookUI is passed on so the compose window can reload the main mail list after
            // sending.
            new WriteEmailUI(email, replyType, outlookUI).Show();
            this.Close();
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
        /// 附件另存为
        /// </summary>
        private void buttonAttach_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored copy is located from the attachment name alone, and the dialog offers
                // that same name as the default file name.
                string path = CommonHelper.GetAttachPath(email.Attach);
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.FileName = email.Attach;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        File.Copy(path, dialog.FileName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                ex._Log();
                MessageBox.Show(ex.Message, "Outlook Express", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
