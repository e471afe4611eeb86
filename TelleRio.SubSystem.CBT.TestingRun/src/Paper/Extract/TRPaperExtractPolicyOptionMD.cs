/*
 * Holds the extraction options for one paper as a plain data model with its identifier, its name
 * and a list of per-section option models. It also defines a List subclass that groups several
 * such paper models.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 试卷抽取策略选项数据模型类
    /// </summary>
    public class TRPaperExtractPolicyOptionMD
    { 
        //-----------------------------------------------------------------------
        /// <summary>
        /// 试卷标识
        /// </summary>
        public string PaperSID;
        /// <summary>
        /// 试卷名称
        /// </summary>
        public string PaperName;
        /// <summary>
        /// 试卷所包含的试卷栏位列表
        /// </summary>
        public List<TRSectionExtractPolicyOptionMD> TRSEPolicyOptionMDs = new List<TRSectionExtractPolicyOptionMD>();

        //-----------------------------------------------------------------------

        public TRPaperExtractPolicyOptionMD()
        {
        }
        /// <summary>
        /// Sets only the identifier and the name; TRSEPolicyOptionMDs keeps its empty initializer
        /// list, so it is non-null unless it is reassigned.
        /// </summary>
        public TRPaperExtractPolicyOptionMD(string paperSID, string paperName)
        {
            this.PaperSID = paperSID;
            this.PaperName = paperName;
        }
    }

    /// <summary>
    /// 试卷抽取策略选项数据模型集合类
    /// </summary>
    public class TRPaperExtractPolicyOptionMDList : List<TRPaperExtractPolicyOptionMD>
    {
        //-----------------------------------------------------------------------

        public TRPaperExtractPolicyOptionMDList() 
        {
        }
        /// <summary>
        /// Copies the items of the given sequence into the new list; the item objects themselves
        /// are shared, not cloned.
        /// </summary>
        public TRPaperExtractPolicyOptionMDList(IEnumerable<TRPaperExtractPolicyOptionMD> collection)
            : base(collection)
        {
        }
    }
}
