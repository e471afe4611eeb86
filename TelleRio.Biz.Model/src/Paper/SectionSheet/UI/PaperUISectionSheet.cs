/*
 * Holds a paper's UI section sheets in a UISectionSheetList and forwards page lookups and sequence
 * queries to that list, passing along the page set, section structures and section-page relation
 * it needs. The nested Setting is per-candidate run state read from XML text, and its
 * AccessTimesStat keeps one AccessTimesEntry per section sheet, linked to the sheet by SID.
 * MakeFromPaperUISectionSheets seeds that stat from the current sheet list, so it covers only
 * sheets added before it is called.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Model.Paper.SectionSheet.UI
{
    /// <summary>
    /// 试卷的 UI 样卷节集合
    /// </summary>
    public class PaperUISectionSheet
    {
        /// <summary>
        /// 考生使用样卷节的运行设置（保存为 XML）。
        /// </summary>
        public class Setting
        {
            public AccessTimesStat AccessTimesStat { get; set; }

            /// <summary>
            /// Whitespace-only text is not treated as empty here.
            /// </summary>
            public static bool IsEmptyContent(string content)
            {
                return string.IsNullOrEmpty(content);
            }

            public static Setting LoadFromXml(string content)
            {
                return SerializerHelper.LoadObjFromXML<Setting>(content);
            }
        }

        /// <summary>
        /// 各样卷节的访问次数
        /// </summary>
        public class AccessTimesStat
        {
            public List<AccessTimesEntry> Entries { get; set; }

            public AccessTimesStat()
            {
                // Starts with an empty list so Entries is not null on a newly constructed stat.
                this.Entries = new List<AccessTimesEntry>();
            }

            /// <summary>
            /// 每个样卷节一项，访问次数为0。
            /// </summary>
            public static AccessTimesStat MakeFromPaperUISectionSheets(PaperUISectionSheet paperUISectionSheet)
            {
                AccessTimesStat stat = new AccessTimesStat();
                // Entries follow the enumeration order of UISectionSheets, one per sheet carrying
                // its SID; e.g. three sheets give three entries, all at 0.
                foreach (UISectionSheet sheet in paperUISectionSheet.UISectionSheets)
                {
                    stat.Entries.Add(new AccessTimesEntry() { SectionSheetSID = sheet.SID, AccessTimes = 0 });
                }
                return stat;
            }
        }

        public class AccessTimesEntry
        {
            public string SectionSheetSID { get; set; }
            public int AccessTimes { get; set; }
        }

        public PaperUISectionSheet()
        {
            // The sheet list is created here and can be replaced only by derived types through the
            // protected setter.
            this.UISectionSheets = new UISectionSheetList();
        }

        public UISectionSheetList UISectionSheets { get; protected set; }

        public void AddUISectionSheet(UISectionSheet uiSectionSheet)
        {
            this.UISectionSheets.AddUISectionSheet(uiSectionSheet);
        }

        /// <summary>
        /// 页面所在节结构所属的第一个样卷节；没有时返回 null。
        /// </summary>
        public UISectionSheet GetSectionSheetByPageSID(string pageSID, IPageSet pageSet, ISectionStructCollection sectionStructs, SectionPageRelation sectionPageRelation)
        {
            return this.UISectionSheets.GetSectionSheetByPageSID(pageSID, pageSet, sectionStructs, sectionPageRelation);
        }

        /// <summary>
        /// 样卷节的序号（从1起）；不在集合中时返回0。
        /// </summary>
        public int GetUISectionSheetSeq(UISectionSheet uiSectionSheet)
        {
            return this.UISectionSheets.GetUISectionSheetSeq(uiSectionSheet);
        }
    }
}
