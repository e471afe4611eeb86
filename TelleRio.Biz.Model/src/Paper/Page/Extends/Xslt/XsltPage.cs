/*
 * Builds the block lists of a page whose layout is held as an XSLT stylesheet string, by parsing
 * that string and querying it with XPath. Every query method reparses the template through
 * GetXslDocument, so a change to Template shows up on the next call and nothing is cached. An
 * empty or null template yields zero counts and empty collections. Item blocks come from
 * xsl:apply-templates elements that have a select attribute, and lead blocks from div elements
 * whose class is exactly 'lead'.
 */
using TelleRio.Biz.Model.Item.Refer;
using TelleRio.Biz.Model.Paper.Page.Block;
using System;
using System.Text.RegularExpressions;
using System.Xml;

namespace TelleRio.Biz.Model.Paper.Page.Extends.Xslt
{
    /// <summary>
    /// 表示一个由pelvefen的Xslt生成的页面。
    /// </summary>
    public class XsltPage : PageBase
    {
        private string template = null;

        /// <summary>
        /// 构造一个新的 试卷Xslt 实例。
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="name"></param>
        /// <param name="template"></param>
        public XsltPage(string sid, string name, string template)
            : base(sid, name)
        {
            this.Template = template;
        }

        /// <summary>
        /// 获取或设置 Xslt。
        /// </summary>
        public string Template
        {
            get
            {
                return this.template;
            }
            set
            {
                this.template = value;
            }
        }

        /// <summary>
        /// 获取页面Xsl文档。
        /// </summary>
        /// <returns></returns>
        protected XmlDocument GetXslDocument()
        {
            // A new document is built on each call, and the result is handed to the caller without
            // being kept. LoadXml throws XmlException when the template is not well-formed XML.
            XmlDocument xslXmlDocument = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that the template
            // names.
            xslXmlDocument.XmlResolver = null;
            xslXmlDocument.LoadXml(this.Template);
            return xslXmlDocument;
        }

        /// <summary>
        /// 获取页面题应用块个数。
        /// </summary>
        /// <returns></returns>
        public override int GetItemBlockCount()
        {
            if (string.IsNullOrEmpty(this.Template)) { return 0; }
            
            XmlDocument doc = this.GetXslDocument();

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            // XPath prefixes must be mapped through a namespace manager; without it the xsl:
            // prefix in the query below cannot be resolved.
            nsmgr.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");

            XmlNodeList nodeList = doc.SelectNodes("//xsl:apply-templates[@select]", nsmgr);

            return nodeList.Count;
        }

        /// <summary>
        /// 获取页面题引号块个数。
        /// </summary>
        /// <returns></returns>
        public override int GetLeadBlockCount()
        {
            if (string.IsNullOrEmpty(this.Template)) { return 0; }
            
            XmlDocument doc = this.GetXslDocument();

            // No namespace manager is passed, so only div elements in no namespace match; a div
            // under a default namespace would not be counted.
            XmlNodeList nodeList = doc.SelectNodes("//div[@class='lead']");

            return nodeList.Count;
        }

        /// <summary>
        /// 获取页面题引用集合。
        /// </summary>
        /// <returns></returns>
        public override PageLeadBlockCollection GetLeadBlocks()
        {
            PageLeadBlockCollection coll = new PageLeadBlockCollection();
            if (!string.IsNullOrEmpty(this.Template))
            {
                XmlDocument doc = this.GetXslDocument();

                XmlNodeList nodeList = doc.SelectNodes("//div[@class='lead']");

                PageLeadBlock leadBlock;

                foreach (XmlNode node in nodeList)
                {
                    // The XSLT wrapper that emits a non-breaking space is collapsed to a plain
                    // &nbsp; entity, so the lead text holds the entity itself rather than the
                    // xsl:text markup.
                    leadBlock = new PageLeadBlock(node.InnerXml.Replace("<xsl:text disable-output-escaping=\"yes\"><![CDATA[&nbsp;]]></xsl:text>", "&nbsp;"));

                    coll.Add(leadBlock);
                }
            }
            
            return coll;
        }

        /// <summary>
        /// 获取页面题引用集合。
        /// </summary>
        /// <returns></returns>
        public override PageItemBlockCollection GetItemBlocks()
        {
            PageItemBlockCollection coll = new PageItemBlockCollection();
            if (!string.IsNullOrEmpty(this.Template))
            {
                XmlDocument doc = this.GetXslDocument();

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");

                XmlNodeList nodeList = doc.SelectNodes("//xsl:apply-templates[@select]", nsmgr);

                XmlNode node;
                int viewSeq;
                string select;
                Regex ra;
                string tempSelect;
                string itemSequence;
                int seq;
                PageItemBlock itemBlock;

                foreach (XmlNode applyTemplateNode in nodeList)
                {
                    node = applyTemplateNode.SelectSingleNode("xsl:with-param[@name='ItemViewSeq']", nsmgr);
                    // A missing ItemViewSeq parameter means view sequence 1; non-numeric text
                    // makes Convert.ToInt32 throw FormatException.
                    viewSeq = node == null ? 1 : Convert.ToInt32(node.InnerText);

                    select = applyTemplateNode.Attributes["select"].Value;
                    ra = new Regex("Item\\[[\\d]*\\]");
                    tempSelect = ra.Match(select).Value;
                    // Takes the digits between the brackets of the first Item[n] match: for select
                    // "Paper/Item[3]/Body" the match is "Item[3]" and the result is "3". With no
                    // match the value is empty, both IndexOf calls return -1, and Substring throws
                    // ArgumentOutOfRangeException; "Item[]" gives an empty string and int.Parse
                    // throws FormatException.
                    itemSequence = tempSelect.Substring(tempSelect.IndexOf("[") + 1, tempSelect.IndexOf("]") - tempSelect.IndexOf("[") - 1);
                    seq = int.Parse(itemSequence);
                    itemBlock = new PageItemBlock();
                    itemBlock.ItemRefer = new ItemSequenceRefer(seq);
                    itemBlock.ItemViewSeq = viewSeq;
                    coll.Add(itemBlock);
                }
            }

            return coll;
        }
    }
}
