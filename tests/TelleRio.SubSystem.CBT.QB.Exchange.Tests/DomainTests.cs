/*
 * Checks the QB exchange domain objects. A PT clone gets new SIDs, while the references among its
 * pages, timing lines and play resources, and the img links in its leads, move to the cloned
 * objects. A PaperSetting survives Serialize and Deserialize, and the apply-scope wrapper names
 * its two int values.
 */
using System.Linq;
using System.Text.RegularExpressions;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using Xunit;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Tests
{
    public class DomainTests
    {
        // A paper template cloned with new SIDs; page-private timing lines, play resources
        // and the lead's image link follow the cloned page, timing line and image.
        [Fact]
        public void TemplateCloneRemapsSIDsAndImageLinks()
        {
            PT pt = new PT { Setting = new PaperSetting() };
            Page page = new Page();
            PagePrivateTimingLine line = new PagePrivateTimingLine { PageSID = page.SID };
            PaperImage image = new PaperImage { Extension = ".png" };
            // Ties the image's name to its SID, so the clone's image name can be checked against
            // the new SID: a SID s gives the name s + ".png".
            image.Name = image.SID + ".png";
            pt.Pages.Add(page);
            pt.TimingLines.Add(line);
            // The lead body links the image by its name under res/.
            pt.Leads.Add(new Lead { Body = "<p><img src=\"res/" + image.Name + "\"></p>" });
            pt.Resources.Add(image);
            pt.Resources.Add(new PaperPlayResource { TimingLineSID = line.SID });

            PT clone = pt.Clone();

            Page clonePage = clone.Pages.Single();
            PaperImage cloneImage = clone.Resources.OfType<PaperImage>().Single();
            Assert.NotEqual(page.SID, clonePage.SID);
            // The private timing line must point at the cloned page, and the play resource at the
            // cloned timing line, not at the originals.
            Assert.Equal(clonePage.SID, ((PagePrivateTimingLine)clone.TimingLines.Single()).PageSID);
            Assert.Equal(clone.TimingLines.Single().SID, clone.Resources.OfType<PaperPlayResource>().Single().TimingLineSID);
            Assert.Equal(cloneImage.SID + ".png", cloneImage.Name);
            Assert.Contains("res/" + cloneImage.Name, clone.Leads.Single().Body);
        }

        // An image whose name ends another image's name ("a.png", "xa.png") links each
        // img to its own cloned image.
        [Fact]
        public void TemplateCloneKeepsEachImageLinkOnItsOwnImage()
        {
            PT pt = new PT { Setting = new PaperSetting() };
            PaperImage a = new PaperImage { Extension = ".png", Name = "a.png" };
            // a.png is the tail of xa.png, so a link must match the whole name to reach the right
            // image.
            PaperImage xa = new PaperImage { Extension = ".png", Name = "xa.png" };
            pt.Leads.Add(new Lead { Body = "<p><img src=\"res/a.png\"><img src=\"res/xa.png\"></p>" });
            pt.Resources.Add(a);
            pt.Resources.Add(xa);

            PT clone = pt.Clone();

            string[] names = clone.Resources.OfType<PaperImage>().Select(x => "res/" + x.Name).ToArray();
            string[] links = Regex.Matches(clone.Leads.Single().Body, "src=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            // Both arrays follow insertion order, a then xa, so equal arrays mean each img src
            // names its own cloned image.
            Assert.Equal(names, links);
        }

        // The paper setting survives its XML form.
        [Fact]
        public void PaperSettingRoundTripsThroughXml()
        {
            PaperSetting setting = new PaperSetting();
            setting.SN.AutoGenSN = true;
            setting.SN.SubItemSNBunch.Reset = true;
            setting.SN.ItemSNBunch.Code = "SEQ_NUM";
            setting.Structure.Section.Add(new SectionPart { SID = "SP1", Name = "Part 1" });
            // Covers nested SN settings, a section part, and a relationship with a refer list, so
            // each of them must survive the XML round trip.
            setting.SectionPartRelationShips.Add(new PaperSettingSectionPartRelationShip { PartSID = "SP1", ReferPartSIDs = { "SP2" } });

            PaperSetting loaded = PaperSetting.Deserialize(setting.Serialize());

            Assert.True(loaded.SN.AutoGenSN && loaded.SN.SubItemSNBunch.Reset);
            Assert.Equal("SEQ_NUM", loaded.SN.ItemSNBunch.Code);
            Assert.Equal("Part 1", loaded.Structure.Section.Single().Name);
            Assert.Equal(new[] { "SP2" }, loaded.SectionPartRelationShips.Single().ReferPartSIDs);
        }

        [Theory]
        [InlineData(0, "试题")]
        [InlineData(1, "试卷")]
        public void ApplyScopeWrapperNamesItsValue(int value, string name)
        {
            // Name and ToString give the same text for each value.
            Assert.Equal(name, AttriApplyScopeWrapper.MakeFromIntValue(value).Name);
            Assert.Equal(name, AttriApplyScopeWrapper.MakeFromIntValue(value).ToString());
        }
    }
}
