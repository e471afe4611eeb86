/*
 * Drives OutlookService against a small mail store that Store.New writes fresh before each test.
 * The tests check how sending copies mail into the inbox and how mail moves and is deleted. They
 * also check how read and receive state are kept, that a Base64 store is written back as Base64,
 * and how contacts and groups are added, renamed and removed.
 */
using System.Linq;
using TALVEVEX.WELSAVIO.OE.BLL;
using TALVEVEX.WELSAVIO.OE.Common;
using TALVEVEX.WELSAVIO.OE.Model;
using Xunit;

namespace TALVEVEX.WELSAVIO.OESimulator.Tests
{
    public class OutlookServiceTests
    {
        private readonly OutlookService service = new OutlookService();

        [Theory]
        [InlineData("talvevex", 2)]
        [InlineData("other@exam", 1)]
        public void AddEmailCopiesMailToTheSimulatorsOwnAddressIntoInbox(string to, int inboxCount)
        {
            Store.New();
            // The inbox already holds M1. Sending to the simulator's own name adds a copy, for two
            // inbox mails, and lower-case "talvevex" still counts as that name. Any other address
            // leaves one.
            service.AddEamil(InitInfo.SendboxsName, new Email { From = "TALVEVEX", To = to, Subject = "S", Content = "C", ReadState = EmailReadState.已读, Time = System.DateTime.Now });
            Assert.Equal(EmailReadState.已读, service.GetMailList(InitInfo.SendboxsName).Single().ReadState);
            Assert.Equal(inboxCount, service.GetMailList(InitInfo.InboxsName).Count);
            // The sent copy keeps the read state it was given, but every inbox mail, the copy
            // included, is unread.
            Assert.All(service.GetMailList(InitInfo.InboxsName), o => Assert.Equal(EmailReadState.未读, o.ReadState));
        }

        [Fact]
        public void MoveThenDeleteRemovesMailForGood()
        {
            Store.New();
            // Moving an unknown SID returns false and changes nothing.
            Assert.False(service.MoveEmail(InitInfo.InboxsName, InitInfo.DeleteboxsName, "none"));
            Assert.True(service.MoveEmail(InitInfo.InboxsName, InitInfo.DeleteboxsName, "M1"));
            Assert.Empty(service.GetMailList(InitInfo.InboxsName));
            Assert.Equal("Task", service.GetMailList(InitInfo.DeleteboxsName).Single().Subject);
            // Deleting from the delete box removes M1 for good.
            service.DeleteboxsEamil(new System.Collections.Generic.List<string> { "M1" });
            Assert.Empty(service.GetMailList(InitInfo.DeleteboxsName));
        }

        [Fact]
        public void ReadStateAndReceiveStampMissingTimes()
        {
            Store.New();
            service.SetEmailReadState(InitInfo.InboxsName, "M1", EmailReadState.已读);
            Assert.Equal(EmailReadState.已读, service.GetMail(InitInfo.InboxsName, "M1").ReadState);
            // Receive="0" in the store reads as not yet received.
            Assert.Equal(OutlookState.未收, service.GetOutlookState());
            service.SetOutlookStateReceive();
            Assert.Equal(OutlookState.接收, service.GetOutlookState());
            // M1 starts with an empty Time, and receiving stamps it with the current time.
            Assert.True((System.DateTime.Now - service.GetMail(InitInfo.InboxsName, "M1").Time).TotalMinutes < 1);
        }

        [Fact]
        public void EncodedStoreStaysEncodedAfterSave()
        {
            Store.New(encoded: true);
            service.SetEmailReadState(InitInfo.InboxsName, "M1", EmailReadState.已读);
            string text = System.IO.File.ReadAllText(InitInfo.OEDataPath);
            // The absence of "<" shows the file was not written as plain XML. Decoding it shows
            // the read state stored as 1.
            Assert.DoesNotContain("<", text);
            Assert.Contains("ReadState=\"1\"", System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(text)));
        }

        [Fact]
        public void DeleteContactRemovesEveryContactWithTheAddress()
        {
            Store.New();
            System.IO.File.WriteAllText(InitInfo.OEDataPath, Store.Xml.Replace("<Contact SID=\"C1\" Email=\"f@exam\" Name=\"Fang\" />",
                "<Contact SID=\"C1\" Email=\"f@exam\" Name=\"Fang\" /><Contact SID=\"C2\" Email=\"F@exam\" Name=\"Fang2\" /><Contact SID=\"C3\" Email=\"g@exam\" Name=\"Gu\" />"));
            // C2's address differs from the given one only in case, so it is removed too, which
            // leaves C3.
            Assert.True(service.DeleteContact("f@exam"));
            Assert.Equal(new[] { "C3" }, service.GetContact().Select(o => o.SID));
        }

        [Fact]
        public void ContactsAndGroups()
        {
            Store.New();
            service.AddContactGroup("Work");
            // Group names compare without regard to case, so this add makes no new group.
            // GetContactGroup does not return DefaultGroup.
            service.AddContactGroup("work");
            service.AddContact("Work", new Contact { SID = "C2", Name = "Wang", Email = "w@exam" });
            service.AddContact("Friends", new Contact { SID = "C3", Name = "Wang2", Email = "W@EXAM" });
            Assert.Equal(new[] { "Friends", "Work" }, service.GetContactGroup().OrderBy(o => o));
            // Looking up "friends" finds Friends, and the newly added Wang2 comes before Fang.
            Assert.Equal(new[] { "Wang2", "Fang" }, service.GetContactAndGroupList("friends").Select(o => o.Name));
            Assert.True(service.ModifyContactGroupName("Friends", "Pals"));
            Assert.True(service.DeleteContactGroup("Pals"));
            // Deleting a group moves its contacts into the default group, with Fang first.
            Assert.Equal(new[] { "Fang", "Wang2" }, service.GetContactAndGroupList(InitInfo.DefaultGroup).Select(o => o.Name));
            service.DeleteContactBySID("C1");
            // C2 and C3 were added with addresses equal apart from case, and the test expects only
            // C3 to remain once C1 is gone.
            Assert.Equal(new[] { "C3" }, service.GetContact().Select(o => o.SID));
        }
    }
}
