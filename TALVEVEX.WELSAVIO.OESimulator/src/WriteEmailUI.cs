/*
 * Writes an email and saves it to the sent mailbox. The one-argument constructor gives an empty
 * form, and the second one fills the form from a source email for reply, reply-all or forward.
 * Sending checks the To field and copies a chosen local file into the attachment folder. It then
 * saves the Email through OutlookService under InitInfo.SendboxsName, logs it, reloads the owning
 * OutlookUI list and closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE.BLL;
using TALVEVEX.WELSAVIO.OE.Common;
using TALVEVEX.WELSAVIO.OE.Model;

namespace TALVEVEX.WELSAVIO.OE
{
    /// <summary>
    /// 撰写邮件：新邮件、回复、全部回复、转发
    /// </summary>
    public partial class WriteEmailUI : Form
    {
        /// <summary>
        /// 本邮箱的地址
        /// </summary>
        public const string SelfAddress = "TALVEVEX";

        private readonly OutlookUI outlookUI;

        public WriteEmailUI(OutlookUI outlookUI)
        {
            InitializeComponent();
            this.outlookUI = outlookUI;
        }

        /// <summary>
        /// 按回复类型由原邮件生成新邮件
        /// </summary>
        public WriteEmailUI(Email source, ReplyType replyType, OutlookUI outlookUI) : this(outlookUI)
        {
            if (replyType == ReplyType.转发)
            {
                // A forward keeps the attachment name and the subject but leaves To and Cc empty.
                this.textBoxSubject.Text = "Fw: " + source.Subject;
                this.textBoxAttach.Text = source.Attach;
            }
            else
            {
                this.textBoxSubject.Text = "Re: " + source.Subject;
                this.textBoxTo.Text = source.From;
                if (replyType == ReplyType.全部回复)
                {
                    // The sender comes first, then each To entry split on ';' or ',' and trimmed.
                    // Blanks and entries whose _ToUpper() equals SelfAddress are dropped, and
                    // duplicates are removed ignoring case. For example, From "a" and To "b; ,A"
                    // give "a;b".
                    this.textBoxTo.Text = string.Join(";", new[] { source.From }.Concat((source.To ?? "").Split(';', ','))
                        .Select(o => o.Trim()).Where(o => o != "" && o._ToUpper() != SelfAddress).Distinct(StringComparer.OrdinalIgnoreCase));
                    this.textBoxCc.Text = source.Cc;
                }
            }
            // Every mode quotes the source's headers and body under a separator, leaving two empty
            // lines at the top for the new text.
            this.textBoxContent.Text = "\r\n\r\n----- 原始邮件 -----\r\n发件人: " + source.From + "\r\n收件人: " + source.To
                + "\r\n抄送: " + source.Cc + "\r\n发送时间: " + InitInfo.GetTimeString(source.Time) + "\r\n主题: " + source.Subject + "\r\n\r\n" + source.Content;
            this.Text = this.textBoxSubject.Text;
        }

        private void buttonAttach_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.textBoxAttach.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// 发送：存入已发送邮件，选中的文件复制到附件目录
        /// </summary>
        private void toolStripButtonSend_Click(object sender, EventArgs e)
        {
            if (this.textBoxTo.Text.Trim() == "")
            {
                MessageBox.Show("请至少输入一个收件人。", "Outlook Express", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                string attach = this.textBoxAttach.Text.Trim();
                // An existing file is copied into OEAttachFullPath with OEAttachExt appended, and
                // only its file name is stored. Any other text, such as a forwarded attachment
                // name, is stored unchanged. For example, C:\a\r.doc becomes r.doc plus
                // OEAttachExt.
                if (File.Exists(attach))
                {
                    Directory.CreateDirectory(InitInfo.OEAttachFullPath);
                    File.Copy(attach, Path.Combine(InitInfo.OEAttachFullPath, Path.GetFileName(attach) + InitInfo.OEAttachExt), true);
                    attach = Path.GetFileName(attach);
                }
                Email email = new Email
                {
                    From = SelfAddress,
                    To = this.textBoxTo.Text.Trim(),
                    Cc = this.textBoxCc.Text.Trim(),
                    Subject = this.textBoxSubject.Text,
                    Attach = attach,
                    Flag = "",
                    Content = this.textBoxContent.Text,
                    ReadState = EmailReadState.已读,
                    Time = DateTime.Now,
                };
                new OutlookService().AddEamil(InitInfo.SendboxsName, email);
                InitInfo.LogOperation._OperationInfoLog("发送邮件：" + email.Subject);
            }
            catch (Exception ex)
            {
                ex._Log();
                MessageBox.Show(ex.Message, "Outlook Express", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On failure the window stays open and the list is not reloaded, so the user can
                // edit and send again.
                return;
            }
            if (this.outlookUI != null)
            {
                this.outlookUI.LoadMailList();
            }
            this.Close();
        }
    }
}
