/*
 * Reads reference tags out of item or sub-item HTML and wraps each one as an ISNTag object. The
 * SNTagExt extension methods parse the HTML with HtmlAgilityPack and pick every sup element that
 * has a class attribute. Each class prefix maps to ItemSNTag, SubItemSNTag or InteractionSNTag,
 * filled with the SIDs of the item or sub-item whose HTML was read. The typed overloads filter
 * that result with OfType, and SNTagList offers the same kind of type filter over a list it
 * stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using TelleRio.Biz.Model.Item.Refer;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 表示一个项目引用的SNTag，描述于Html中
    /// </summary>
    public class ItemSNTag : ISNTag
    {
        /// <summary>
        /// 获取或设置引用目标项目标识
        /// </summary>
        public string ReferItemSid { get; set; }

        /// <summary>
        /// 获取合同中确认的引用目标项目标识
        /// 不进行逆向生成SNTag
        /// </summary>
        /// <returns></returns>
        public string GetContractReferItemSID()
        {
            // Returns the stored SID as is; nothing is parsed from or written back to the HTML
            // here.
            return ReferItemSid;
        }
    }

    /// <summary>
    /// 表示一个小题引用的SNTag，描述于Html中
    /// </summary>
    public class SubItemSNTag : ISNTag
    {
        /// <summary>
        /// 获取或设置引用目标项目标识
        /// </summary>
        public string ReferItemSid { get; set; }

        /// <summary>
        /// 获取或设置引用目标小题标识
        /// </summary>
        public string ReferSubItemSid { get; set; }

        /// <summary>
        /// 获取合同中确认的引用目标项目标识
        /// 不进行逆向生成SNTag
        /// </summary>
        /// <returns></returns>
        public string GetContractReferItemSID()
        {
            return ReferItemSid;
        }

        /// <summary>
        /// 获取合同中确认的引用目标小题标识
        /// 不进行逆向生成SNTag
        /// </summary>
        /// <returns></returns>
        public string GetContractReferSubItemSID()
        {
            return ReferSubItemSid;
        }
    }

    /// <summary>
    /// 表示一个交互引用的SNTag，描述于Html中
    /// </summary>
    public class InteractionSNTag : ISNTag
    {
        /// <summary>
        /// 获取或设置引用目标项目标识
        /// </summary>
        public string ReferItemSid { get; set; }

        /// <summary>
        /// 获取或设置引用目标小题标识
        /// </summary>
        public string ReferSubItemSid { get; set; }

        /// <summary>
        /// 获取或设置引用目标交互相对小题的相对顺序号
        /// </summary>
        public int ReferInteractionSeq { get; set; }

        /// <summary>
        /// 获取合同中确认的引用目标项目标识
        /// 不进行逆向生成SNTag
        /// </summary>
        /// <returns></returns>
        public string GetContractReferItemSID()
        {
            return ReferItemSid;
        }

        /// <summary>
        /// 获取合同中确认的引用目标小题标识
        /// 不进行逆向生成SNTag
        /// </summary>
        /// <returns></returns>
        public string GetContractReferSubItemSID()
        {
            return ReferSubItemSid;
        }
    }

    /// <summary>
    /// 为引用关系的写作提供的工具
    /// </summary>
    public static class SNTagExt
    {
        /// <summary>
        /// 读取一个项目所有的引用描述
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static List<ISNTag> GetSNTags(this Item item)
        {
            // Only the item Body is scanned, and no sub-item SID is passed, so only SNItem classes
            // become typed tags here; SNSubItem and SNInteraction classes fall through to the null
            // case in GetHtmlSNTags.
            if (item == null) throw new ArgumentNullException("Item can not be null!");
            var l = new List<ISNTag>();
            l.AddRange(GetHtmlSNTags(item.Body, item.SID, null));
            return l;

        }

        /// <summary>
        /// 读取一个项目中特定类型的所有引用描述
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        /// <returns></returns>
        public static List<T> GetCertainSNTags<T>(this Item item) where T : class, ISNTag
        {
            // OfType drops null entries as well as tags of other types, so the returned list holds
            // only T instances.
            return GetSNTags(item).OfType<T>().ToList();
        }

        /// <summary>
        /// 读取一个小题所有引用描述
        /// </summary>
        /// <param name="subItem"></param>
        /// <returns></returns>
        public static List<ISNTag> GetSNTags(this SubItem subItem)
        {
            if (subItem == null) throw new ArgumentNullException("SubItem can not be null!");
            // The sub-item's own HTML is scanned with both its item SID and its own SID, so all
            // three tag kinds can be produced.
            return GetHtmlSNTags(subItem.ToHtml(), subItem.ItemSID, subItem.SID);
        }

        /// <summary>
        /// 读取一个小题所有特定类型的引用描述
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="subItem"></param>
        /// <returns></returns>
        public static List<T> GetCertainSNTags<T>(this SubItem subItem) where T : class, ISNTag
        {
            return subItem.GetSNTags().OfType<T>().ToList();
        }

        private static List<ISNTag> GetHtmlSNTags(string html, string referItemSid, string referSubItemSid)
        {
            // Starts empty, so a null html returns an empty list rather than throwing.
            var snTags = Enumerable.Empty<ISNTag>().ToList();
            if (html != null)
            {
                var htmlDocument = new HtmlDocument
                {
                    OptionWriteEmptyNodes = true
                };
                htmlDocument.LoadHtml(html);
                // SelectNodes returns null rather than an empty collection when nothing matches,
                // hence the check below.
                var snTagNodes = htmlDocument.DocumentNode.SelectNodes("//sup[@class]");
                if (snTagNodes != null)
                {
                    foreach (var htmlNode in snTagNodes.ToList())
                    {
                        // The XPath required a class attribute, so this lookup finds one. The
                        // prefix checks are independent ifs, but SNItem, SNSubItem and
                        // SNInteraction begin differently, so at most one of them matches.
                        var snTypeContent = htmlNode.Attributes["class"].Value;
                        ISNTag snTag = null;
                        if (snTypeContent.StartsWith("SNItem"))
                        {
                            snTag = new ItemSNTag
                            {
                                ReferItemSid = referItemSid
                            };
                        }
                        if (snTypeContent.StartsWith("SNSubItem") && referSubItemSid != null)
                        {
                            snTag = new SubItemSNTag
                            {
                                ReferItemSid = referItemSid,
                                ReferSubItemSid = referSubItemSid
                            };
                        }
                        if (snTypeContent.StartsWith("SNInteraction") && referSubItemSid != null)
                        {
                            // The sequence is the text after the last underscore: a class of
                            // SNInteraction_3 gives seq 3. A class with no underscore leaves the
                            // whole class as the last piece, and Convert.ToInt32 then throws
                            // FormatException.
                            var contentValueArray = snTypeContent.Split('_');
                            var seq = Convert.ToInt32(contentValueArray.Last());
                            snTag = new InteractionSNTag
                            {
                                ReferItemSid = referItemSid,
                                ReferSubItemSid = referSubItemSid,
                                ReferInteractionSeq = seq
                            };
                        }
                        // A sup whose class matches none of the accepted cases, or that needs a
                        // sub-item SID when none was given, still adds a null entry here.
                        snTags.Add(snTag);
                    }
                }
            }
            return snTags;
        }
    }

    /// <summary>
    /// 引用作用下TAG的列表
    /// </summary>
    public class SNTagList : List<ISNTag>
    {
        public SNTagList() { }

        public SNTagList(IEnumerable<ISNTag> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// 通过类型获取SNTAG列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetSNTagsByType<T>() where T : ISNTag
        {
            var sntagList = new List<T>();
            foreach (var sntag in this)
            {
                // The is test is false for null, so null entries are skipped, just as OfType skips
                // them in SNTagExt.
                if (sntag is T)
                {
                    sntagList.Add((T)sntag);
                }
            }
            return sntagList;
        }

    }


}
