/*
 * Defines the interaction kinds placed inside items, and each constructor assigns a fresh
 * GUID-based SID. Choice and gap-match interactions keep their options as XML fragments in a
 * string property. AddSimpleChoice appends a serialized element to that string.
 * GetChoiceCollection and GetGapTextCollection wrap the fragment in a root element and parse it
 * again on every call, so editing the returned objects never changes the stored string. The
 * collections turn option SIDs into sequence numbers through IntSequence.FromIndex.
 * FileOperationsInteraction reads its materials and interaction-family codes from AppInfo and
 * tolerates a missing AppInfo.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using TelleRio.Biz.Model.External.Application;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 选择交互。Body 存放选项：若干 &lt;SimpleChoice SID Fixed&gt;选项Html&lt;/SimpleChoice&gt;
    /// </summary>
    public class ChoiceInteraction : Interaction
    {
        public ChoiceInteraction()
        {
            SID = Identifier.Format(System.Guid.NewGuid());
            // Defaults: options may be shuffled, and one choice is allowed.
            AllowRandomSort = true;
            MaxChoices = 1;
        }

        public string Body { get; set; }
        public string Prompt { get; set; }
        public string PromptWithNoHtml
        {
            get { return Prompt == null ? null : Prompt.ToHtmlPlainText(); }
        }
        public int MaxChoices { get; set; }
        public bool AllowRandomSort { get; set; }
        public int ColumnCount { get; set; }
        public LayoutDirectionWrapper ChoiceLayoutDirection { get; set; }

        /// <summary>
        /// 选项
        /// </summary>
        public class SimpleChoice
        {
            public SimpleChoice()
            {
                // In GetChoiceCollection this GUID is generated and then overwritten by the object
                // initializer with the SID read from the XML.
                SID = Identifier.Format(System.Guid.NewGuid());
            }

            public string SID { get; set; }
            public string Body { get; set; }
            /// <summary>
            /// 随机排序时位置固定
            /// </summary>
            public bool Fixed { get; set; }

            public string BodyWithNoHtml
            {
                get { return Body == null ? null : Body.ToHtmlPlainText(); }
            }
        }

        public void AddSimpleChoice(SimpleChoice simpleChoice, bool isFixed)
        {
            simpleChoice.Fixed = isFixed;
            // Writes Fixed as "true" or "false", which the bool? cast in GetChoiceCollection reads
            // back. A null choice body becomes an empty CDATA section.
            Body = (Body ?? string.Empty) + new XElement("SimpleChoice", new XAttribute("SID", simpleChoice.SID), new XAttribute("Fixed", isFixed), new XCData(simpleChoice.Body ?? string.Empty));
        }

        public IList<SimpleChoice> GetSimpleChoices()
        {
            return GetChoiceCollection();
        }

        public ChoiceCollection GetChoiceCollection()
        {
            // The root element is added because Body holds sibling elements with no single root. A
            // null Body gives "<Body></Body>" and an empty collection. A missing Fixed attribute
            // reads as false, and x.Value unwraps the CDATA text.
            return new ChoiceCollection(XElement.Parse("<Body>" + Body + "</Body>").Elements("SimpleChoice")
                .Select(x => new SimpleChoice { SID = (string)x.Attribute("SID"), Fixed = (bool?)x.Attribute("Fixed") ?? false, Body = x.Value }));
        }

        /// <summary>
        /// 选项集合：按选项SID取序号（从1起）；给出乱序后的SID列表时按该顺序
        /// </summary>
        public interface IChoiceCollection : IEnumerable<SimpleChoice>
        {
            int GetChoiceSeqByChoiceSID(string choiceSID, IdentifierList choiceSIDsOrder = null);
            List<int> GetChoiceSeqsByChoiceSIDs(IEnumerable<string> choiceSIDs, IdentifierList choiceSIDsOrder = null);
        }

        public class ChoiceCollection : List<SimpleChoice>, IChoiceCollection
        {
            public ChoiceCollection(IEnumerable<SimpleChoice> choices) : base(choices) { }

            public int GetChoiceSeqByChoiceSID(string choiceSID, IdentifierList choiceSIDsOrder = null)
            {
                // Without an order, the stored order is used. With stored choices A, B, C and
                // shuffled order [C, A, B], SID A is found at index 1 of the shuffled order rather
                // than 0 of the stored one.
                IdentifierList order = choiceSIDsOrder ?? new IdentifierList(this.Select(x => x.SID));
                return IntSequence.FromIndex(order.IndexOf(choiceSID));
            }

            public List<int> GetChoiceSeqsByChoiceSIDs(IEnumerable<string> choiceSIDs, IdentifierList choiceSIDsOrder = null)
            {
                // Each SID is resolved on its own, so the result keeps the input order and any
                // repeats.
                return choiceSIDs.Select(x => GetChoiceSeqByChoiceSID(x, choiceSIDsOrder)).ToList();
            }
        }
    }

    /// <summary>
    /// 文本填空交互
    /// </summary>
    public class TextEntryInteraction : Interaction
    {
        public TextEntryInteraction()
        {
            SID = Identifier.Format(System.Guid.NewGuid());
        }

        public string EditMask { get; set; }
        public TextEntryTypeWrapper EntryType { get; set; }
        public int ExpectedCols { get; set; }
        public int ExpectedLength { get; set; }
        public int ExpectedRows { get; set; }
        public bool IsMultiRow { get; set; }
    }

    /// <summary>
    /// 选词填空交互。Blockquote 为以'{空位SID}'标出空位的正文，GapTextXml 存放候选词：若干 &lt;GapText SID&gt;文本&lt;/GapText&gt;
    /// </summary>
    public class GapMatchInteraction : Interaction
    {
        public GapMatchInteraction()
        {
            SID = Identifier.Format(System.Guid.NewGuid());
        }

        public string Blockquote { get; set; }
        public string GapTextXml { get; set; }
        public string Prompt { get; set; }

        /// <summary>
        /// 候选词
        /// </summary>
        public class GapText
        {
            public string SID { get; set; }
            public string Body { get; set; }
        }

        public IList<GapText> GetGapTexts()
        {
            return GetGapTextCollection();
        }

        public GapTextCollection GetGapTextCollection()
        {
            // Same root-wrapping as GetChoiceCollection: a null GapTextXml gives an empty
            // collection.
            return new GapTextCollection(XElement.Parse("<GapTexts>" + GapTextXml + "</GapTexts>").Elements("GapText")
                .Select(x => new GapText { SID = (string)x.Attribute("SID"), Body = x.Value }));
        }

        /// <summary>
        /// 正文中以'{空位SID}'标出的空位
        /// </summary>
        public IdentifierList GetGapSIDs()
        {
            // Only letters, digits and hyphens count inside the braces. "A {g-1} B {g2}" yields
            // g-1 then g2 in order of appearance, and a null Blockquote yields none.
            return new IdentifierList(Regex.Matches(Blockquote ?? string.Empty, @"\{([0-9A-Za-z\-]+)\}").Cast<Match>().Select(x => x.Groups[1].Value));
        }

        /// <summary>
        /// 候选词集合：按候选词SID取序号（从1起）
        /// </summary>
        public interface IGapTextCollection : IEnumerable<GapText>
        {
            List<int> GetGapTextSeqsByGapTextSIDs(IEnumerable<string> gapTextSIDs);
        }

        public class GapTextCollection : List<GapText>, IGapTextCollection
        {
            public GapTextCollection(IEnumerable<GapText> gapTexts) : base(gapTexts) { }

            public List<int> GetGapTextSeqsByGapTextSIDs(IEnumerable<string> gapTextSIDs)
            {
                // SIDs compare with ==, which is ordinal, and FindIndex gives -1 when no gap text
                // has that SID.
                return gapTextSIDs.Select(sid => IntSequence.FromIndex(FindIndex(x => x.SID == sid))).ToList();
            }
        }
    }

    /// <summary>
    /// 文档（图）编辑交互
    /// </summary>
    public class DocEditInteraction : Interaction
    {
        public DocEditInteraction()
        {
            SID = Identifier.Format(System.Guid.NewGuid());
        }

        public CyraVanDocTypeWrapper DocType { get; set; }
        public string SettingXml { get; set; }
    }

    /// <summary>
    /// 文件操作（外部应用）交互
    /// </summary>
    public class FileOperationsInteraction : Interaction
    {
        public FileOperationsInteraction()
        {
            SID = Identifier.Format(System.Guid.NewGuid());
        }

        public string Code { get; set; }
        public string PackageResourceSID { get; set; }
        public string SettingXml { get; set; }
        public ExternalInteractionAPPInfo AppInfo { get; set; }

        /// <summary>
        /// 应用参数中的全部材料
        /// </summary>
        public ExternalMaterialAPPInfoList GetUsefulEMAInfos()
        {
            // Returns an empty list rather than null when there is no application info or
            // parameters.
            if (AppInfo == null || AppInfo.EIAParameters == null)
            {
                return new ExternalMaterialAPPInfoList();
            }
            return AppInfo.EIAParameters.GetEMAInfos();
        }

        /// <summary>
        /// 评分资源所引用的材料
        /// </summary>
        public ExternalMaterialAPPInfoList GetMarkingEMAInfos()
        {
            if (AppInfo == null || AppInfo.MarkResourceRefers == null)
            {
                return new ExternalMaterialAPPInfoList();
            }
            // Keeps, in material order, each material whose EAMId appears in any refer. Because ==
            // treats two nulls as equal, a material with a null EAMId matches a refer with a null
            // EAMId.
            return new ExternalMaterialAPPInfoList(GetUsefulEMAInfos().Where(x => AppInfo.MarkResourceRefers.Any(r => r.EAMId == x.EAMId)));
        }

        /// <summary>
        /// 应用信息中的外部交互族编码（不重复）
        /// </summary>
        public List<string> GetDistinctEIFCodesByAPPInfo()
        {
            // Yields at most one code, and an empty list when AppInfo is null or its EIFCode is
            // null or empty.
            return new[] { AppInfo == null ? null : AppInfo.EIFCode }.Where(c => !string.IsNullOrEmpty(c)).ToList();
        }

        /// <summary>
        /// 交互编码与应用信息中的外部交互族编码（不重复）
        /// </summary>
        public List<string> GetDistinctEIFCodesByAll()
        {
            // Code comes first, then AppInfo.EIFCode, with blanks dropped and repeats removed.
            // Code "111211" with EIFCode "111211" yields ["111211"].
            return new[] { Code }.Concat(GetDistinctEIFCodesByAPPInfo()).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList();
        }
    }
}
