/*
 * Draws one concrete set of items from a paper: for every section it gets a section pick object,
 * has it choose a partition item group, records the chosen group's index against the section SID,
 * and gathers the item sets each item struct extracts from that group. A pick counter, shared by
 * every pick the extractor builds, is the only state written to XML; loading rebuilds the default
 * policy from the paper. Extracting retries the whole paper up to ten times when a section cannot
 * pick, then gives up with TRPaperExtractingFaultException.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics;

using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 试卷拣取器类
    /// </summary>
    public class TRPaperExtractor
    {

        #region 类功能函数集

        /// <summary>
        /// 保存试卷拣取器到Xml
        /// </summary>
        /// <param name="trPaperExtractor">试卷拣取器</param>
        /// <returns>Xml内容</returns>
        public static String SaveToXml(TRPaperExtractor trPaperExtractor)
        {
            // Only the pick counter is saved; the paper and any custom default policy are not, so
            // LoadFromXml needs the paper passed back in and falls back to the paper-derived
            // default policy.
            return TRPaperPIGPickCounter.SaveToXml(trPaperExtractor.PaperPIGPickCounter);
        }

        /// <summary>
        /// 由Xml加载试卷拣取器
        /// </summary>
        /// <param name="xml">Xml内容</param>
        /// <param name="trPaper">试卷</param>
        /// <returns>试卷拣取器</returns>
        public static TRPaperExtractor LoadFromXml(String xml, TRPaper trPaper)
        {
            TRPaperPIGPickCounter trPaperPIGPickCounter = TRPaperPIGPickCounter.LoadFromXml(xml);
            return new TRPaperExtractor(trPaper, trPaperPIGPickCounter);
        }

        #endregion

        #region 实例变量

        private TRPaper trPaper;

        private TRPaperPIGPickCounter trPaperPIGPickCounter;

        /// <summary>
        /// Non-null after construction, because the property setter replaces null with a policy
        /// made from the paper; the default pick is rebuilt whenever this changes.
        /// </summary>
        private TRPaperExtractPolicy trPaperExtractPolicy_default;

        private TRPaperPIGPick trPaperPIGPick_default;

        #endregion

        #region 实例构造器

        public TRPaperExtractor(TRPaper trPaper,
            TRPaperPIGPickCounter trPaperPIGPickCounter = null,
            TRPaperExtractPolicy trPaperExtractPolicy_default = null)
        {
            Debug.Assert(trPaper != null);

            this.trPaper = trPaper;

            this.trPaperPIGPickCounter = (trPaperPIGPickCounter != null) ?
                trPaperPIGPickCounter : TRPaperPIGPickCounter.MakeFromTRPaper(trPaper);

            // Assigned through the property, after trPaper and the counter are set, because the
            // setter builds the default pick from both.
            this.DefaultPaperExtractPolicy = trPaperExtractPolicy_default;
        }

        #endregion

        #region 实例属性

        public String PaperSID { get { return trPaper.SID; } }

        public TRPaperExtractPolicy DefaultPaperExtractPolicy
        {
            get { return trPaperExtractPolicy_default; }
            set
            {
                if (value != null)
                {
                    trPaperExtractPolicy_default = value;
                    // The default pick gets null as its last argument, whereas picks built in
                    // Extracting get the context's default section pick provider.
                    trPaperPIGPick_default = TRPaperPIGPick.MakeFromTRPaper(trPaper, trPaperExtractPolicy_default, trPaperPIGPickCounter, null);
                }
                else
                {
                    trPaperExtractPolicy_default = TRPaperExtractPolicy.MakeFromTRPaper(trPaper);
                    trPaperPIGPick_default = TRPaperPIGPick.MakeFromTRPaper(trPaper, trPaperExtractPolicy_default, trPaperPIGPickCounter, null);
                }
            }
        }

        public TRPaperPIGPickCounter PaperPIGPickCounter { get { return trPaperPIGPickCounter; } }

        #endregion

        #region 功能函数集

        /// <summary>
        /// 拣取
        /// </summary>
        /// <param name="trPaperExtractPolicy">试卷拣取策略</param>
        /// <returns>试卷拣取结果</returns>
        public TRPaperExtractResult Extracting(TRPaperExtractPolicy trPaperExtractPolicy = null)
        {
            TRPaperPIGPick trPaperPIGPick = null;
            if (trPaperExtractPolicy == null)
            {
                trPaperPIGPick = trPaperPIGPick_default;
            }
            else
            {
                // A pick built for an explicit policy is new on each call but shares the
                // extractor's counter with the default pick.
                trPaperPIGPick = TRPaperPIGPick.MakeFromTRPaper(trPaper, trPaperExtractPolicy, 
                    trPaperPIGPickCounter, TRPaperExtractContext.GetValidDefaultSectionPIGPickProvider());
            }
            if (trPaperPIGPick == null)
            {
                throw new ArgumentNullException("trPaperPIGPick");
            }

            //尝试重抽次数
            Int32 tryExtractCount = 10;
            Int32 tryExtractIndex = 0;
            // Pre-increment with <= runs attempts 1 through 10, so exactly ten tries.
            while (++tryExtractIndex <= tryExtractCount)
            {
                try
                {
                    // Result, item list and binding map are new for each attempt, so nothing
                    // gathered in a failed attempt leaks into the returned result.
                    PartitionItemGroupPickResult partitionItemGroupPickResult = new PartitionItemGroupPickResult();
                    ItemSetList theItemSetList = new ItemSetList();
                    // Maps a binding name to the group index chosen by the first section with that
                    // name. Example: if section A with binding X picks the group at index 2, a
                    // later section B with binding X takes index 2 of its own group set, so B
                    // needs at least three groups.
                    Dictionary<string, Int32> bindingNamePDict = new Dictionary<string,Int32>();

                    Debug.WriteLine("----------------------------------------------");
                    foreach (SectionStruct sectionStruct in trPaper.PaperStruct.GetAllSectionStructs())
                    {
                        TRSectionPIGPickBase trSectionPIGPick = trPaperPIGPick.GetSectionPIGPickBuSSSID(sectionStruct.GetSID());
                        Debug.Assert(trSectionPIGPick != null);
                        String pigSID_pick = null;
                        // Int32.MinValue marks not yet chosen; every branch below overwrites it.
                        Int32 pigSeq_pick = Int32.MinValue;
                        IPartitionItemGroup partitionItemGroup_pick = null;
                        if (trSectionPIGPick.ExistsBindingName())
                        {
                            if (bindingNamePDict.ContainsKey(trSectionPIGPick.BindingName))
                            {
                                pigSeq_pick = bindingNamePDict[trSectionPIGPick.BindingName];
                                partitionItemGroup_pick = sectionStruct.PartitionItemGroupSet.GetPartitionItemGroupByIndex(pigSeq_pick);
                                pigSID_pick = partitionItemGroup_pick.GetPartitionItemGroupSID();
                                trSectionPIGPick.PickByPIGSID(pigSID_pick);
                            }
                            else
                            {
                                pigSID_pick = trSectionPIGPick.PickPIGSID();
                                pigSeq_pick = sectionStruct.PartitionItemGroupSet.GetPartitionItemGroupIndexBySID(pigSID_pick);
                                partitionItemGroup_pick = sectionStruct.PartitionItemGroupSet.GetPartitionItemGroupBySID(pigSID_pick);
                                bindingNamePDict.Add(trSectionPIGPick.BindingName, pigSeq_pick);
                            }
                        }
                        else
                        {
                            pigSID_pick = trSectionPIGPick.PickPIGSID();
                            pigSeq_pick = sectionStruct.PartitionItemGroupSet.GetPartitionItemGroupIndexBySID(pigSID_pick);
                            // Printed one-based, so index 0 shows as 1.
                            Debug.WriteLine(String.Format("pigSeq_pick:{0}", pigSeq_pick + 1));
                            partitionItemGroup_pick = sectionStruct.PartitionItemGroupSet.GetPartitionItemGroupBySID(pigSID_pick);
                        }
                        partitionItemGroupPickResult.AddEntry(sectionStruct.GetSID(), pigSeq_pick);
                        foreach (ItemStruct itemStruct in sectionStruct.GetItemStructs())
                        {
                            // Item structs that extract nothing from the chosen group return null
                            // and add no entry.
                            IItemSet itemSet = itemStruct.ExtactItemSet(partitionItemGroup_pick);
                            if (itemSet != null)
                            {
                                theItemSetList.Add(itemSet);
                            }
                        }
                    }
                    Debug.WriteLine("----------------------------------------------");

                    return new TRPaperExtractResult(theItemSetList, partitionItemGroupPickResult);
                }
                catch (TRSectionPIGPickNullException)
                {
                    continue;
                }
            }
            // Reached only after ten attempts all ended in TRSectionPIGPickNullException.
            throw new TRPaperExtractingFaultException();
        }

        #endregion
    }
}
