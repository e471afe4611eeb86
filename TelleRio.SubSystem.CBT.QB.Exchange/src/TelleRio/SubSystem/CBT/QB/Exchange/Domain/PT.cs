/*
 * Models a paper template that owns pages, leads, timing lines, resources, timing bundles and a
 * style setting kept both as XML and as a cached object. Clone copies the template into a new one,
 * and ApplyPTToPaper overwrites an existing Paper with the same copy. Both build their parts in a
 * fixed order: pages first, so page-private timing lines can be re-pointed through the old-to-new
 * page SID map. Timing lines come before play resources for the same reason. Lead HTML is parsed
 * once, and the img src suffixes in it are rewritten to the cloned image names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using HtmlAgilityPack;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 卷子模板
    /// </summary>
    public class PT
    {
        /// <summary>
        /// 卷子模板的唯一标识
        /// </summary>
        public string SID { get; set; }

        /// <summary>
        /// 卷子模板的名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 卷子模板的备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 卷子模板的样式配置。
        /// </summary>
        public string SettingXml { get; set; }

        /// <summary>
        /// 卷子模板的修改日期
        /// </summary>
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// 卷子模板的创建日期
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 卷子模板的页数
        /// </summary>
        public int PageCount { get; set; }

        /// <summary>
        /// 卷子模板的章数
        /// </summary>
        public int SectionCount { get; set; }

        /// <summary>
        /// 区ID
        /// </summary>
        public string DomainSID { get; set; }

        /// <summary>
        /// Deserialized cache of SettingXml. Once filled, later direct changes to SettingXml are
        /// not seen until Setting is assigned again.
        /// </summary>
        private PaperSetting _setting = null;

        /// <summary>
        /// 卷子模板的页
        /// </summary>
        public virtual ICollection<Page> Pages { get; set; }

        /// <summary>
        /// 计分引用集合
        /// </summary>
        public virtual ICollection<Lead> Leads { get; set; }

        /// <summary>
        /// 计时线集合
        /// </summary>
        public virtual ICollection<TimingLine> TimingLines { get; set; }

        /// <summary>
        /// 资源集合
        /// </summary>
        public virtual ICollection<PaperResource> Resources { get; set; }

        /// <summary>
        /// 计时束集合
        /// </summary>
        public virtual ICollection<TimingBundle> TimingBundles { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <returns></returns>
        public PT()
        {
           
            // Every new instance gets a fresh identifier from a new GUID, so a clone never keeps
            // the source's SID.
            this.SID = Identifier.Format(Guid.NewGuid());
            // The collections start empty rather than null, so the copy methods can Clear and Add
            // on them at once.
            this.Pages = new HashSet<Page>();
            this.Leads = new HashSet<Lead>();
            this.TimingLines = new HashSet<TimingLine>();
            this.Resources = new HashSet<PaperResource>();
            this.TimingBundles = new HashSet<TimingBundle>();
        }

        /// <summary>
        /// 样式配置信息。
        /// </summary>
        public virtual PaperSetting Setting
        {
            get
            {
                // Lazy load: when there is no XML the cache stays null, so XML assigned later is
                // still picked up on the next read.
                if (this._setting == null)
                {
                    if (this.SettingXml == null)
                        this._setting = null;
                    else
                        this._setting = PaperSetting.Deserialize(this.SettingXml);
                }

                return this._setting;
            }
            set
            {
                // Writing through to SettingXml keeps both forms in step; assigning null also
                // clears the XML.
                this._setting = value;
                this.ReloadSettingXml();
            }
        }

        /// <summary>
        /// 将该实例的样式配置信息同步到XML中
        /// </summary>
        public void ReloadSettingXml()
        {
            // Call this after changing the cached setting object in place; otherwise SettingXml
            // still holds the old serialized form.
            this.SettingXml = this._setting == null ? null : this._setting.Serialize();
        }

        /// <summary>
        /// True when src ends with name and no other image with a longer name also ends src. For
        /// example, with images "p.png" and "top.png", src "/r/top.png" belongs to "top.png" and
        /// not to "p.png".
        /// </summary>
        private bool IsImageSrcFor(string src, string name)
        {
            return src.EndsWith(name) && !this.Resources.OfType<PaperImage>()
                .Any(r => r.Name != null && r.Name.Length > name.Length && src.EndsWith(r.Name));
        }

        /// <summary>
        /// 复制一个卷子模板对象
        /// </summary>
        /// <returns></returns>
        public virtual PT Clone()
        {
            // Only Setting, PageCount, SectionCount and the collections are copied; Name, Memo,
            // DomainSID and the dates keep their defaults, and the SID is new.
            PT pt = new PT();
            // Requires a non-null Setting, since Clone is called on it. Assigning through the
            // property also fills the copy's SettingXml.
            pt.Setting = this.Setting.Clone();
            pt.PageCount = this.PageCount;
            pt.SectionCount = this.SectionCount;

            pt.Pages.Clear();
            // Keyed by source page SID. Add throws if two source pages share a SID.
            var pageSidDict = new Dictionary<string, string>();
            foreach (var page in this.Pages)
            {
                var pageClone = page.Clone();
                pageSidDict.Add(page.SID, pageClone.SID);
                pt.Pages.Add(pageClone);
            }

            pt.Leads.Clear();
            // Keyed by the cloned lead's SID. Leads with a null or empty Body get no document, so
            // they are never rewritten.
            var leadDocumentDict = new Dictionary<string, HtmlDocument>();
            foreach (var lead in this.Leads)
            {
                var leadClone = lead.Clone();
                pt.Leads.Add(leadClone);
                if (!string.IsNullOrEmpty(leadClone.Body))
                {
                    // OptionWriteEmptyNodes makes empty elements such as img come back self-closed
                    // when InnerHtml is read back.
                    var htmlDoc = new HtmlDocument() {OptionWriteEmptyNodes = true};
                    htmlDoc.Load(new StringReader(leadClone.Body));
                    leadDocumentDict.Add(leadClone.SID, htmlDoc);
                }
            }

            pt.TimingLines.Clear();
            var timingLineSidDict = new Dictionary<string, string>();
            foreach (var timingLine in this.TimingLines)
            {
                var timingLineClone = timingLine.Clone();
                // Re-pointed only when both source and clone are page-private and a page SID is
                // set. A PageSID that names no page of this template throws KeyNotFoundException.
                if (timingLineClone is PagePrivateTimingLine && timingLine is PagePrivateTimingLine &&
                    (timingLine as PagePrivateTimingLine).PageSID != null)
                {
                    ((PagePrivateTimingLine) timingLineClone).PageSID =
                        pageSidDict[(timingLine as PagePrivateTimingLine).PageSID];
                }

                // Keyed by the source SID, because play resources look up their timing line by the
                // old SID.
                timingLineSidDict.Add(timingLine.SID, timingLineClone.SID);
                pt.TimingLines.Add(timingLineClone);
            }

            pt.TimingBundles.Clear();
            // Bundles are copied as their own Clone returns them; no SID is remapped here.
            foreach (var timingBundle in this.TimingBundles)
            {
                var bundleClone = timingBundle.Clone();
                pt.TimingBundles.Add(bundleClone);
            }

            pt.Resources.Clear();
            // Only PaperImage and PaperPlayResource entries are copied; any other resource type is
            // dropped. A src already given a cloned name is not matched again by a later image.
            var rewrittenNodes = new HashSet<HtmlNode>();
            // Each image is checked against every parsed lead document. Rewrites pile up in the
            // same documents across images.
            foreach (var imgRes in this.Resources.OfType<PaperImage>().ToList())
            {
                var img = imgRes.Clone() as PaperImage;
                // An image whose clone is not a PaperImage is skipped and not added to the copy at
                // all.
                if (img == null)
                    continue;

                foreach (var pair in leadDocumentDict)
                {
                    // SelectNodes returns null, not an empty list, when nothing matches; hence the
                    // null check.
                    var imgNodes = pair.Value.DocumentNode.SelectNodes("//img[@src]");
                    if (imgNodes != null && imgNodes.Count > 0)
                    {
                        // Only documents that actually changed are serialized back into their
                        // lead.
                        bool replaceFlag = false;
                        // Matching is by suffix, e.g. with an old name "a.png" and a new name
                        // "b.png", src "res/a.png" becomes "res/b.png", while "res/xa.png" is left
                        // to an image named "xa.png" when one exists.
                        foreach (var imgNode in imgNodes.Where(x => !rewrittenNodes.Contains(x) && IsImageSrcFor(x.Attributes["src"].Value, imgRes.Name))
                            .ToList())
                        {
                            var path = imgNode.Attributes["src"].Value;
                            // Keeps everything before the old name and appends the new one. For
                            // example, src "img/q1.jpg" (10 chars) with old name "q1.jpg" (6
                            // chars) keeps "img/" and appends the cloned name.
                            imgNode.Attributes["src"].Value = path.Substring(0, path.Length - imgRes.Name.Length) +
                                                              img.Name;
                            rewrittenNodes.Add(imgNode);
                            replaceFlag = true;
                        }

                        if (replaceFlag)
                        {
                            // The key is the cloned lead's SID, so this finds the copy. Body is
                            // reassigned after each image that changed this document, each time
                            // with the full HTML so far.
                            var lead = pt.Leads.Single(x => x.SID == pair.Key);
                            lead.Body = pair.Value.DocumentNode.InnerHtml;
                        }
                    }
                }

                // Added whether or not any lead referenced it.
                pt.Resources.Add(img);
            }

            foreach (var res in this.Resources.OfType<PaperPlayResource>())
            {
                var playRes = res.Clone() as PaperPlayResource;

                // The indexer throws if the resource names a timing line that is not on this
                // template.
                if (res.TimingLineSID != null)
                {
                    playRes.TimingLineSID = timingLineSidDict[res.TimingLineSID];
                }

                pt.Resources.Add(playRes);
            }

            return pt;
        }

        /// <summary>
        /// 将该卷子衍生到一个试卷对象中
        /// </summary>
        /// <param name="paper"></param>
        public virtual void ApplyPTToPaper(Paper paper)
        {
            // Does the same copy as Clone but into an existing paper. Its Pages, Leads,
            // TimingLines, TimingBundles and Resources are cleared and replaced. ItemPools and the
            // paper's own SID, Name, Code, keys and dates are left as they were.
            if (paper == null)
                throw new ArgumentNullException();

            // Fails if this template has no Setting. Going through the paper's setter also
            // rewrites its SettingXml.
            paper.Setting = this.Setting.Clone();
            paper.PageCount = this.PageCount;
            paper.SectionCount = this.SectionCount;

            // Whatever pages the paper held before are dropped, not merged.
            paper.Pages.Clear();
            var pageSidDict = new Dictionary<string, string>();
            foreach (var page in this.Pages)
            {
                var pageClone = page.Clone();
                pageSidDict.Add(page.SID, pageClone.SID);
                paper.Pages.Add(pageClone);
            }

            paper.Leads.Clear();
            var leadDocumentDict = new Dictionary<string, HtmlDocument>();
            foreach (var lead in this.Leads)
            {
                var leadClone = lead.Clone();
                paper.Leads.Add(leadClone);
                if (!string.IsNullOrEmpty(leadClone.Body))
                {
                    var htmlDoc = new HtmlDocument() {OptionWriteEmptyNodes = true};
                    htmlDoc.Load(new StringReader(leadClone.Body));
                    leadDocumentDict.Add(leadClone.SID, htmlDoc);
                }
            }

            paper.TimingLines.Clear();
            var timingLineSidDict = new Dictionary<string, string>();
            foreach (var timingLine in this.TimingLines)
            {
                var timingLineClone = timingLine.Clone();
                if (timingLineClone is PagePrivateTimingLine && timingLine is PagePrivateTimingLine &&
                    (timingLine as PagePrivateTimingLine).PageSID != null)
                {
                    ((PagePrivateTimingLine) timingLineClone).PageSID =
                        pageSidDict[(timingLine as PagePrivateTimingLine).PageSID];
                }

                timingLineSidDict.Add(timingLine.SID, timingLineClone.SID);
                paper.TimingLines.Add(timingLineClone);
            }

            paper.TimingBundles.Clear();
            foreach (var timingBundle in this.TimingBundles)
            {
                var bundleClone = timingBundle.Clone();
                paper.TimingBundles.Add(bundleClone);
            }

            paper.Resources.Clear();
            // Created per call, so nodes are only guarded within this one application.
            var rewrittenNodes = new HashSet<HtmlNode>();
            foreach (var imgRes in this.Resources.OfType<PaperImage>().ToList())
            {
                var img = imgRes.Clone() as PaperImage;
                if (img == null)
                    continue;

                foreach (var pair in leadDocumentDict)
                {
                    var imgNodes = pair.Value.DocumentNode.SelectNodes("//img[@src]");
                    if (imgNodes != null && imgNodes.Count > 0)
                    {
                        bool replaceFlag = false;
                        foreach (var imgNode in imgNodes.Where(x => !rewrittenNodes.Contains(x) && IsImageSrcFor(x.Attributes["src"].Value, imgRes.Name))
                            .ToList())
                        {
                            var path = imgNode.Attributes["src"].Value;
                            imgNode.Attributes["src"].Value = path.Substring(0, path.Length - imgRes.Name.Length) +
                                                              img.Name;
                            rewrittenNodes.Add(imgNode);
                            replaceFlag = true;
                        }

                        if (replaceFlag)
                        {
                            // paper.Leads was cleared above, so the only match is the clone just
                            // added under this SID.
                            var lead = paper.Leads.Single(x => x.SID == pair.Key);
                            lead.Body = pair.Value.DocumentNode.InnerHtml;
                        }
                    }
                }

                paper.Resources.Add(img);
            }

            foreach (var res in this.Resources.OfType<PaperPlayResource>())
            {
                var playRes = res.Clone() as PaperPlayResource;

                if (res.TimingLineSID != null)
                {
                    // Maps to the paper's new timing line; a SID not found on this template
                    // throws.
                    playRes.TimingLineSID = timingLineSidDict[res.TimingLineSID];
                }

                paper.Resources.Add(playRes);
            }
        }
    }
}
