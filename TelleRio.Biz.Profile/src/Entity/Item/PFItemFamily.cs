/*
 * Mirrors an ItemFamily model object as an XML record of four elements. Its static methods copy
 * the code, name, view count and template shell field by field in each direction.
 */
using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Item;

namespace TelleRio.Biz.Profile.Entity.Item
{
    [System.Xml.Serialization.XmlType(TypeName = "ItemFamily")]
    public class PFItemFamily
    {
        [System.Xml.Serialization.XmlElement]
        public string Code;
        [System.Xml.Serialization.XmlElement]
        public string Name;
        [System.Xml.Serialization.XmlElement]
        public int ViewCount;
        [System.Xml.Serialization.XmlElement]
        public string TemplateShell;

        /// <summary>
        /// Copies the model's values into a new record; a null argument throws on the first member
        /// access.
        /// </summary>
        public static PFItemFamily FromItemFamily(ItemFamily itemFamily)
        {
            return new PFItemFamily(itemFamily.Code, itemFamily.Name, itemFamily.ViewCount, itemFamily.TemplateShell);
        }

        public static ItemFamily ToItemFamily(PFItemFamily pfItemFamily)
        {
            ItemFamily itemFamily = new ItemFamily();
            itemFamily.Code = pfItemFamily.Code;
            itemFamily.Name = pfItemFamily.Name;
            itemFamily.ViewCount = pfItemFamily.ViewCount;
            itemFamily.TemplateShell = pfItemFamily.TemplateShell;
            return itemFamily;
        }


        /// <summary>
        /// XmlSerializer needs this parameterless constructor, after which it fills the public
        /// fields.
        /// </summary>
        public PFItemFamily() { }
        public PFItemFamily(string code, string name, int viewCount, string templateShell)
        {
            this.Code = code;
            this.Name = name;
            this.ViewCount = viewCount;
            this.TemplateShell = templateShell;
        }
    }

}
