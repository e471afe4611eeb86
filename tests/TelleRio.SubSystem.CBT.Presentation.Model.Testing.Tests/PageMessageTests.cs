// Jobs of 024: the JSON messages between page script and host, the page-script call descriptors
// and the page reply serialized for the XSLT page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Page;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Function;
using TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify;
using Xunit;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Tests
{
    /// <summary>
    /// Messages are parsed with InvokeNotify.FromJsonToNotify and checked through Json.NET's
    /// JObject.
    /// </summary>
    public class PageMessageTests
    {
        [Fact]
        public void AnswersFromThePageBecomeEntriesAndGoBackWithTheirState()
        {
            // One response item on page P1 with answer "B", display "b" and parameters "x";
            // FunctionName is empty.
            string json = "{\"FunctionName\":\"\",\"Family\":\"PageResponseInvokeNotify\",\"PageResponseItems\":[{\"Page\":\"P1\",\"Item\":\"I1\",\"SubItem\":\"S1\",\"Interaction\":\"R1\",\"Answer\":\"B\",\"Display\":\"b\",\"Parameters\":\"x\"}]}";
            // The untyped parse is enough to read Family, which must match exactly.
            Assert.True(PageResponseInvokeNotify.MatchInvokeNotify(InvokeNotify.FromJsonToNotify(json).Family));

            // The typed parse gives the items, which become entries keeping item, sub-item,
            // interaction and the three answer fields.
            PageResponseEntryList entries = PageResponseInvokeNotify.MakePageResponseEntries(InvokeNotify.FromJsonToNotify<PageResponseInvokeNotify>(json).PageResponseItems);
            PageResponseEntry entry = Assert.Single(entries);
            Assert.Equal(new[] { "I1", "S1", "R1", "B", "b", "x" }, new[] { entry.Item, entry.SubItem, entry.Interaction, entry.Answer.Content, entry.Answer.Display, entry.Answer.Parameters });

            JObject back = JObject.Parse(InvokeNotify.ToJson(new PageResponseInvokeNotify(PageResponseInvokeNotify.MakePageResponseItems(entries))));
            Assert.Equal("2", (string)back["PageResponseItems"][0]["State"]);   // answered: Completed
            // The page is not carried on the entry, so it comes back as an empty string.
            Assert.Equal("", (string)back["PageResponseItems"][0]["Page"]);
        }

        [Theory]
        [InlineData("", "0")]
        [InlineData("A", "2")]
        public void AnEntrysStateFollowsItsAnswer(string answer, string state)
        {
            // An empty answer gives state "0" and a non-empty one "2"; for example "A" gives "2".
            var entry = new PageResponseEntry("I1", "", "", new PageResponseAnswer(answer, answer, null));
            Assert.Equal(state, PageResponseInvokeNotify.MakePageResponseItem(entry).State);
        }

        [Fact]
        public void FlagsKeepTheirInteractionSequenceThroughTheEntryParameters()
        {
            // One flag item with InteractionSeq "3" and State 1, which reads as flagging below.
            string json = "{\"Family\":\"PageFlagInvokeNotify\",\"PageFlagItems\":[{\"Page\":\"P1\",\"Item\":\"I1\",\"SubItem\":\"\",\"Interaction\":\"R1\",\"InteractionSeq\":\"3\",\"State\":1}]}";
            PageFlagEntryList entries = PageFlagInvokeNotify.MakePageFlagEntries(InvokeNotify.FromJsonToNotify<PageFlagInvokeNotify>(json).PageFlagItems);
            PageFlagEntry entry = Assert.Single(entries);
            Assert.True(PageFlagEntry.IsFlagging(entry));
            Assert.Equal("R1", entry.ItemElementPath.Interaction);

            PageFlagInvokeNotify.PageFlagItem item = PageFlagInvokeNotify.MakePageFlagItems(entries).Single();
            // The rebuilt item gets back page, item, interaction, the sequence "3" and state 1,
            // although the entry exposes no sequence field the test reads.
            Assert.Equal(new object[] { "P1", "I1", "R1", "3", 1 }, new object[] { item.Page, item.Item, item.Interaction, item.InteractionSeq, item.State });
        }

        [Fact]
        public void AFlagEntryWithoutParametersGivesAnEmptySequence()
        {
            // With PARAMETERS_EMPTY the rebuilt sequence is an empty string.
            var entry = new PageFlagEntry("P1", "I1", "", "", FlagState.FlagStateValue.Flagging, PageFlagEntry.PARAMETERS_EMPTY);
            Assert.Equal("", PageFlagInvokeNotify.MakePageFlagItem(entry).InteractionSeq);
        }

        [Theory]
        [InlineData("PageResponseInvokeNotify", true)]
        [InlineData("pageresponseinvokenotify", false)]
        [InlineData(null, false)]
        public void FamiliesMatchExactly(string family, bool matches)
        {
            // Matching is case-sensitive, and null never matches.
            Assert.Equal(matches, PageResponseInvokeNotify.MatchInvokeNotify(family));
        }

        [Fact]
        public void FocusItemAttributesContentEiaAndEmaMessagesRoundTrip()
        {
            var focus = InvokeNotify.FromJsonToNotify<PageFocusInvokeNotify>(InvokeNotify.ToJson(new PageFocusInvokeNotify(new PageFocusInvokeNotify.PageFocusItem("P1", "I1", "S1", "R1"))));
            Assert.Equal("R1", focus.PageFocusItems.Single().Interaction);

            // The second item has no Page; only "_attr_help" counts as attribute help.
            var attrs = InvokeNotify.FromJsonToNotify<PageItemAttrInvokeNotify>("{\"FunctionName\":\"OnPageItemAttrValLooking\",\"PageItemAttrItems\":[{\"Page\":\"P1\",\"Item\":\"I1\",\"Attr\":\"_attr_help\"},{\"Item\":\"I2\",\"Attr\":\"score\"}]}");
            Assert.True(OnPageItemAttrValLookingInvokeFunction.MatchInvokeFunction(attrs.FunctionName));
            Assert.Equal(new[] { true, false }, attrs.PageItemAttrItems.Select(a => a.IsAttrHelp()));

            // The overload taking an object is given the JSON string cast to object.
            var content = InvokeNotify.FromJsonToNotify<PageItemContentInvokeNotify>((object)"{\"Page\":\"P1\",\"Item\":\"I1\",\"ItemContent\":\"<p>x</p>\"}");
            Assert.Equal("<p>x</p>", content.ItemContent);

            var eia = InvokeNotify.FromJsonToNotify<PageEIAInvokeNotify>(InvokeNotify.ToJson(new PageEIAInvokeNotify("P1", "I1", "R1", "word")));
            Assert.Equal(new[] { "P1", "I1", "R1", "word" }, new[] { eia.Page, eia.Item, eia.Interaction, eia.EIAInfoText });
            var ema = InvokeNotify.FromJsonToNotify<PageEMAInvokeNotify>("{\"FunctionName\":\"OnPageExecuteEMA\",\"Family\":\"PageEMAInvokeNotify\"}");
            Assert.True(OnPageExecuteEMAInvokeFunction.MatchInvokeFunction(ema.FunctionName));
        }

        [Fact]
        public void PageScriptCallsCarryTheirNamesAndParameters()
        {
            Assert.Equal("GetPageResponse", new GetPageResponseInvokeFunction().Name);
            Assert.Empty(new GetPageResponseInvokeFunction().GetParams());
            Assert.Equal(new object[] { "I1" }, new GetPageItemContentInvokeFunction("I1").GetParams());
            // A null item SID becomes an empty string parameter.
            Assert.Equal(new object[] { "" }, new GetPageItemContentInvokeFunction(null).GetParams());
            Assert.Equal(new object[] { "a,1,2,p;" }, new SetQuestionImageInvokeFunction("a,1,2,p;").GetParams());

            // The focus call sends one parameter, a JSON string with a single focus item whose
            // Page is left empty.
            var focus = new SetPageFocusInvokeFunction("I1", "S1", "R1");
            JObject item = (JObject)JObject.Parse((string)focus.GetParams().Single())["PageFocusItems"][0];
            Assert.Equal(new[] { "", "I1", "S1", "R1" }, new[] { (string)item["Page"], (string)item["Item"], (string)item["SubItem"], (string)item["Interaction"] });

            string flags = "{\"PageFlagItems\":[]}";
            Assert.Equal("SetPageFlag", new SetPageFlagInvokeFunction(flags).Name);
            Assert.Contains(flags, new SetPageFlagInvokeFunction(flags).GetParams());
            // The flag and response strings pass through unchanged as parameters.
            Assert.Contains("{}", new SetPageResponseInvokeFunction("{}").GetParams());
        }

        [Fact]
        public void ThePageReplyIsSerializedForTheXsltPage()
        {
            // The answer holds double quotes, which the serialized reply must carry through.
            var responses = new PageResponseEntryList(new PageResponseEntry("I1", "", "R1", new PageResponseAnswer("say \"hi\"", "", "")));
            var flags = new PageFlagEntryList { new PageFlagEntry("P1", "I1", "", "", FlagState.FlagStateValue.Flagging, null) };
            Dictionary<string, string> xsltParams = XsltPageReplyBlock.BuildXsltTemplateParams(new PageDisplayViewReply(responses, flags), new InvokeNotifyPageDisplayViewReplySerializer());

            // PageResponse is hex text, two digits per byte, of the UTF-16 little-endian JSON; for
            // example "{" is the bytes 7B and 00. Hex digits alone mean the quotes in the answer
            // never appear raw in the parameter.
            string hex = xsltParams["PageResponse"];
            byte[] bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            JObject response = JObject.Parse(Encoding.Unicode.GetString(bytes));
            Assert.Equal("say \"hi\"", (string)response["PageResponseItems"][0]["Answer"]);

            // PageFlag is JSON text without any double quotes, yet JObject.Parse still reads it.
            Assert.DoesNotContain("\"", xsltParams["PageFlag"]);
            Assert.Equal("I1", (string)JObject.Parse(xsltParams["PageFlag"])["PageFlagItems"][0]["Item"]);
        }
    }
}
