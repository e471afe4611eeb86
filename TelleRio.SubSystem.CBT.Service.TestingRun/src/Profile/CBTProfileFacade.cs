/*
 * Converts a paper extraction result to and from a compact XML string. Saving writes the item
 * pool, serialized by ProfileFacade, as element text, and writes the partition item group picks as
 * Entry elements with Owner and Index attributes. Loading parses that XML, rebuilds the item pool
 * against the given paper, replays the picks, and builds a new result from the pool's item sets.
 */
using System.Linq;
using System.Xml.Linq;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Profile;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;

namespace TelleRio.SubSystem.CBT.Profile
{
    /// <summary>
    /// CBT配置门面：运行试卷抽取结果与文本之间的保存与装载。
    /// 抽取结果保存为抽取出的元件集（元件池配置）加分区元件组选取序号。
    /// </summary>
    public static class CBTProfileFacade
    {
        public static string SaveTestingRunPaperExtractResultToString(TRPaperExtractResult extractResult)
        {
            var root = new XElement("TRPaperExtractResult",
                new XElement("ItemPool", ProfileFacade.SaveItemPoolToString(extractResult.GetItemPool())),
                new XElement("PIGPickResult", extractResult.PIGPickResult == null ? null
                    : extractResult.PIGPickResult.Select(x => new XElement("Entry", new XAttribute("Owner", x.Key), new XAttribute("Index", x.Value)))));
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// 元件从试卷中取回，故须给出抽取结果所属的试卷。
        /// </summary>
        public static TRPaperExtractResult LoadTestingRunPaperExtractResultFromString(string text, TRPaper paper)
        {
            var root = XElement.Parse(text);
            ItemPool itemPool = ProfileFacade.LoadItemPoolFromString((string)root.Element("ItemPool"), paper);
            var pigPickResult = new PartitionItemGroupPickResult();
            foreach (var entry in root.Element("PIGPickResult").Elements("Entry"))
                pigPickResult.AddEntry((string)entry.Attribute("Owner"), (int)entry.Attribute("Index"));
            return new TRPaperExtractResult(new ItemSetList(itemPool.EnumItemSets()), pigPickResult);
        }
    }
}
