/*
 * Covers the item model: the default sub-items and interactions each family code creates, lookups
 * of sub-items, interactions and choices by SID, XML round trips through the serializers, and HTML
 * rendering of sub-items through their templates. It also covers exporting an item to a folder and
 * generating views from it, encrypting score files, and reading SN tags from body HTML.
 * MakeChoiceItem builds the shared single-choice fixture with two options. Tests that touch the
 * disk use a uniquely named folder under the temp path and delete it in a finally block, and the
 * culture test restores the thread culture the same way.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TelleRio.Biz.Model.Attribute.Imp;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Utils;
using TelleRio.Infrastructure.DataType;
using Xunit;

namespace TelleRio.Biz.Model.Tests
{
    public class ItemTests
    {
        /// <summary>一道单选题：题干、两个选项，带 ItemSID/SubItemSID（序列化要求）</summary>
        internal static Item.Item MakeChoiceItem()
        {
            // Family code "01" gives the item one default sub-item holding one choice interaction,
            // which the Single() calls below rely on.
            var item = new Item.Item("01") { Code = "Q1", Body = "<p>1+1=?</p>" };
            var sub = item.SubItems.Single();
            sub.ItemSID = item.SID;
            sub.Body = "<b>选择</b>";
            var choice = (ChoiceInteraction)sub.Interactions.Single();
            choice.SubItemSID = sub.SID;
            // Two options are added. The rendering test later counts them as two radio inputs, and
            // the XML test reads them back in this order.
            choice.AddSimpleChoice(new ChoiceInteraction.SimpleChoice { Body = "二" }, false);
            choice.AddSimpleChoice(new ChoiceInteraction.SimpleChoice { Body = "三" }, false);
            return item;
        }

        /// <summary>
        /// Each row maps an item family code to the family code of its default sub-item and to the
        /// MaxChoices of its first choice interaction. A 0 is also what FirstOrDefault gives when
        /// the family creates no choice interaction, so these rows do not tell those two cases
        /// apart.
        /// </summary>
        [Theory]
        [InlineData("01", "01", 1)]
        [InlineData("08", "01", 2)]
        [InlineData("12", "06", 0)]
        [InlineData("11", "05", 0)]
        [InlineData("05", "02", 0)]
        public void NewItemGetsDefaultSubItemByFamily(string family, string subFamily, int maxChoices)
        {
            var item = new Item.Item(family);
            Assert.Equal(1, item.SubCount);
            Assert.Equal(subFamily, item.SubItems.Single().FamilyCode);
            Assert.Equal(maxChoices, item.GetInteractionsByType<ChoiceInteraction>().Select(x => x.MaxChoices).FirstOrDefault());
        }

        [Fact]
        public void CompositeItemStartsEmptyAndTrueFalseHasTwoFixedOptions()
        {
            // Family "09" starts with no sub-items at all. Family "10" gets a choice interaction
            // with two fixed option bodies, in a set order and not randomly sorted.
            Assert.Empty(new Item.Item("09").SubItems);
            var judge = new Item.Item("10").GetInteractionsByType<ChoiceInteraction>().Single();
            Assert.False(judge.AllowRandomSort);
            Assert.Equal(new[] { "正确", "错误" }, judge.GetSimpleChoices().Select(x => x.Body));
            // A null family code is rejected by the constructor with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new Item.Item(null));
        }

        [Fact]
        public void InteractionLookupsFindOwnerOrReportMissing()
        {
            var item = MakeChoiceItem();
            var choice = item.GetInteractions().Single();
            Assert.Same(item.SubItems.Single(), item.GetSubItemByInteractionSID(choice.SID));
            Assert.Same(choice, item.GetInteractionByInteractionSID(choice.SID));
            // An unknown interaction SID yields int.MinValue as a sentinel instead of throwing.
            Assert.Equal(int.MinValue, item.GetSubItemSeqByInteractionSID("none"));
            Assert.Equal(new[] { choice.SID }, item.GetInteractionSIDs());
            var choices = ((ChoiceInteraction)choice).GetChoiceCollection();
            // Choice sequence numbers start at 1 and follow the collection order.
            Assert.Equal(new[] { 1, 2 }, choices.GetChoiceSeqsByChoiceSIDs(choices.Select(x => x.SID)));
            // When an order list is passed, the sequence follows that list. The first choice sits
            // second in it, so its sequence is 2.
            Assert.Equal(2, choices.GetChoiceSeqByChoiceSID(choices[0].SID, new IdentifierList { choices[1].SID, choices[0].SID }));
        }

        [Theory]
        [InlineData(1, "A")]
        [InlineData(2, "B")]
        [InlineData(3, null)]
        public void SequenceReferFindsItemBySeqOrNothing(int seq, string code)
        {
            // The sequence refer is one-based: 1 and 2 pick A and B, while 3 is past the end and
            // gives null.
            var items = new Item.Set.ItemList(new[] { new Item.Item { Code = "A" }, new Item.Item { Code = "B" } });
            var found = new Item.Refer.ItemSequenceRefer(seq).GetReferItem(items);
            Assert.Equal(code, found == null ? null : found.Code);
        }

        [Fact]
        public void ItemXmlRoundTripKeepsSubItemsInteractionsAndAttributes()
        {
            var item = MakeChoiceItem();
            var attr = new ListOfCharAttribute("难度");
            attr.InitValueFromSingleString("易");
            item.Attributes.Add(attr);
            // A second sub-item of family "02", whose body token {t1} names its text entry
            // interaction, so the round trip covers two interaction kinds and two sub-items.
            var cloze = new SubItem { ItemSID = item.SID, FamilyCode = "02", Seq = 2, Body = "A{t1}B" };
            cloze.Interactions.Add(new TextEntryInteraction { SID = "t1", SubItemSID = cloze.SID, ExpectedLength = 4 });
            item.SubItems.Add(cloze);

            var xml = new ItemSerializer().Serialize(item);
            var back = new ItemSerializer().DeSerialize(xml);

            Assert.Equal(item.SID, back.SID);
            Assert.Equal("Q1", back.Code);
            Assert.Equal(item.Body, back.Body);
            Assert.Equal(2, back.SubItems.Count);
            Assert.Equal(new[] { "二", "三" }, back.GetInteractionsByType<ChoiceInteraction>().Single().GetSimpleChoices().Select(x => x.Body));
            Assert.Equal(4, back.GetInteractionsByType<TextEntryInteraction>().Single().ExpectedLength);
            Assert.Equal("易", back.Attributes["难度"].DisplayText);
            // Serializing the read-back item must give the same XML text, so the round trip
            // neither loses nor reorders anything the serializer writes.
            Assert.Equal(xml, new ItemSerializer().Serialize(back));
        }

        [Fact]
        public void ItemXmlKeepsFractionalFullMarksUnderACommaDecimalCulture()
        {
            var item = MakeChoiceItem();
            item.FullMarks = 2.5m;
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German culture writes decimals with a comma. The assertion only passes if writing
            // and reading 2.5 does not follow the current culture's separator.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(2.5m, new ItemSerializer().DeSerialize(new ItemSerializer().Serialize(item)).FullMarks);
            }
            finally
            {
                // The original culture is restored even when the assertion fails, so later tests
                // on the same thread are not affected.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FileOperationsInteractionWithoutAppInfoRoundTrips()
        {
            var interaction = new FileOperationsInteraction { SID = "f1", SubItemSID = "s1", Code = "c", PackageResourceSID = "r" };
            var attr = new ListOfCharAttribute("难度");
            attr.InitValueFromSingleString("易");
            interaction.Attributes.Add(attr);

            var back = new FileOperationsInteractionSerializer().DeSerialize(new FileOperationsInteractionSerializer().Serialize(interaction));
            // No AppInfo was set before serializing, and it is expected to come back as null while
            // the attributes still round-trip.
            Assert.Null(back.AppInfo);
            Assert.Equal("易", back.Attributes["难度"].DisplayText);
        }

        [Fact]
        public void SubItemRendersToHtmlThroughItsTemplate()
        {
            var sub = MakeChoiceItem().SubItems.Single();
            string html = sub.ToHtml();
            Assert.Contains("<b>选择</b>", html);
            // Splitting on the radio marker gives one more piece than there are matches, so the
            // length minus one counts the radio inputs: one per option.
            Assert.Equal(2, html.Split(new[] { "type=\"radio\"" }, StringSplitOptions.None).Length - 1);
            // ResetPlainText recomputes PlainText. The assertions expect the body's text with the
            // tags stripped.
            sub.ResetPlainText();
            Assert.Contains("选择", sub.PlainText);
            Assert.DoesNotContain("<", sub.PlainText);
        }

        [Fact]
        public void ClozeBodyTokensBecomeInputs()
        {
            var sub = new SubItem { ItemSID = "i", FamilyCode = "02", Body = "<p>x</p>{t1}<i>y</i>" };
            sub.Interactions.Add(new TextEntryInteraction { SID = "t1", SubItemSID = sub.SID });
            string html = sub.ToHtml();
            // The {t1} token is expected to be replaced in place by an input named t1, with the
            // surrounding markup kept as it is.
            Assert.Matches("<p>x</p><input[^>]*name=\"t1\"[^>]*><i>y</i>", html);
        }

        [Fact]
        public void GapMatchGapsBecomeSelectsOfNumberedGapTexts()
        {
            var sub = new SubItem { ItemSID = "i", FamilyCode = "06", Body = "{g}" };
            // The blockquote holds two gap tokens and GapTextXml holds two gap texts. Each gap is
            // expected to become a select named after its gap SID.
            var gap = new GapMatchInteraction { SID = "g", SubItemSID = sub.SID, Blockquote = "A{gap1}B{gap2}", GapTextXml = "<GapText SID=\"t1\">x</GapText><GapText SID=\"t2\">y</GapText>" };
            sub.Interactions.Add(gap);
            string html = sub.ToHtml();
            Assert.Equal(2, Regex.Matches(html, "<select class=\"gap\" name=\"gap[12]\">").Count);
            Assert.Equal(new[] { "gap1", "gap2" }, gap.GetGapSIDs());
            // Gap text sequences are one-based in GapTextXml order, so asking for t2 and then t1
            // gives 2 and then 1.
            Assert.Equal(new[] { 2, 1 }, gap.GetGapTextCollection().GetGapTextSeqsByGapTextSIDs(new[] { "t2", "t1" }));
        }

        [Fact]
        public void ItemViewIsRenderedFromExportedPackage()
        {
            var item = MakeChoiceItem();
            // A mark-file resource holding one byte. The export is expected to write it as
            // MarkFiles/score.txt, which reads back as "A".
            item.Resources.Add(new ItemResource { Name = "score", Extension = ".txt", Data = new byte[] { 65 }, Type = ItemResourceType.FileOperationMarkFile });
            string dir = Path.Combine(Path.GetTempPath(), "x2item" + Guid.NewGuid().ToString("N"));
            try
            {
                // Exporting writes the item's files into dir. The checks below expect the template
                // file at the top level and the mark file under MarkFiles.
                ItemStorageHelper.ExtarctItemDataToLocalStorage(item, dir);
                Assert.True(File.Exists(Path.Combine(dir, "ItemTemplate.xsl")));
                Assert.Equal("A", File.ReadAllText(Path.Combine(dir, "MarkFiles", "score.txt")));

                string shell;
                // The shell stylesheet is read from a resource embedded in the model assembly and
                // set as the family's TemplateShell before the views are generated.
                using (var reader = new StreamReader(typeof(Item.Item).Assembly.GetManifestResourceStream("TelleRio.Biz.Model.Item.ItemTemplates.ChoiceItemShell.xsl")))
                {
                    shell = reader.ReadToEnd();
                }
                item.Family = new ItemFamily { Code = "01", ViewCount = 1, TemplateShell = shell };
                // ViewCount 1 yields one view string. It is expected to carry an item-<SID> marker
                // and the item body text.
                string[] views = ItemViewGenerator.GenItemViewData(item, dir);
                Assert.Single(views);
                Assert.Contains("item-" + item.SID, views[0]);
                Assert.Contains("1+1=?", views[0]);
                // After view generation, the item's PlainText is expected to include the option
                // text.
                Assert.Contains("二", item.PlainText);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EachItemViewIsRenderedFromItsOwnTemplate()
        {
            var item = MakeChoiceItem();
            // The shell holds a #ViewSeq# placeholder that each view is expected to replace with
            // its one-based number, so the two views read "view 1" and "view 2".
            item.Family = new ItemFamily { Code = "01", ViewCount = 2, TemplateShell = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/Item\"><p>view #ViewSeq#</p></xsl:template></xsl:stylesheet>" };
            string dir = Path.Combine(Path.GetTempPath(), "x2views" + Guid.NewGuid().ToString("N"));
            try
            {
                string[] views = ItemViewGenerator.GenItemViewData(item, dir);
                Assert.Equal(2, views.Length);
                Assert.Contains("view 1", views[0]);
                Assert.Contains("view 2", views[1]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UnknownFamilyHasNoTemplate()
        {
            // Family code "99" has no template: HasTemplate is false, and asking a sub-item for
            // its template throws NotImplementedException.
            Assert.False(new Item.Item("99").HasTemplate);
            Assert.Throws<NotImplementedException>(() => new SubItem { FamilyCode = "99" }.GetTemplate());
        }

        [Fact]
        public void ScoreXmlFileEncryptsAndDecryptsBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "x2crypt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string src = Path.Combine(dir, "Src.xml");
                File.WriteAllText(src, "<Root><QuestItem>secret</QuestItem></Root>");
                // Encrypts Src.xml into dir under the name Enc.xml. The plain text must no longer
                // appear in the output file.
                ItemScoreFileCryptUtils.EncryptOfItemFile(src, dir, "Enc.xml");
                string enc = Path.Combine(dir, "Enc.xml");
                Assert.DoesNotContain("secret", File.ReadAllText(enc));
                Assert.Contains("<QuestItem>secret</QuestItem>", ItemScoreFileCryptUtils.DecryptOfItemFile(enc));
                // DecryptOfItemFile on the unencrypted source still returns its content, so the
                // same call reads both forms.
                Assert.Contains("secret", ItemScoreFileCryptUtils.DecryptOfItemFile(src));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SNTagsAreReadFromItemAndSubItemHtml()
        {
            var item = MakeChoiceItem();
            // SN markers are sup elements whose class names the kind of target. The number after
            // SNInteraction_ is the interaction sequence, as the check for 2 below shows.
            item.Body = "<p>见<sup class=\"SNItem\">1</sup><sup class=\"SNInteraction_1\">x</sup></p>";
            var sub = item.SubItems.Single();
            sub.Body = "<sup class=\"SNSubItem\">a</sup><sup class=\"SNInteraction_2\">b</sup>";
            // The count of 2 matches the two markers in the item body alone. The sub-item's
            // markers are read through the sub-item itself below.
            Assert.Equal(2, item.GetSNTags().Count);
            Assert.Equal(item.SID, item.GetCertainSNTags<ItemSNTag>().Single().ReferItemSid);
            var interactionTag = sub.GetCertainSNTags<InteractionSNTag>().Single();
            Assert.Equal(2, interactionTag.ReferInteractionSeq);
            Assert.Equal(sub.SID, sub.GetCertainSNTags<SubItemSNTag>().Single().ReferSubItemSid);
        }
    }
}
