/*
 * Per-paper counters of how often each partition item group has been picked, with one section
 * counter per section structure. The whole object serializes to XML under the root
 * PaperPIGPickCounter. MakeFromTRPaper creates one section counter per section of the paper's
 * structure, each seeded with an entry for every item group. SaveToXml and LoadFromXml pass it
 * through SerializerHelper so counts can be stored and restored.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 试卷的题项组抽取计数器：每个节结构一个计数器。
    /// </summary>
    [XmlRoot("PaperPIGPickCounter")]
    public class TRPaperPIGPickCounter : ITRSectionPIGPickCounterProvider
    {
        public static TRPaperPIGPickCounter MakeFromTRPaper(TRPaper trPaper)
        {
            TRPaperPIGPickCounter counter = new TRPaperPIGPickCounter { PaperSID = trPaper.SID };
            foreach (SectionStruct sectionStruct in trPaper.PaperStruct.GetAllSectionStructs())
            {
                counter.SectionCounters.Add(new TRSectionPIGPickCounter(sectionStruct.GetSID(),
                    sectionStruct.GetPartitionItemGroupSet().GetPartitionItemGroupSIDs()));
            }
            return counter;
        }

        public static String SaveToXml(TRPaperPIGPickCounter counter)
        {
            return SerializerHelper.SaveXmlFromObj(counter);
        }

        public static TRPaperPIGPickCounter LoadFromXml(String xml)
        {
            return SerializerHelper.LoadObjFromXML<TRPaperPIGPickCounter>(xml);
        }

        [XmlAttribute]
        public String PaperSID;

        /// <summary>
        /// XmlElement writes each section counter as a repeated Section element directly under the
        /// root, with no wrapping list element.
        /// </summary>
        [XmlElement("Section")]
        public List<TRSectionPIGPickCounter> SectionCounters = new List<TRSectionPIGPickCounter>();

        public TRSectionPIGPickCounter GetSectionPIGPickCounter(String sectionStructSID)
        {
            // Compares section SIDs with exact string equality, not Identifier.EqualSID. Returns
            // null for an unknown section.
            return SectionCounters.Find(c => c.SectionStructSID == sectionStructSID);
        }
    }
}
