/*
 * Wraps the single Content string of a page lead block as an XML element, with static methods that
 * rebuild either side from that one value.
 */
using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.Page.Block;

namespace TelleRio.Biz.Profile.Entity.Paper.Page
{
    [System.Xml.Serialization.XmlType(TypeName = "PageLeadBlock")]
    public class PFPageLeadBlock
    {
        public static PFPageLeadBlock FromPageLeadBlock(PageLeadBlock pageLeadBlock)
        {
            return new PFPageLeadBlock(pageLeadBlock.Content);
        }

        public static PageLeadBlock ToPageLeadBlock(PFPageLeadBlock pfPageLeadBlock)
        {
            return new PageLeadBlock(pfPageLeadBlock.Content);
        }



        /// <summary>
        /// XmlSerializer creates instances through this constructor and then assigns Content.
        /// </summary>
        public PFPageLeadBlock() { }
        public PFPageLeadBlock(string content)
            : this()
        {
            this.Content = content;
        }

        // ------------------------------------------------------
        [System.Xml.Serialization.XmlElement]
        public string Content;
    }
}
