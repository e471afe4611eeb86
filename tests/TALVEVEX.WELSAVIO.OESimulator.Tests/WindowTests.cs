/*
 * Drives the mail simulator's forms without user input: each test builds a form, sets its controls
 * by name through Store, fires named click handlers through Store, and then checks either the
 * controls or what a separate OutlookService instance reads back. Tests that change stored mail or
 * contacts first call Store.New, which returns a working folder. They expect it to leave a fresh
 * state in which receiving yields a mail with subject Task, and group Friends holds contact C1
 * with address f@exam. The reply and read tests only inspect controls, so they skip it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE;
using TALVEVEX.WELSAVIO.OE.BLL;
using TALVEVEX.WELSAVIO.OE.Common;
using TALVEVEX.WELSAVIO.OE.Model;
using Xunit;

namespace TALVEVEX.WELSAVIO.OESimulator.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// The service is not tied to any form, so asserts through it check the mail and contact
        /// data the forms left behind rather than what their controls display.
        /// </summary>
        private readonly OutlookService service = new OutlookService();

        [Fact]
        public void MainWindowShowsInboxOnlyAfterReceiveAndMarksReadMail()
        {
            Store.New();
            using (OutlookUI ui = new OutlookUI())
            {
                ui.Show();
                ListView list = Store.Get<ListView>(ui, "listView1");
                // The inbox list stays empty after Show; mail only arrives through the receive
                // handler.
                Assert.Empty(list.Items);
                Store.Click(ui, "toolStripButtonReceive_Click");
                // Column index 3 of the first received row is expected to read Task, the subject
                // of the mail the fresh state provides.
                Assert.Equal("Task", list.Items[0].SubItems[3].Text);
                // Selecting the row is what fills the preview box and changes the stored read
                // state to EmailReadState.已读, both checked right after.
                list.Items[0].Selected = true;
                Assert.Contains("Body", Store.Get<TextBox>(ui, "textBoxPreview").Text);
                Assert.Equal(EmailReadState.已读, service.GetMailList(InitInfo.InboxsName)[0].ReadState);
                // Deleting the selected mail moves it to the deleted box, which then holds exactly
                // one mail.
                Store.Click(ui, "toolStripButtonDelete_Click");
                Assert.Single(service.GetMailList(InitInfo.DeleteboxsName));
            }
        }

        [Fact]
        public void ComposeSendsMailWithAttachment()
        {
            string dir = Store.New();
            string file = Path.Combine(dir, "report.txt");
            File.WriteAllText(file, "data");
            using (WriteEmailUI ui = new WriteEmailUI(null))
            {
                ui.Show();
                Store.Get<TextBox>(ui, "textBoxTo").Text = "TALVEVEX";
                Store.Get<TextBox>(ui, "textBoxSubject").Text = "Homework";
                Store.Get<TextBox>(ui, "textBoxContent").Text = "Done";
                // The attachment box takes a full path; after sending, Attach keeps only the file
                // name, and the copied content is found again through CommonHelper.GetAttachPath.
                Store.Get<TextBox>(ui, "textBoxAttach").Text = file;
                Store.Click(ui, "toolStripButtonSend_Click");
            }
            Email sent = service.GetMailList(InitInfo.SendboxsName).Single();
            // All four fields are compared in one array, so a failure shows every value at once.
            Assert.Equal(new[] { "TALVEVEX", "Homework", "Done", "report.txt" }, new[] { sent.From, sent.Subject, sent.Content, sent.Attach });
            Assert.Equal("data", File.ReadAllText(CommonHelper.GetAttachPath(sent.Attach)));
            // Sending also delivers into the inbox, whose first mail then carries the new subject.
            Assert.Equal("Homework", service.GetMailList(InitInfo.InboxsName)[0].Subject);
        }

        /// <summary>
        /// Each row gives the expected To, Cc, Subject and Attach for one reply type built from the
        /// same source mail: 回复 answers only the sender, 全部回复 adds the other recipients except
        /// TALVEVEX and keeps Cc, and 转发 empties the addresses but keeps the attachment.
        /// </summary>
        [Theory]
        [InlineData(ReplyType.回复, "teacher@exam", "", "Re: Task", "")]
        [InlineData(ReplyType.全部回复, "teacher@exam;a@exam", "c@exam", "Re: Task", "")]
        [InlineData(ReplyType.转发, "", "", "Fw: Task", "a.doc")]
        public void ReplyFillsFieldsByReplyType(ReplyType type, string to, string cc, string subject, string attach)
        {
            // The source has two recipients and a Cc so reply-all's handling is visible: To
            // "TALVEVEX;a@exam" becomes "teacher@exam;a@exam" after the sender.
            Email source = new Email { From = "teacher@exam", To = "TALVEVEX;a@exam", Cc = "c@exam", Subject = "Task", Attach = "a.doc", Content = "Body" };
            using (WriteEmailUI ui = new WriteEmailUI(source, type, null))
            {
                // The fields are already filled after construction, so no Show is needed before
                // reading them.
                Assert.Equal(new[] { to, cc, subject, attach }, new[] { "textBoxTo", "textBoxCc", "textBoxSubject", "textBoxAttach" }.Select(o => Store.Get<TextBox>(ui, o).Text));
                // EndsWith rather than Equal because each reply type places the original body
                // after whatever text the form puts before it.
                Assert.EndsWith("Body", Store.Get<TextBox>(ui, "textBoxContent").Text);
            }
        }

        [Fact]
        public void ReadWindowShowsMailAndAttachment()
        {
            using (ReadEmailUI ui = new ReadEmailUI(new Email { From = "f", To = "t", Subject = "S", Attach = "a.doc", Content = "Body" }, null))
            {
                ui.Show();
                Assert.Equal("Body", Store.Get<TextBox>(ui, "textBoxContent").Text);
                // A non-empty Attach makes the attachment button visible.
                Assert.True(Store.Get<Button>(ui, "buttonAttach").Visible);
            }
        }

        [Fact]
        public void AddressBookAddsEditsContactsAndGroups()
        {
            Store.New();
            using (ContactUI contacts = new ContactUI())
            {
                contacts.Show();
                // The fresh state has group Friends as the first child of the first root node.
                Assert.Equal("Friends", Store.Get<TreeView>(contacts, "treeView1").Nodes[0].Nodes[0].Text);
                // Built with only the owner, the group form creates a group; the overload taking a
                // name edits that group, here renaming Work to Office.
                using (GroupAttributeUI group = new GroupAttributeUI(contacts))
                {
                    Store.Get<TextBox>(group, "textBoxName").Text = "Work";
                    Store.Click(group, "buttonOK_Click");
                }
                using (GroupAttributeUI group = new GroupAttributeUI("Work", contacts))
                {
                    Store.Get<TextBox>(group, "textBoxName").Text = "Office";
                    Store.Click(group, "buttonOK_Click");
                }
                using (ContactAttributeUI contact = new ContactAttributeUI("Office", contacts))
                {
                    Store.Get<TextBox>(contact, "textBoxName").Text = "Wang";
                    Store.Get<TextBox>(contact, "textBoxEmail").Text = "w@exam";
                    Store.Click(contact, "buttonOK_Click");
                }
                Assert.Equal("Wang", service.GetContactAndGroupList("Office").Single().Name);
                // Editing existing contact C1 in Friends preloads its email; changing the group
                // box and confirming moves it to Office and leaves Friends empty.
                using (ContactAttributeUI contact = new ContactAttributeUI("Friends", "C1", contacts))
                {
                    Assert.Equal("f@exam", Store.Get<TextBox>(contact, "textBoxEmail").Text);
                    Store.Get<ComboBox>(contact, "comboBoxGroup").Text = "Office";
                    Store.Click(contact, "buttonOK_Click");
                }
                // C1 is expected first in Office, ahead of Wang, who was added earlier.
                Assert.Equal("C1", service.GetContactAndGroupList("Office")[0].SID);
                Assert.Empty(service.GetContactAndGroupList("Friends"));
                Assert.Contains("Wang", Store.Get<ListView>(contacts, "listView1").Items.Cast<ListViewItem>().Select(o => o.Text));
            }
        }
    }
}
