/*
 * Builds, groups and counts per-item statistics for a candidate's papers. Each paper's entries sit
 * in a NCRESTCandidateSNStatEntryList, wrapped in a NCRESTCandidatePaperSNStat along with its
 * marking context. The list can be totalled directly, narrowed to a set of answer-sheet sections,
 * or reduced to the entries whose marking reported an error. It can also be split into
 * NCRESTCandidateSNStatEntryGroup objects, one per section, and those groups counted by answer
 * state. STContent and CBTSTProperty are small value holders for output that is either formatted
 * text or named values.
 */
using System.Collections.Generic;
using System.Diagnostics;
using TelleRio.Biz.Model.Mark.Exceptions;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.SectionSheet;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Response;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBT.Stating.Models
{
    public class NCRESTCandidateSNStatEntryList : List<NCRESTCandidateSNStatEntry>
    {
        public NCRESTCandidateSNStatEntryList() { }

        public NCRESTCandidateSNStatEntryList(IEnumerable<NCRESTCandidateSNStatEntry> collection) : base(collection) { }

        /// <summary>
        /// Makes one pass over the entries. Each entry adds one to SNCount, so SNCount always
        /// equals YDFCount plus WDFCount. ScoreSum adds only the scores of entries that pass
        /// IsCBTMKScoreGThanZero. For example, if three entries pass, fail and pass, with the
        /// passing ones scoring 2 and 3, the result is YDFCount 2, WDFCount 1, SNCount 3 and
        /// ScoreSum 5. An empty list gives a fresh StatResult.
        /// </summary>
        public NCRESTCandidateSNStatEntry.StatResult GetStatResult()
        {
            var result = new NCRESTCandidateSNStatEntry.StatResult();
            foreach (var entry in this)
            {
                if (entry.IsCBTMKScoreGThanZero())
                {
                    result.YDFCount++;
                    result.ScoreSum += entry.CBT_MK_Score;
                }
                else
                {
                    result.WDFCount++;
                }
                result.SNCount++;
            }
            return result;
        }

        /// <summary>
        /// Groups are created in the order each section first appears. Sections are matched by SID
        /// through GetByUISectionSheet, which makes this a linear search per entry. A group's
        /// UISectionSheetSeq comes from the first entry seen for that section, and later entries'
        /// sequence values are ignored.
        /// </summary>
        public NCRESTCandidateSNStatEntryGroupList GroupByUISectionSheet()
        {
            var result = new NCRESTCandidateSNStatEntryGroupList();

            foreach (var entry in this)
            {
                // Entries with no section are dropped, so no group ever holds a null
                // UISectionSheet. GetByUISectionSheet relies on this when it reads
                // group.UISectionSheet.GetSID().
                if (entry.CBT_TR_UISectionSheet == null)
                    continue;

                NCRESTCandidateSNStatEntryGroup group = null;
                if (!result.ExistsByUISectionSheet(entry.CBT_TR_UISectionSheet))
                {
                    group = new NCRESTCandidateSNStatEntryGroup(entry.CBT_TR_UISectionSheet, entry.CBT_TR_UISectionSheetSeq);
                    result.Add(group);
                }
                else
                {
                    group = result.GetByUISectionSheet(entry.CBT_TR_UISectionSheet);
                }
                Debug.Assert(group != null);
                group.StatEntries.Add(entry);
            }
            return result;
        }

        /// <summary>
        /// Same grouping as GroupByUISectionSheet, but it keeps only entries whose section SID is
        /// in uiSectionSheets. uiSectionSheets is dereferenced for every entry that has a section,
        /// so it must not be null unless no entry has one.
        /// </summary>
        public NCRESTCandidateSNStatEntryGroupList GroupByUISectionSheetWithFilter(UISectionSheetList uiSectionSheets)
        {
            var result = new NCRESTCandidateSNStatEntryGroupList();

            foreach (var entry in this)
            {
                if (entry.CBT_TR_UISectionSheet == null)
                    continue;
                if (!uiSectionSheets.ExistsBySID(entry.CBT_TR_UISectionSheet.GetSID()))
                    continue;

                NCRESTCandidateSNStatEntryGroup group = null;
                if (!result.ExistsByUISectionSheet(entry.CBT_TR_UISectionSheet))
                {
                    group = new NCRESTCandidateSNStatEntryGroup(entry.CBT_TR_UISectionSheet, entry.CBT_TR_UISectionSheetSeq);
                    result.Add(group);
                }
                else
                {
                    group = result.GetByUISectionSheet(entry.CBT_TR_UISectionSheet);
                }
                Debug.Assert(group != null);
                group.StatEntries.Add(entry);
            }
            return result;
        }

        /// <summary>
        /// Applies the same section filter as GroupByUISectionSheetWithFilter but returns a flat
        /// list that keeps the original entry order.
        /// </summary>
        public NCRESTCandidateSNStatEntryList GetUISectionSheetWithFilter(UISectionSheetList uiSectionSheets)
        {
            var result = new NCRESTCandidateSNStatEntryList();

            foreach (var entry in this)
            {
                if (entry.CBT_TR_UISectionSheet == null)
                    continue;
                if (!uiSectionSheets.ExistsBySID(entry.CBT_TR_UISectionSheet.GetSID()))
                    continue;

                result.Add(entry);
            }

            return result;
        }

        /// <summary>
        /// Keeps every entry whose CBT_MK_ErrorCode is not accepted by MarkError.IsOK, in the
        /// original order.
        /// </summary>
        public NCRESTCandidateSNStatEntryList GetErrorEntries()
        {
            var result = new NCRESTCandidateSNStatEntryList();

            foreach (var entry in this)
            {
                if (MarkError.IsOK(entry.CBT_MK_ErrorCode))
                    continue;

                result.Add(entry);
            }

            return result;
        }        
    }

    public class STContent
    {
        public enum EFormatType
        {
            Text_Plain = 1,
            Text_XML = 2,
            Text_HTML = 3
        }

        public static STContent MakeWithTextPlain(string value)
        {
            return new STContent(value, EFormatType.Text_Plain);
        }

        public static STContent MakeWithTextXML(string value)
        {
            return new STContent(value, EFormatType.Text_XML);
        }

        public static STContent MakeWithTextHTML(string value)
        {
            return new STContent(value, EFormatType.Text_HTML);
        }

        public object Value;
        public EFormatType FormatType;

        public STContent(object value, EFormatType formatType)
        {
            this.Value = value;
            this.FormatType = formatType;
        }

        /// <summary>
        /// Uses a direct cast, so it throws InvalidCastException when Value holds a non-string
        /// object; a null Value returns null.
        /// </summary>
        public string GetStringValue()
        {
            return (string)Value;
        }
    }
    public class STContentList : List<STContent>
    {
        public STContentList()
        { 
        }
    }

    /// <summary>
    /// StatEntries is created empty here and is filled by the grouping methods of
    /// NCRESTCandidateSNStatEntryList.
    /// </summary>
    public class NCRESTCandidateSNStatEntryGroup
    {
        public UISectionSheet UISectionSheet;
        public int UISectionSheetSeq;
        public NCRESTCandidateSNStatEntryList StatEntries;

        public NCRESTCandidateSNStatEntryGroup(UISectionSheet uiSectionSheet, int uiSectionSheetSeq)
        {
            this.UISectionSheet = uiSectionSheet;
            this.UISectionSheetSeq = uiSectionSheetSeq;
            this.StatEntries = new NCRESTCandidateSNStatEntryList();
        }
    }

    public class NCRESTCandidateSNStatEntryGroupList : List<NCRESTCandidateSNStatEntryGroup>
    {
        public NCRESTCandidateSNStatEntryGroupList() { }

        public NCRESTCandidateSNStatEntryGroupList(IEnumerable<NCRESTCandidateSNStatEntryGroup> collection) : base(collection) { }

        public bool ExistsByUISectionSheet(UISectionSheet uiSectionSheet)
        {
            return GetByUISectionSheet(uiSectionSheet) != null;
        }

        /// <summary>
        /// A null argument returns null. Otherwise the first group whose section SID matches under
        /// Identifier.EqualSID is returned.
        /// </summary>
        public NCRESTCandidateSNStatEntryGroup GetByUISectionSheet(UISectionSheet uiSectionSheet)
        {
            if (uiSectionSheet == null)
                return null;

            foreach (var group in this)
            {
                if (Identifier.EqualSID(group.UISectionSheet.GetSID(), uiSectionSheet.GetSID()))
                    return group;
            }
            return null;
        }

        /// <summary>
        /// Counts entries across all groups for which GetCBTTRRPAnswerStateValueWithBool is false.
        /// Together with GetStatCount_YZD, which counts the true case, it covers every grouped
        /// entry exactly once.
        /// </summary>
        public int GetStatCount_WZD()
        {
            var sum_wzd = 0;
            foreach (var dataSourceGroup in this)
            {
                foreach (NCRESTCandidateSNStatEntry statEntry in dataSourceGroup.StatEntries)
                {
                    if (!statEntry.GetCBTTRRPAnswerStateValueWithBool())
                        sum_wzd++;
                }
            }
            return sum_wzd;
        }

        public int GetStatCount_YZD()
        {
            var sum_yzd = 0;
            foreach (var dataSourceGroup in this)
            {
                foreach (NCRESTCandidateSNStatEntry statEntry in dataSourceGroup.StatEntries)
                {
                    if (statEntry.GetCBTTRRPAnswerStateValueWithBool())
                        sum_yzd++;
                }
            }
            return sum_yzd;
        }

        /// <summary>
        /// Returns null for an empty list rather than throwing.
        /// </summary>
        public NCRESTCandidateSNStatEntryGroup GetFirst()
        {
            return Count > 0 ? this[0] : null;
        }
    }

	public class NCRESTCandidatePaperSNStat
    {
        /// <summary>
        /// Wraps a single paper statistic in a new one-element list.
        /// </summary>
        public static NCRESTCandidatePaperSNStatList MakeList(NCREMKTRContext mkTRContext, NCRESTCandidateSNStatEntryList statEntries)
        {
            return new NCRESTCandidatePaperSNStatList {
                new NCRESTCandidatePaperSNStat(mkTRContext, statEntries)
            };
        }

        /// <summary>
        /// The entry list passed in is stored by reference, not copied.
        /// </summary>
        public NCREMKTRContext MKTRContext;
		public NCRESTCandidateSNStatEntryList StatEntries;

        public NCRESTCandidatePaperSNStat(NCREMKTRContext mkTRContext, NCRESTCandidateSNStatEntryList statEntries)
        {
            this.MKTRContext = mkTRContext;
            this.StatEntries = statEntries;
        }

        public NCRESTCandidateSNStatEntryGroupList GroupByUISectionSheet()
        {
            return StatEntries.GroupByUISectionSheet();
        }
    }

    public class NCRESTCandidatePaperSNStatList : List<NCRESTCandidatePaperSNStat>
    {
        public NCRESTCandidatePaperSNStatList()
            { }

        public NCRESTCandidatePaperSNStatList(params NCRESTCandidatePaperSNStat[] paperSNStats)
            : base(paperSNStats)
            { }
    }

	public class CBTSTProperty
    {
        public string Name;
        public object Value;

        public CBTSTProperty()
        {
        }

        public CBTSTProperty(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string GetStringValue()
        {
            // Unlike STContent.GetStringValue, this converts any value through Convert.ToString
            // instead of casting, so a non-string Value does not throw.
            return System.Convert.ToString(Value);
        }
    }

	public class CBTSTPropertyList : List<CBTSTProperty>
    {
        public CBTSTPropertyList()
            { }
    }
}
