/*
 * Holds the extraction options for one paper section as public fields: its identifier, its name,
 * its sequence number and the integer list PIGSeqs.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 试卷栏位抽取策略选项数据模型类
    /// </summary>
    public class TRSectionExtractPolicyOptionMD
    { 
        //-----------------------------------------------------------------------
        /// <summary>
        /// 试卷栏位标识
        /// </summary>
        public string SectionSID;
        /// <summary>
        /// 试卷栏位名称
        /// </summary>
        public string SectionName;
        /// <summary>
        /// 试卷栏位顺序号
        /// </summary>
        public int SectionSeq;
        /// <summary>
        /// 试卷栏位所包含的试卷步骤组顺序号列表
        /// </summary>
        public List<int> PIGSeqs = new List<int>();

        //-----------------------------------------------------------------------

        public TRSectionExtractPolicyOptionMD()
        {
        }
        /// <summary>
        /// Fills the identity fields only, and PIGSeqs starts as an empty list that the caller must
        /// populate; the parameterless constructor leaves SectionSeq at zero.
        /// </summary>
        public TRSectionExtractPolicyOptionMD(string sectionSID, string sectionName, int sectionSeq)
        {
            this.SectionSID = sectionSID;
            this.SectionName = sectionName;
            this.SectionSeq = sectionSeq;
        }
    }
}
