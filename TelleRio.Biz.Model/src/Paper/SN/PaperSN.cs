/*
 * Describes how a paper numbers its questions at three levels: item, sub-item and interaction.
 * Each level names a sequence family code and a suffix. The two lower levels also carry a Reset
 * flag that says whether their numbering restarts under each parent. PaperSN only wraps one
 * PaperSNPattern. IsSetted on each level tells whether that level has a sequence family at all.
 */
namespace TelleRio.Biz.Model.Paper.SN
{
    /// <summary>
    /// 试卷题号设置
    /// </summary>
    public class PaperSN
    {
        public PaperSN(PaperSNPattern snPattern)
        {
            this.SNPattern = snPattern;
        }

        public PaperSNPattern SNPattern { get; set; }
    }

    /// <summary>
    /// 试卷题号样式：题、子题、交互项三级的编号样式。
    /// </summary>
    public class PaperSNPattern
    {
        public PaperSNPattern(ItemSNPattern itemSNPattern, SubItemSNPattern subItemSNPattern, InteractionSNPattern interactionSNPattern)
        {
            // Each level is passed in separately and may be null; nothing here checks that.
            this.ItemSNPattern = itemSNPattern;
            this.SubItemSNPattern = subItemSNPattern;
            this.InteractionSNPattern = interactionSNPattern;
        }

        public ItemSNPattern ItemSNPattern { get; set; }
        public SubItemSNPattern SubItemSNPattern { get; set; }
        public InteractionSNPattern InteractionSNPattern { get; set; }
    }

    /// <summary>
    /// 一级编号样式：编号序列族编码（SNSequenceFamily）与后缀。
    /// </summary>
    public abstract class SNPatternBase
    {
        protected SNPatternBase(string snSequenceFamilyCode, string suffix)
        {
            // Neither value is checked. A null or empty family code leaves the level unset, and
            // IsSetted reports that.
            this.SNSequenceFamilyCode = snSequenceFamilyCode;
            this.Suffix = suffix;
        }

        public string SNSequenceFamilyCode { get; set; }
        public string Suffix { get; set; }

        /// <summary>
        /// 是否设置了编号序列族
        /// </summary>
        public bool IsSetted()
        {
            // Only the family code counts. A level that has a suffix but a null or empty code is
            // still treated as not set.
            return !string.IsNullOrEmpty(this.SNSequenceFamilyCode);
        }
    }

    public class ItemSNPattern : SNPatternBase
    {
        public ItemSNPattern(string snSequenceFamilyCode, string suffix) : base(snSequenceFamilyCode, suffix) { }
    }

    public class SubItemSNPattern : SNPatternBase
    {
        public SubItemSNPattern(string snSequenceFamilyCode, string suffix, bool reset) : base(snSequenceFamilyCode, suffix)
        {
            // True restarts sub-item numbering under each item. False continues it across the
            // whole paper.
            this.Reset = reset;
        }

        /// <summary>
        /// 每道题重新编号
        /// </summary>
        public bool Reset { get; set; }
    }

    public class InteractionSNPattern : SNPatternBase
    {
        public InteractionSNPattern(string snSequenceFamilyCode, string suffix, bool reset) : base(snSequenceFamilyCode, suffix)
        {
            // True restarts interaction numbering under each item or sub-item. False continues it.
            this.Reset = reset;
        }

        /// <summary>
        /// 每道（子）题重新编号
        /// </summary>
        public bool Reset { get; set; }
    }
}
