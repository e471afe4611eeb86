using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.Page.Block;

namespace TelleRio.Biz.Profile.Entity.Paper.Page
{
    /// <summary>
    /// XML-serializable form of a page lead block; only its text content is carried across, so
    /// anything else on the block is not saved.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "PageLeadBlock")]
    public class PFPageLeadBlock
    {
        public static PFPageLeadBlock FromPageLeadBlock(PageLeadBlock pageLeadBlock)
        {
            PFPageLeadBlock obj = new PFPageLeadBlock(pageLeadBlock.Content);
            return obj;
        }

        public static PageLeadBlock ToPageLeadBlock(PFPageLeadBlock pfPageLeadBlock)
        {
            PageLeadBlock obj = new PageLeadBlock(pfPageLeadBlock.Content);
            return obj;
        }



        /// <summary>
        /// The parameterless constructor is needed by XmlSerializer to create the object while
        /// reading.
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
