/*
 * Scores one candidate's paper from its captured page responses. EvalMarkCandidatePaper first
 * walks the paper's sections, item groups and item structs to collect the marking units linked to
 * each item, and builds the topic order string as it goes. It then handles each unit according to
 * its mark mode. Step-mode units only gather responses under manual standards and get a NaN score.
 * Other units keep the latest response per interaction, run each evaluation standard, and add the
 * coefficients to the unit and paper totals. MakeMarkAnswers and GetMarkAnswerState turn the
 * filtered responses into string answers and report whether any of them is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Item;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Standard.Extends.MarkCoefficientEvaluator;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark;
using ItemMark = TelleRio.Biz.Model.Mark.ItemMark;
using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.Biz.Model.Mark.Answer.ProcessAnswer;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Mark.Standard.Extends.StringEvaluator;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// Declares no fields, so separate calls to EvalMarkCandidatePaper share no state; each call
    /// builds and returns a new result.
    /// </summary>
    public class NCREMKCandidatePaperEvalMarkServiceImp : INCREMKCandidatePaperEvalMarkService
    {
        public NCREMKCandidatePaperEvalMarkServiceImp()
        {

        }

        /// <summary>
        /// Keeps only the entries whose interaction is one of the given capture points and wraps
        /// each answer's content as a string answer keyed by that interaction. Entries for other
        /// interactions are dropped, and if none match the list is empty.
        /// </summary>
        protected IMarkAnswerCollection MakeMarkAnswers(IEnumerable<PageResponseEntry> pageResponseEntries, IdentifierList capturePointSIDs)
        {
            MarkAnswerList markAnswers = new MarkAnswerList();
            foreach (PageResponseEntry p in pageResponseEntries)
            {
                if (capturePointSIDs.ContainsSID(p.Interaction))
                {
                    markAnswers.Add(new StringMarkAnswer(p.Interaction, p.Answer.Content));
                }
            }
            return markAnswers;
        }

        /// <summary>
        /// Builds the answers for the standard's capture points and returns Normal when at least
        /// one of them is non-empty, otherwise NoAnswer. The built answers go back through the out
        /// parameter so the caller can pass them to the standard's Mark.
        /// </summary>
        protected MarkAnswerState.StateValue GetMarkAnswerState(MarkStandardBase markStandard,
            IPageResponseEntryCollection pageResponseEntries, string itemSID,
            out IMarkAnswerCollection markAnswers)
        {
            markAnswers = MakeMarkAnswers(pageResponseEntries, markStandard.GetCapturePointSIDs());
            if (markAnswers.ExistsNotEmptyMarkAnswer())
            {
                return MarkAnswerState.StateValue.Normal;
            }
            else
            {
                return MarkAnswerState.StateValue.NoAnswer;
            }
        }

        /// <summary>
        /// Works in two passes: the first collects marking units in paper order, and the second
        /// evaluates each unit and appends one unit result per collected unit. Only non-step units
        /// add to Emfs.
        /// </summary>
        public NCREMKCandidatePaperResult EvalMarkCandidatePaper(
            DateTime endtime,
            NCREMKCandidate markingCandidate,
            NCREMKTesting markingTesting,
            NCREMKAssessment markingAssessment,
            NCREMKPaper markingPaper,
            TRPaper candidatePaper,
            TRPaperExtractResult candidatePaperExtractResult,
            PaperResponse paperResponse,
            NCREMKTRContext mkTRContext)
        {
            // The result gets a new SID and codes taken from the candidate; its remaining
            // score-related arguments start as zero or null and are filled in below.
            NCREMKCandidatePaperResult result = new NCREMKCandidatePaperResult(
                NCREMKCandidatePaperResult.MakeSID(),
                markingCandidate,
                markingTesting,
                markingAssessment,
                markingPaper,
                null,
                0,
                endtime,
                0,
                NCREMKCandidatePaperResult.GetAssessmentCode(markingCandidate),
                NCREMKCandidatePaperResult.GetProvinceCode(markingCandidate),
                mkTRContext);
            // Units are appended in section, item group and item order, so the second pass visits
            // them in that order. A unit returned for several items is appended each time it is
            // returned.
            NCREMKUnitList x = new NCREMKUnitList();
            PartitionItemGroupPickResult pickResult = candidatePaperExtractResult.PIGPickResult;
            StringBuilder topicNo = new StringBuilder();
            foreach (SectionStruct o in candidatePaper.PaperStruct.GetSectionStructs())
            {
               
                // The pick index is zero-based, so adding one gives the topic number. Picks 0, 2
                // and 1 for three sections give "132", with no separator between the numbers.
                int sectionStructIndex = pickResult.GetPIGPickIndex(o.SID);
                topicNo.Append(sectionStructIndex+1);
                foreach (var itemGroup in o.PartitionItemGroupSet)
                {                    
                    // Runs over all item structs of the section once for every item group, so each
                    // item struct is looked up once per group, using that group's SID.
                    foreach (ItemStruct xItemStruct in o.GetItemStructs())
                    {
                        // An item struct whose item cannot be obtained throws
                        // ItemStructGetItemNullException, which is caught here, so that item adds
                        // no units and the loop goes on.
                        try {
                            Item item = xItemStruct.GetItem();
                            //获取相关联的试题的评卷单元
                            var markingUnits =
                                markingPaper.MKUnits.GetMKUnitsByItemSID(
                                (o as PaperStructurePartitionBase).SID, itemGroup.GetPartitionItemGroupSID(),
                                (xItemStruct as PaperStructurePartitionBase).SID, item.SID);

                            // Checked only in debug builds; release builds pass the value on
                            // unchecked.
                            System.Diagnostics.Debug.Assert(markingUnits != null);

                            x.AddRange(markingUnits);
                        }
                        catch(ItemStructGetItemNullException){                        
                        }
                    }
                }
            }

            //添加卷面题序
            result.TopicNo = topicNo.ToString(); 

            foreach (NCREMKUnit centerUnit in x)
            {
                // Each standard processed overwrites markingState, and in the evaluated branch
                // also markingErrorCode, so a unit keeps the values from its last matching
                // standard.
                float evaluatedScore = 0;
                int sectionStructSeq = 0;
                MarkAnswerState.StateValue markingState = MarkAnswerState.StateValue.NoAnswer;
                int markingErrorCode = 0;
                PageResponseEntryList pageResponseEntries = new PageResponseEntryList();
                // Step-mode units are not scored here; only their responses under manual standards
                // are gathered.
                if(centerUnit.MarkMode == NCREMKMarkMode.MarkModeValue.STEP)
                {
                    //构建主观题过程
                    foreach (NCREMKItem item in centerUnit.MKItems)
                    {
                        NCREMKItem itemInfo = item;
                        // The unit's sequence is the sum of its items' SectionStructSeq values;
                        // items with 3 and 4 give 7.
                        sectionStructSeq += itemInfo.SectionStructSeq;

                        string itemSID = itemInfo.ItemSID;
                        ItemMark itemMark = candidatePaper.PaperMark.GetItemMarkByItemSID(itemSID);
                        System.Diagnostics.Debug.Assert(itemMark != null);

                        foreach (NCREMKItemStandard itemStandard in itemInfo.MarkingItemStandards)
                        {
                            NCREMKItemStandard standardInfo = itemStandard;
                            IMarkAnswerCollection markAnswers = null;
                            IPageResponseEntryCollection itemResponse = null;
                           
                            MarkStandardBase markStandard = itemMark.MarkStandards.GetMarkStandardBySID(
                                standardInfo.MarkStandardSID);
                            System.Diagnostics.Debug.Assert(markStandard != null);                          
                            // In step mode only manual standards count; any other standard on the
                            // same item is skipped.
                            if (!(markStandard is ManualMarkStandard))
                            {
                                continue;
                            }

                            // Narrows the responses to this item and the standard's capture
                            // points, keeping every entry, including repeated submissions.
                            itemResponse = paperResponse.PageResponses.GetPageResponseEntriesByItemAndInteractions(itemSID, markStandard.GetCapturePointSIDs());
                            pageResponseEntries.AddRange(itemResponse);

                            markingState = GetMarkAnswerState(
                                (ManualMarkStandard)markStandard,                              
                                itemResponse,
                                itemSID,
                                out markAnswers);
                        }
                    }


                    // A NaN score leaves the unit unscored, and the unit is not added to Emfs.
                    NCREMKCandidateUnitResult retUnitResult = new NCREMKCandidateUnitResult(
                            NCREMKCandidateUnitResult.MakeSID(),
                            centerUnit,
                            float.NaN, sectionStructSeq, markingState, markingErrorCode);
                    retUnitResult.AddMarkingCandidateUnitResultEntries(pageResponseEntries);
                    result.MKCandidateUnitResults.Add(retUnitResult);
                }
                else
                {
                    //构建其他题型的操作过程
                    foreach (NCREMKItem item in centerUnit.MKItems)
                    {
                        NCREMKItem itemInfo = item;
                        sectionStructSeq += itemInfo.SectionStructSeq;

                        string itemSID = itemInfo.ItemSID;
                        ItemMark itemMark = candidatePaper.PaperMark.GetItemMarkByItemSID(itemSID);
                        System.Diagnostics.Debug.Assert(itemMark != null);

                        foreach (NCREMKItemStandard itemStandard in itemInfo.MarkingItemStandards)
                        {
                            NCREMKItemStandard standardInfo = itemStandard;
                            IMarkAnswerCollection markAnswers = null;
                            MarkFeedbackBase mf = null;
                            IPageResponseEntryCollection itemResponse = null;

                            MarkStandardBase markStandard = itemMark.MarkStandards.GetMarkStandardBySID(
                                standardInfo.MarkStandardSID);
                            System.Diagnostics.Debug.Assert(markStandard != null);
                            // In this branch only evaluation standards are marked; any other
                            // standard on the item is skipped.
                            if (!(markStandard is EvaluationMarkStandard))
                            {
                                continue;
                            }
                            //增加分支过滤，获取最后一次观察点的值
                            itemResponse = paperResponse.PageResponses.GetPageResponseEntriesByItemAndInteractions(itemSID, markStandard.GetCapturePointSIDs());
                            // With one entry or none there can be no repeated interaction, so the
                            // filtering below is skipped.
                            if (itemResponse.Count() > 1)
                            {
                                PageResponseEntryList repons = null;
                                bool hasMore = false;
                                // Maps each interaction to the latest submit time seen. repons is
                                // created only when a repeated interaction is found, so it is
                                // non-null whenever hasMore is true.
                                Dictionary<string, DateTime> dic = new Dictionary<string, DateTime>();
                                foreach (PageResponseEntry p in itemResponse)
                                {
                                    if (dic.ContainsKey(p.Interaction))
                                    {
                                        hasMore = true;
                                        repons = new PageResponseEntryList();
                                        // Keeps the later time: if interaction A arrives at t1 and
                                        // then at a later t2, the stored value becomes t2.
                                        if (dic[p.Interaction] <= p.PageResponse.SubmitTime)
                                        {
                                            dic[p.Interaction] = p.PageResponse.SubmitTime;
                                        }
                                    }
                                    else
                                    {
                                        dic.Add(p.Interaction, p.PageResponse.SubmitTime);
                                    }
                                }
                                if (hasMore)
                                {
                                    foreach (PageResponseEntry p in itemResponse)
                                    {
                                        // Keeps the entries at the latest time for their
                                        // interaction. A at t1 and t2 keeps only the t2 entry, an
                                        // interaction seen once keeps its single entry, and two
                                        // entries sharing the latest time are both kept.
                                        if (dic[p.Interaction] == p.PageResponse.SubmitTime)
                                        {
                                            repons.Add(p);
                                        }
                                    }
                                    itemResponse = repons;
                                }
                            }
                            // The unit result records only the filtered entries, the same ones
                            // that are marked below.
                            pageResponseEntries.AddRange(itemResponse);

                            // The state reflects the filtered responses, so an empty latest
                            // submission gives NoAnswer even if an earlier one had content.
                            markingState = GetMarkAnswerState(
                                (EvaluationMarkStandard)markStandard,                           
                                itemResponse,                        
                                itemSID,
                                out markAnswers);

                                // The code relies on Mark returning a MarkCoefficientFeedback; its
                                // coefficient is this standard's contribution to the score.
                                mf = markStandard.Mark(markAnswers);
                              
                                System.Diagnostics.Debug.Assert(mf != null);
                                MarkCoefficientFeedback mcf = mf as MarkCoefficientFeedback;
                                System.Diagnostics.Debug.Assert(mcf != null);
                                // Coefficients add up across all evaluation standards of all items
                                // in the unit; standards giving 2 and 1.5 yield 3.5.
                                evaluatedScore += mcf.MarkCoefficient.Value;
                                markingErrorCode = mf.GetMarkErrorCode();
                        }
                    }
                    // Built only after all of the unit's items are processed, so it carries the
                    // summed score and sequence.
                    NCREMKCandidateUnitResult retUnitResult = new NCREMKCandidateUnitResult(
                            NCREMKCandidateUnitResult.MakeSID(),
                            centerUnit,
                            evaluatedScore, sectionStructSeq, markingState, markingErrorCode);
                    retUnitResult.AddMarkingCandidateUnitResultEntries(pageResponseEntries);
                    result.MKCandidateUnitResults.Add(retUnitResult);

                    // The paper total adds the unit result's Score property rather than
                    // evaluatedScore itself.
                    result.Emfs += retUnitResult.Score;
                }
            }

            // TopicNo is set, and each collected unit has one unit result; only non-step units
            // have added to Emfs.
            return result;
        }
    }
}
