/*
 * Checks that a resource configuration given as XML, once passed to the static init, registers
 * each family by code and into the category lists it names. It also checks that a sid and a family
 * name join into a file name and that a file name splits back into the two. The first test calls
 * Init twice, so the registry it fills is the shared state every later test sees.
 */
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Resource;
using TelleRio.Biz.Model.Resource.Config;
using TelleRio.Support.Functions;
using Xunit;

namespace TelleRio.Biz.Model.Tests
{
    // ResourceFamily 的登记是静态的，这些测试按顺序执行
    public class ResourceTests
    {
        /// <summary>
        /// Three families are declared. Each category element lists codes from them, and the
        /// default points at code 03. Empty category elements are included so that a category with
        /// no entries can be checked as an empty list.
        /// </summary>
        private const string Config =
            "<resourceConfigSection><resource>" +
            "<familys><add code=\"01\" name=\"jpg\" desc=\"图片\"/><add code=\"02\" name=\"mp3\" desc=\"音频\"/><add code=\"03\" name=\"bin\" desc=\"其它\"/></familys>" +
            "<downloads><add code=\"03\"/></downloads><audioCaptures/><audioPlays><add code=\"02\"/></audioPlays><videoPlays/><texts/>" +
            "<images><add code=\"01\"/></images><audios><add code=\"02\"/></audios><videos/><controls/>" +
            "<default code=\"03\"/></resource></resourceConfigSection>";

        [Fact]
        public void ConfigSectionRegistersFamiliesByCategory()
        {
            ResourceConfigSection.Init(ConfigSectionBase.FromXml<ResourceConfigSection>(Config));

            Assert.Equal(new[] { "01", "02", "03" }, ResourceFamily.Familys.Select(f => f.Code));
            // The test expects lookup by name to ignore case and a leading dot, since ".JPG" must
            // find the family named jpg. The family mp3 is registered, but not as an image, so
            // looking it up among images gives null.
            Assert.Same(ResourceFamily.Familys["01"], ResourceFamily.Images.GetByName(".JPG"));
            Assert.Null(ResourceFamily.Images.GetByName("mp3"));
            Assert.True(ResourceFamily.AudioPlays.Exists(ResourceFamily.Familys["02"]));
            Assert.Empty(ResourceFamily.VideoPlays);
            Assert.Equal("其它", ResourceFamily.Default.Desc);

            // 再次初始化先清除原登记
            ResourceConfigSection.Init(ConfigSectionBase.FromXml<ResourceConfigSection>(Config));
            // After the second Init the count is still 3, not 6. A code that was never registered,
            // such as 09, makes the indexer throw rather than return null.
            Assert.Equal(3, ResourceFamily.Familys.Count());
            Assert.Throws<KeyNotFoundException>(() => ResourceFamily.Familys["09"]);
        }

        [Theory]
        [InlineData("sid1", ".htm", "sid1.htm")]
        [InlineData("sid1", "zip", "sid1.zip")]
        [InlineData("sid1", "", "sid1")]
        public void ResourceFileNameJoinsSidAndFamily(string sid, string family, string fileName)
        {
            // In these cases ".htm" keeps its dot, "zip" gets one added, and an empty family
            // leaves the bare sid. The naming object and the static shortcut must give the same
            // text.
            Assert.Equal(fileName, SIDResourceFileNaming.Make(sid, family).FormatNamingText());
            Assert.Equal(fileName, SIDResourceFileNaming.MakeToFileName(sid, family));
        }

        [Fact]
        public void ResourceFileNameIsSplitAtTheLastDot()
        {
            // Only the last dot splits the name, so "a.b.mp3" gives sid "a.b" and family ".mp3".
            // The dot stays on the family, which lets formatting rebuild the exact input. A name
            // with no dot gets an empty family.
            SIDResourceFileNaming naming = SIDResourceFileNaming.MakeFromFileName("a.b.mp3");
            Assert.Equal("a.b", naming.ResourceSID);
            Assert.Equal(".mp3", naming.ResourceFamilyName);
            Assert.Equal("a.b.mp3", naming.FormatNamingText());
            Assert.Equal("", SIDResourceFileNaming.MakeFromFileName("noext").ResourceFamilyName);
        }
    }
}
