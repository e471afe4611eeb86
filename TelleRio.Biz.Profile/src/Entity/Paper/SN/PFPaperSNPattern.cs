/*
 * Stores a paper's serial-number patterns for items, sub-items and interactions in XML.
 * PFPaperSNPattern holds one pattern for each level as child elements and converts them by calling
 * that level's own From and To methods. The three pattern classes keep their values as XML
 * attributes. Item patterns carry a sequence family code and a suffix; sub-item and interaction
 * patterns add a Reset flag.
 */
using TelleRio.Biz.Model.Paper.SN;

namespace TelleRio.Biz.Profile.Entity.Paper.SN
{
    [System.Xml.Serialization.XmlType(TypeName = "PaperSNPattern")]
    public class PFPaperSNPattern
    {
        [System.Xml.Serialization.XmlElement]
        public PFItemSNPattern ItemSNPattern;
        [System.Xml.Serialization.XmlElement]
        public PFSubItemSNPattern SubItemSNPattern;
        [System.Xml.Serialization.XmlElement]
        public PFInteractionSNPattern InteractionSNPattern;

        /// <summary>
        /// Each of the three parts goes through its own converter; a null part on the model throws
        /// there, because the converters read its members directly.
        /// </summary>
        public static PFPaperSNPattern FromPaperSNPattern(PaperSNPattern paperSNPattern)
        {
            PFPaperSNPattern p_paperSNPattern = new PFPaperSNPattern();
            p_paperSNPattern.ItemSNPattern = PFItemSNPattern.FromItemSNPattern(paperSNPattern.ItemSNPattern);
            p_paperSNPattern.SubItemSNPattern = PFSubItemSNPattern.FromSubItemSNPattern(paperSNPattern.SubItemSNPattern);
            p_paperSNPattern.InteractionSNPattern = PFInteractionSNPattern.FromInteractionSNPattern(paperSNPattern.InteractionSNPattern);
            return p_paperSNPattern;
        }

        /// <summary>
        /// Converts all three levels and passes them to the PaperSNPattern constructor in item,
        /// sub-item, interaction order.
        /// </summary>
        public static PaperSNPattern ToPaperSNPattern(PFPaperSNPattern pfPaperSNPattern)
        {
            return new PaperSNPattern(PFItemSNPattern.ToItemSNPattern(pfPaperSNPattern.ItemSNPattern), PFSubItemSNPattern.ToSubItemSNPattern(pfPaperSNPattern.SubItemSNPattern), PFInteractionSNPattern.ToInteractionSNPattern(pfPaperSNPattern.InteractionSNPattern));
        }

        /// <summary>
        /// Needed by XmlSerializer; the three pattern fields stay null until their elements are
        /// read.
        /// </summary>
        public PFPaperSNPattern() { }
    }

    [System.Xml.Serialization.XmlType(TypeName = "ItemSNPattern")]
    public class PFItemSNPattern
    {
        /// <summary>
        /// These are attributes, so XmlSerializer leaves out a null string field instead of writing
        /// it empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string SNSequenceFamilyCode;
        [System.Xml.Serialization.XmlAttribute]
        public string Suffix;

        public static PFItemSNPattern FromItemSNPattern(ItemSNPattern itemSNPattern)
        {
            return new PFItemSNPattern(itemSNPattern.SNSequenceFamilyCode, itemSNPattern.Suffix);
        }

        /// <summary>
        /// Builds the model pattern from the two stored attribute values in code, suffix order.
        /// </summary>
        public static ItemSNPattern ToItemSNPattern(PFItemSNPattern pfItemSNPattern)
        {
            return new ItemSNPattern(pfItemSNPattern.SNSequenceFamilyCode, pfItemSNPattern.Suffix);
        }

        public PFItemSNPattern() { }
        public PFItemSNPattern(string snSequenceFamilyCode, string suffix)
        {
            this.SNSequenceFamilyCode = snSequenceFamilyCode;
            this.Suffix = suffix;
        }
    }

    [System.Xml.Serialization.XmlType(TypeName = "SubItemSNPattern")]
    public class PFSubItemSNPattern
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SNSequenceFamilyCode;
        [System.Xml.Serialization.XmlAttribute]
        public string Suffix;
        /// <summary>
        /// XmlSerializer always writes a bool attribute, as true or false. When the attribute is
        /// absent on load, the field keeps its default of false.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool Reset;

        public static PFSubItemSNPattern FromSubItemSNPattern(SubItemSNPattern subItemSNPattern)
        {
            // Copies code, suffix and Reset in that order into the record constructor.
            return new PFSubItemSNPattern(subItemSNPattern.SNSequenceFamilyCode, subItemSNPattern.Suffix, subItemSNPattern.Reset);
        }

        public static SubItemSNPattern ToSubItemSNPattern(PFSubItemSNPattern pfSubItemSNPattern)
        {
            // Reverse of FromSubItemSNPattern, with the same three values in the same order.
            return new SubItemSNPattern(pfSubItemSNPattern.SNSequenceFamilyCode, pfSubItemSNPattern.Suffix, pfSubItemSNPattern.Reset);
        }

        public PFSubItemSNPattern() { }
        public PFSubItemSNPattern(string snSequenceFamilyCode, string suffix, bool reset)
        {
            this.SNSequenceFamilyCode = snSequenceFamilyCode;
            this.Suffix = suffix;
            this.Reset = reset;
        }
    }

    [System.Xml.Serialization.XmlType(TypeName = "InteractionSNPattern")]
    public class PFInteractionSNPattern
    {
        [System.Xml.Serialization.XmlAttribute]
        public string SNSequenceFamilyCode;
        [System.Xml.Serialization.XmlAttribute]
        public string Suffix;
        [System.Xml.Serialization.XmlAttribute]
        public bool Reset;

        /// <summary>
        /// Has the same shape as the sub-item converter: code, suffix and Reset are copied in that
        /// order.
        /// </summary>
        public static PFInteractionSNPattern FromInteractionSNPattern(InteractionSNPattern interactionSNPattern)
        {
            return new PFInteractionSNPattern(interactionSNPattern.SNSequenceFamilyCode, interactionSNPattern.Suffix, interactionSNPattern.Reset);
        }

        /// <summary>
        /// Reads the three attributes back into a new InteractionSNPattern; a null argument throws
        /// on the first member access.
        /// </summary>
        public static InteractionSNPattern ToInteractionSNPattern(PFInteractionSNPattern pfInteractionSNPattern)
        {
            return new InteractionSNPattern(pfInteractionSNPattern.SNSequenceFamilyCode, pfInteractionSNPattern.Suffix, pfInteractionSNPattern.Reset);
        }

        public PFInteractionSNPattern() { }
        public PFInteractionSNPattern(string snSequenceFamilyCode, string suffix, bool reset)
        {
            this.SNSequenceFamilyCode = snSequenceFamilyCode;
            this.Suffix = suffix;
            this.Reset = reset;
        }
    }
}
