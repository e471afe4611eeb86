/*
 * One section's extraction option: its SID, sequence number and a list of group sequence numbers,
 * empty until filled. TRPaperExtractPolicyOption finds it by SectionSID.
 */
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    public class TRSectionExtractPolicyOption
    {

        public string SectionSID;
        public int SectionSeq;
        public List<int> PIGSeqs = new List<int>();

        public TRSectionExtractPolicyOption()
        {
        }

        public TRSectionExtractPolicyOption(string sectionSID, int sectionSeq)
        {
            this.SectionSID = sectionSID;
            this.SectionSeq = sectionSeq;
        }
    }

}
