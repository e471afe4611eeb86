/*
 * Counts picks per item group within one section as a list of name and count entries. They
 * serialize as Entry elements, with the section SID as an attribute. The parameterless constructor
 * is the one XmlSerializer needs. Every lookup matches names exactly and takes the first matching
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 节的题项组抽取计数器：按题项组SID记录被抽取的次数。
    /// </summary>
    [XmlType]
    public class TRSectionPIGPickCounter
    {
        public TRSectionPIGPickCounter() { }

        public TRSectionPIGPickCounter(String sectionStructSID, IEnumerable<String> pigSIDs)
        {
            SectionStructSID = sectionStructSID;
            foreach (String pigSID in pigSIDs)
            {
                Entries.Add(new PIGPickCountingEntry(pigSID));
            }
        }

        [XmlAttribute]
        public String SectionStructSID;

        [XmlElement("Entry")]
        public List<PIGPickCountingEntry> Entries = new List<PIGPickCountingEntry>();

        public void InitEntries(IEnumerable<PIGPickCountingEntry> entries)
        {
            // Replaces the list with a copy, so the old entries are dropped and later changes to
            // the source collection do not reach this counter.
            Entries = new List<PIGPickCountingEntry>(entries);
        }

        public IEnumerable<PIGPickCountingEntry> EnumEntries()
        {
            // Returns the live list, so callers see later increments and new entries.
            return Entries;
        }

        public IEnumerable<String> EnumNames()
        {
            // ConvertAll copies the names into a new list, a snapshot, unlike EnumEntries.
            return Entries.ConvertAll(entry => entry.Name);
        }

        /// <summary>
        /// 未计数的名称返回0。
        /// </summary>
        public Int32 GetCountByName(String name)
        {
            PIGPickCountingEntry entry = Entries.Find(e => e.Name == name);
            return (entry == null) ? 0 : entry.Count;
        }

        /// <summary>
        /// 计数加一，返回新的计数；未计数的名称新增条目。
        /// </summary>
        public Int32 IncreaseCountByName(String name)
        {
            PIGPickCountingEntry entry = Entries.Find(e => e.Name == name);
            if (entry == null)
            {
                entry = new PIGPickCountingEntry(name);
                Entries.Add(entry);
            }
            // The pre-increment updates the stored entry and returns the new value; for example, a
            // count of 2 returns 3.
            return ++entry.Count;
        }
    }
}
