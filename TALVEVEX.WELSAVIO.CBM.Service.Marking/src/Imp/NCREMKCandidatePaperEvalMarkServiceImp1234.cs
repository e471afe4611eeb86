/*
 * Scores one candidate's paper for a marking run and returns a result that holds one unit result
 * per marking unit. EvalMarkCandidatePaper first collects the paper's marking units section by
 * section, and records each section's extract pick as a digit of the topic number. It then handles
 * each unit by its mark mode. ITEM-mode units only gather the responses for manual mark standards
 * and are stored without a score. Other units are scored from file-operations standards, through
 * the feedback service and directories from the path service, and from evaluation standards marked
 * directly on the latest responses. The scored units are summed into the paper result's Emfs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Mark;
using ItemMark = TelleRio.Biz.Model.Mark.ItemMark;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// Holds the two injected services as its only state; each call of EvalMarkCandidatePaper
    /// builds its own result, so no per-candidate data is kept between calls.
    /// </summary>
    public class NCREMKCandidatePaperEvalMarkServiceImp1234:
        INCREMKCandidatePaperEvalMarkService
    {
        /// <summary>
        /// Turns a marking context into the resource and library directory paths that
        /// file-operations answers are marked against.
        /// </summary>
        private INCREMKCandidatePaperEvalMarkPathService mkCandidatePaperEvalMarkPathService;
        /// <summary>
        /// Produces the feedback for file-operations standards, in place of calling Mark on the
        /// standard itself as the evaluation branch does.
        /// </summary>
        private INCREMKFeedbackGenerateService mkFeedbackGenerateService;

        public NCREMKCandidatePaperEvalMarkServiceImp1234(
            INCREMKCandidatePaperEvalMarkPathService mkCandidatePaperEvalMarkPathService,
            INCREMKFeedbackGenerateService mkFeedbackGenerateService)
        {
            // Debug.Assert only runs in debug builds; in a release build a null service is stored
            // as is and fails later, at its first use.
            Debug.Assert(mkCandidatePaperEvalMarkPathService != null);
            Debug.Assert(mkFeedbackGenerateService != null);

            this.mkCandidatePaperEvalMarkPathService = mkCandidatePaperEvalMarkPathService;
            this.mkFeedbackGenerateService = mkFeedbackGenerateService;
        }

        #region MakeMarkAnswersWithFileOperations
        /// <summary>
        /// Builds one FileOperationsMarkAnswer per response entry whose interaction is among the
        /// standard's capture points; other entries are dropped. The answer carries the interaction
        /// SID and two directory paths, not the entry's answer content, so marking works on what is
        /// found in those directories. Each such interaction must resolve in the item to a
        /// FileOperationsInteraction, whose PackageResourceSID goes into the context that the path
        /// service turns into paths.
        /// </summary>
        protected IMarkAnswerCollection MakeMarkAnswersWithFileOperations(
            IEnumerable<PageResponseEntry> pageResponseEntries,
            IdentifierList capturePointSIDs,
            Item item,
            NCREMKCandidate mkCandidate,
            NCREMKExam mkExam,
            NCREMKTesting mkTesting,
            NCREMKAssessment mkAssessment,
            NCREMKPaper mkPaper,
            NCREMKUnit mkUnit,
            NCREMKItem mkItem,
            NCREMKItemStandard mkItemStandard)
        {
            var markAnswers = new MarkAnswerList();
            foreach (var entry in pageResponseEntries)
            {
                if (capturePointSIDs.ContainsSID(entry.Interaction))
                {
                    var interaction = item.GetInteractionByInteractionSID(entry.Interaction) as FileOperationsInteraction;
                    Debug.Assert(interaction != null);
                    // A new context is built per entry because the resource SID comes from that
                    // entry's interaction.
                    var context = new NCREMKCandidatePaperEvalMarkContext(mkCandidate, mkExam, mkTesting, mkAssessment, mkPaper, mkUnit, mkItem, mkItemStandard, interaction.PackageResourceSID);

                    var resourceDirPath = mkCandidatePaperEvalMarkPathService.GetMarkEvalResourceDirPath(context);
                    var libDirPath = mkCandidatePaperEvalMarkPathService.GetMarkEvalLibDirPath(context);

                    markAnswers.Add(new FileOperationsMarkAnswer(entry.Interaction, resourceDirPath, libDirPath));
                }
            }
            return markAnswers;
        }
        #endregion
        #region MakeMarkAnswers
        /// <summary>
        /// Wraps the text of each entry on a capture point as a StringMarkAnswer; with no matching
        /// entries the returned list is empty.
        /// </summary>
        protected IMarkAnswerCollection MakeMarkAnswers(IEnumerable<PageResponseEntry> pageResponseEntries, IdentifierList capturePointSIDs)
        {
            var markAnswers = new MarkAnswerList();
            foreach (var entry in pageResponseEntries)
            {
                if (capturePointSIDs.ContainsSID(entry.Interaction))
                {
                    markAnswers.Add(new StringMarkAnswer(entry.Interaction, entry.Answer.Content));
                }
            }
            return markAnswers;
        }
        #endregion
        #region GetMarkAnswerState
        /// <summary>
        /// ANSWER when at least one collected answer is not empty, EMPTY otherwise, including when
        /// no entry matched. The answers built on the way are handed back through markAnswers so
        /// the caller can mark them without rebuilding.
        /// </summary>
        protected MarkAnswerState.StateValue GetMarkAnswerState(MarkStandardBase markStandard, IPageResponseEntryCollection pageResponseEntries, string itemSID,
            out IMarkAnswerCollection markAnswers)
        {
            markAnswers = MakeMarkAnswers(pageResponseEntries, markStandard.GetCapturePointSIDs());
            if (markAnswers.ExistsNotEmptyMarkAnswer())
                return MarkAnswerState.StateValue.ANSWER;
            else
                return MarkAnswerState.StateValue.EMPTY;
        }
        #endregion
        #region EvalMarkCandidatePaper
        /// <summary>
        /// Units come from markingPaper, responses from paperResponse, and mark standards from the
        /// candidate paper's PaperMark, matched by item SID and mark standard SID; each call
        /// returns a new result object.
        /// </summary>
        public NCREMKCandidatePaperResult EvalMarkCandidatePaper(
            DateTime endtime,
            NCREMKCandidate markingCandidate, NCREMKTesting markingTesting, 
            NCREMKAssessment markingAssessment, NCREMKPaper markingPaper,
            TelleRio.SubSystem.CBT.TestingRun.Paper.TRPaper candidatePaper,
            TRPaperExtractResult candidatePaperExtractResult,
            PaperResponse paperResponse,
            NCREMKTRContext mkTRContext)
        {
            // Init candidate paper result
            var mkCandidatePaperResult = new NCREMKCandidatePaperResult(
                NCREMKCandidatePaperResult.MakeSID(),
                markingCandidate, markingTesting, markingAssessment, markingPaper,
                null, 0, endtime, 0,
                NCREMKCandidatePaperResult.GetAssessmentCode(markingCandidate),
                NCREMKCandidatePaperResult.GetProvinceCode(markingCandidate),mkTRContext);

            {
                // Init mkUnit
                var markingUnits = new NCREMKUnitList();
                var pigPickResult = candidatePaperExtractResult.PIGPickResult;
                var topicNoBuilder = new StringBuilder();
                foreach (var section in candidatePaper.PaperStruct.GetSectionStructs())
                {
                    // The pick index is zero-based and stored one-based, so picks 0 and 2 in a
                    // two-section paper give TopicNo "13"; an index of 9 or more adds two or more
                    // digits with no separator.
                    var pigPickIndex = pigPickResult.GetPIGPickIndex(section.SID);
                    topicNoBuilder.Append(pigPickIndex + 1);
                    // For each partition item group, every item struct of the section is looked up
                    // together with that group's SID, so the same item struct is tried once per
                    // group and the four-SID lookup selects the units.
                    foreach (var pig in section.PartitionItemGroupSet)
                    {
                        foreach (var itemStruct in section.GetItemStructs())
                        {
                            try
                            {
                                var item = itemStruct.GetItem();
                                var mkUnits = markingPaper.MKUnits.GetMKUnitsByItemSID(section.SID, pig.GetPartitionItemGroupSID(),
                                    itemStruct.SID, item.SID);
                                Debug.Assert(mkUnits != null);
                                markingUnits.AddRange(mkUnits);
                            }
                            catch (ItemStructGetItemNullException)
                            {
                                // An item struct with no item yields no units and is passed over
                                // rather than ending the whole evaluation.
                                continue;
                            }
                        }
                    }
                }

                mkCandidatePaperResult.TopicNo = topicNoBuilder.ToString();

                // Units are processed in the order collected, and each one adds exactly one unit
                // result to the paper result.
                foreach (var markingUnit in markingUnits)
                {
                    float score = 0;   // 获得分数
                    var builder = new StringBuilder();
                    // Sum of SectionStructSeq over all items of the unit; items with 2 and 3 give
                    // 5.
                    int sectionStructSeq = 0;
                    // Overwritten by each standard that reaches GetMarkAnswerState, so the unit
                    // records the state of the last such standard, not a combination of all of
                    // them.
                    MarkAnswerState.StateValue answerState = MarkAnswerState.StateValue.EMPTY;
                    // Never changed below, so each unit result gets 0.
                    int markingTime = 0;
                    // Gathers the response entries of every standard handled in this unit; they
                    // are attached to the unit result at the end.
                    PageResponseEntryList pageResponseEntries = new PageResponseEntryList();
                    
                    // ITEM mode: only manual mark standards are taken; their responses and answer
                    // state are recorded, but nothing is scored here.
                    if (markingUnit.MarkMode == NCREMKMarkMode.MarkModeValue.ITEM)
                    {
                        foreach (var markItem in markingUnit.MKItems)
                        {
                            var mkItem = markItem;
                            sectionStructSeq += mkItem.SectionStructSeq;
                            string itemSID = mkItem.ItemSID;
                            ItemMark itemMark = candidatePaper.PaperMark.GetItemMarkByItemSID(itemSID);
                            Debug.Assert(itemMark != null);
                            foreach (var markingItemStandard in mkItem.MarkingItemStandards)
                            {
                                var mkItemStandard = markingItemStandard;

                                IMarkAnswerCollection markAnswers = null;
                                IPageResponseEntryCollection thisPageResponseEntries = null;
                                var itemMarkMarkStandard = itemMark.MarkStandards.GetMarkStandardBySID(mkItemStandard.MarkStandardSID);
                                Debug.Assert(itemMarkMarkStandard != null);
                                var manualMarkStandard = itemMarkMarkStandard as ManualMarkStandard;
                                // Standards that are not manual contribute nothing in ITEM mode,
                                // not even their responses.
                                if (manualMarkStandard == null)
                                {
                                    continue;
                                }
                                {
                                    // 人工
                                    thisPageResponseEntries = paperResponse.PageResponses.GetPageResponseEntriesByItemAndInteractions(
                                        itemSID, itemMarkMarkStandard.GetCapturePointSIDs());
                                    pageResponseEntries.AddRange(thisPageResponseEntries);
                                    answerState = GetMarkAnswerState(manualMarkStandard, thisPageResponseEntries, itemSID, out markAnswers);
                                }
                            }
                        }
                        // The score is float.NaN to show the unit is unscored; this branch does
                        // not add to Emfs, so the NaN never enters the paper total.
                        var mkCandidateUnitResult = new NCREMKCandidateUnitResult(
                                NCREMKCandidateUnitResult.MakeSID(),
                                markingUnit, float.NaN, sectionStructSeq, answerState, markingTime);
                        mkCandidateUnitResult.AddMarkingCandidateUnitResultEntries(pageResponseEntries);
                        mkCandidatePaperResult.MKCandidateUnitResults.Add(mkCandidateUnitResult);
                    }
                    else
                    {
                        // Other modes: file-operations and evaluation standards are scored and
                        // summed; any other standard type is skipped.
                        foreach (var markItem in markingUnit.MKItems)
                        {
                            var mkItem = markItem;
                            sectionStructSeq += mkItem.SectionStructSeq;
                            string itemSID = mkItem.ItemSID;
                            ItemMark itemMark = candidatePaper.PaperMark.GetItemMarkByItemSID(itemSID);
                            Debug.Assert(itemMark != null);
                            foreach (var markingItemStandard in mkItem.MarkingItemStandards)
                            {
                                var mkItemStandard = markingItemStandard;

                                IMarkAnswerCollection markAnswers = null;
                                IPageResponseEntryCollection thisPageResponseEntries = null;
                                var itemMarkMarkStandard = itemMark.MarkStandards.GetMarkStandardBySID(mkItemStandard.MarkStandardSID);
                                Debug.Assert(itemMarkMarkStandard != null);
                                // File-operations standards are checked first, so a standard of
                                // that type is never tried as an evaluation standard.
                                if (itemMarkMarkStandard is FileOperationsMarkStandard)
                                {
                                    thisPageResponseEntries = paperResponse.PageResponses.GetPageResponseEntriesByItemAndInteractions(
                                        itemSID, itemMarkMarkStandard.GetCapturePointSIDs());
                                    // FindItemBySID supplies the item so that each capture-point
                                    // interaction can be resolved to its package resource.
                                    markAnswers = MakeMarkAnswersWithFileOperations(thisPageResponseEntries, itemMarkMarkStandard.GetCapturePointSIDs(),
                                        candidatePaper.FindItemBySID(mkItem.ItemSID), markingCandidate, null,
                                        markingTesting, markingAssessment, markingPaper,
                                        markingUnit, mkItem, mkItemStandard);

                                    var fileOperationsMarkStandard = itemMarkMarkStandard as FileOperationsMarkStandard;
                                    // The feedback must be a MarkCoefficientFeedback, whose
                                    // coefficient is added to the unit score.
                                    var feedback = mkFeedbackGenerateService.GenerateMKFeedback(fileOperationsMarkStandard, markAnswers);
                                    Debug.Assert(feedback != null);
                                    var coefFeedback = feedback as MarkCoefficientFeedback;
                                    Debug.Assert(coefFeedback != null);

                                    score += coefFeedback.MarkCoefficient.Value;
                                    // Each file-operations standard adds one line to the unit's
                                    // Details; answerState is not touched on this path, so a unit
                                    // with only such standards keeps EMPTY.
                                    builder.AppendLine(coefFeedback.MarkDetails);

                                    pageResponseEntries.AddRange(thisPageResponseEntries);
                                }
                                else
                                {                            
                                    var evalMarkStandard = itemMarkMarkStandard as EvaluationMarkStandard;
                                    if (evalMarkStandard == null)
                                    {
                                        continue;
                                    }

                                     
                                    thisPageResponseEntries = paperResponse.PageResponses.GetPageResponseEntriesByItemAndInteractions(
                                        itemSID, itemMarkMarkStandard.GetCapturePointSIDs());

                                    // With more than one entry, an interaction may have been
                                    // submitted on several pages; only its latest submissions are
                                    // kept.
                                    if (thisPageResponseEntries.Count() > 1)
                                    {
                                        PageResponseEntryList pageResponseEntriesList = null;
                                        bool exists = false;
                                        // Maps each interaction to the latest submit time seen so
                                        // far.
                                        var dict = new Dictionary<string, DateTime>();
                                        foreach (var thisPageResponseEntry in thisPageResponseEntries)
                                        {
                                            if (dict.ContainsKey(thisPageResponseEntry.Interaction))
                                            {
                                                exists = true;
                                                // The filtered list is only needed once a duplicate
                                                // appears; it is filled after this loop.
                                                pageResponseEntriesList = new PageResponseEntryList();

                                                // Replaced only when this entry is as late or later,
                                                // so the map ends with the maximum time per
                                                // interaction.
                                                if (dict[thisPageResponseEntry.Interaction] <= thisPageResponseEntry.PageResponse.SubmitTime)
                                                {
                                                    dict[thisPageResponseEntry.Interaction] = thisPageResponseEntry.PageResponse.SubmitTime;
                                                }
                                            }
                                            else
                                            {
                                                dict.Add(thisPageResponseEntry.Interaction, thisPageResponseEntry.PageResponse.SubmitTime);
                                            }
                                        }
                                        // Trace: A at 10:00, A at 10:05 and B at 10:01 leave A at
                                        // 10:05 and B at 10:01; entries tied at the latest time
                                        // are all kept, and without duplicates the entries stay
                                        // unchanged.
                                        if (exists)
                                        {
                                            foreach (var thisPageResponseEntry in thisPageResponseEntries)
                                            {
                                                if (dict[thisPageResponseEntry.Interaction] == thisPageResponseEntry.PageResponse.SubmitTime)
                                                {
                                                    pageResponseEntriesList.Add(thisPageResponseEntry);
                                                }
                                            }
                                            thisPageResponseEntries = pageResponseEntriesList;
                                        }
                                    }

                                    pageResponseEntries.AddRange(thisPageResponseEntries);
                                    answerState = GetMarkAnswerState(evalMarkStandard, thisPageResponseEntries, itemSID, out markAnswers);
                                    // Unlike the file-operations path, the standard marks its own
                                    // answers here.
                                    var feedback = itemMarkMarkStandard.Mark(markAnswers);
                                    Debug.Assert(feedback != null);
                                    var coefFeedback = feedback as MarkCoefficientFeedback;
                                    Debug.Assert(coefFeedback != null);

                                    // Coefficients are summed as they are; 2 and 1.5 give a unit
                                    // score of 3.5.
                                    score += coefFeedback.MarkCoefficient.Value;
                                }
                            }
                        }

                        var mkCandidateUnitResult = new NCREMKCandidateUnitResult(
                                NCREMKCandidateUnitResult.MakeSID(),
                                markingUnit, score, sectionStructSeq, answerState, markingTime);
                        // Holds only file-operations lines; a unit without such standards gets an
                        // empty string.
                        mkCandidateUnitResult.Details = builder.ToString();
                        mkCandidateUnitResult.AddMarkingCandidateUnitResultEntries(pageResponseEntries);
                        mkCandidatePaperResult.MKCandidateUnitResults.Add(mkCandidateUnitResult);
                        // Only units from this branch are summed here, one score per unit.
                        mkCandidatePaperResult.Emfs += mkCandidateUnitResult.Score;
                    }
                }
            }

            // The result is returned even when no marking units were found, then with no unit
            // results.
            return mkCandidatePaperResult;
        }
        #endregion
    }
}
