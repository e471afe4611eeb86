/*
 * Serializable mark settings for a paper: a list of per-item marks converted element by element
 * through PFItemMark, with XML text serialization done by ProfileSerializer. A model paper mark is
 * turned into this form before Serialize, and the output of Deserialize goes through ToPaperMark
 * to get a model object back.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Profile.Entity.Mark;

namespace TelleRio.Biz.Profile.Entity.Paper.Mark
{
    [XmlType(TypeName = "PaperMark")]
    public class PFPaperMark
    {
        /// <summary>
        /// Initialized at declaration, so the conversion can append without a null check.
        /// </summary>
        [XmlArray]
        public List<PFItemMark> ItemMarks = new List<PFItemMark>();

        /// <summary>
        /// 由PaperMark建立PFPaperMark对象
        /// </summary>
        /// <param name="paperMark">PaperMark</param>
        /// <returns>PFPaperMark对象</returns>
        public static PFPaperMark FromPaperMark(PaperMark paperMark)
        {
            // Checked only in debug builds; in release a null paperMark throws
            // NullReferenceException at the loop.
            System.Diagnostics.Debug.Assert(paperMark != null);
            var pfPaperMark = new PFPaperMark();

            // Item marks are converted in enumeration order, so their order is kept in the XML.
            foreach (var itemMark in paperMark.ItemMarks)
            {
                pfPaperMark.ItemMarks.Add(PFItemMark.FromItemMark(itemMark));
            }

            return pfPaperMark;
        }

        /// <summary>
        /// 由PFPaperMark建立PaperMark对象
        /// </summary>
        /// <param name="pfPaperMark">PFPaperMark</param>
        /// <returns>PaperMark对象</returns>
        public static PaperMark ToPaperMark(PFPaperMark pfPaperMark)
        {
            System.Diagnostics.Debug.Assert(pfPaperMark != null);
            // A new PaperMark whose ItemMarks collection receives the converted marks in stored
            // order.
            var paperMark = new PaperMark();

            foreach (var pfItemMark in pfPaperMark.ItemMarks)
            {
                paperMark.ItemMarks.Add(PFItemMark.ToItemMark(pfItemMark));
            }

            return paperMark;
        }
        
        /// <summary>
        /// 将文本反序列化为PFPaperMark对象
        /// </summary>
        /// <param name="text">序列化对象的文本</param>
        /// <returns>PFPaperMark对象实例</returns>
        public static PFPaperMark Deserialize(string text)
        {
            return ProfileSerializer.DeserializeXml<PFPaperMark>(text);
        }

        /// <summary>
        /// 将PFPaperMark对象实例序列化为文本
        /// </summary>
        /// <param name="obj">PFPaperMark对象实例</param>
        /// <returns>序列化后的文本</returns>
        public static string Serialize(PFPaperMark obj)
        {
            return ProfileSerializer.SerializeXml(obj);
        }
    }
}
