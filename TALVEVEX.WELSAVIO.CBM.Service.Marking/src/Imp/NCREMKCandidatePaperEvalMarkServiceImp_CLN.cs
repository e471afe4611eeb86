/*
 * Scores one candidate's paper, unit by unit, and returns a paper result holding one unit result
 * per marking unit. EvalMarkCandidatePaper first gathers the marking units that match the paper's
 * section, partition-group and item structure. It then handles each unit in one of two ways. In
 * restore mode it only collects the item responses and records no score. In evaluation mode it
 * scores each standard, either through the feedback generation service for file-operation
 * standards or through the standard's own Mark method, and sums the mark coefficients. The helpers
 * turn page response entries into mark answers, keeping only the entries whose interaction is one
 * of a standard's capture points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Diagnostics;

using TALVEVEX.WELSAVIO.CBM.Model.Marking;


using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Response;
using TelleRio.Biz.Model.Paper.Struct.Section;

using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Mark;
using ItemMark = TelleRio.Biz.Model.Mark.ItemMark;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;


using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.Struct;

using TALVEVEX.WELSAVIO.CBM.Model;
using TelleRio.Biz.Model.PaperGroup;
using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Mark.Feedback.Extends;

using TelleRio.Biz.Model.Mark.Feedback;
using TelleRio.Biz.Model.Mark.Grading;
using TelleRio.Biz.Model.Mark.Grading.Extends;
using TelleRio.Biz.Model.Realname.Student;
using TelleRio.Infrastructure.Helper;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Set;


using static TelleRio.Biz.Model.Item.Interaction;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Mark.Answer.Extends;




namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 评分服务类
    /// 负责依据评分标准对考试进行评分
    /// </summary>
    public class NCREMKCandidatePaperEvalMarkServiceImp_CLN :
        INCREMKCandidatePaperEvalMarkService
    {
        /// <summary>
        /// 评卷配置服务类
        /// </summary>
        private INCREMKCandidatePaperEvalMarkPathService mkCandidatePaperEvalMarkPathService;

        /// <summary>
        /// 评分反馈生成服务
        /// </summary>
        private INCREMKFeedbackGenerateService mkFeedbackGenerateService;

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="mkCandidatePaperEvalMarkPathService">评卷配置服务类</param>
        /// <param name="mkFeedbackGenerateService">评分反馈生成服务</param>
        public NCREMKCandidatePaperEvalMarkServiceImp_CLN(INCREMKCandidatePaperEvalMarkPathService mkCandidatePaperEvalMarkPathService, INCREMKFeedbackGenerateService mkFeedbackGenerateService)
        {
            // Debug.Assert only runs in DEBUG builds, so release builds store these services
            // without checking them for null.
            Debug.Assert(mkCandidatePaperEvalMarkPathService != null);
            Debug.Assert(mkFeedbackGenerateService != null);

            this.mkCandidatePaperEvalMarkPathService = mkCandidatePaperEvalMarkPathService;
            this.mkFeedbackGenerateService = mkFeedbackGenerateService;
        }

        /// <summary>
        /// Builds one file-operations mark answer for each response entry whose interaction is a
        /// capture point of the standard. Each answer carries two directories, which the path
        /// service resolves from a context made of the marking entities plus the interaction's
        /// package resource SID. Entries for other interactions are skipped, and an empty input
        /// gives an empty collection.
        /// </summary>
        protected IMarkAnswerCollection MakeMarkAnswersWithFileOperations(IEnumerable<PageResponseEntry> pageResponseEntries, IdentifierList capturePointSIDs, Item item,
             NCREMKCandidate mkCandidate, NCREMKExam mkExam, NCREMKTesting mkTesting,
             NCREMKAssessment mkAssessment, NCREMKPaper mkPaper, NCREMKUnit mkUnit,
             NCREMKItem mkItem, NCREMKItemStandard mkItemStandard)
        {
            IMarkAnswerCollection markAnswers = new MarkAnswerList();
            foreach (PageResponseEntry pageResponseEntry in pageResponseEntries)
            {
                // Only capture-point interactions take part in marking, so responses to any other
                // interaction on the same page are ignored here.
                if (capturePointSIDs.ContainsSID(pageResponseEntry.Interaction))
                {
                    // The as cast gives null when the interaction is not a
                    // FileOperationsInteraction; the assert catches that only in debug builds.
                    FileOperationsInteraction fileOperationsInteraction = item.GetInteractionByInteractionSID(pageResponseEntry.Interaction) as FileOperationsInteraction;
                    Debug.Assert(fileOperationsInteraction != null);
                    NCREMKCandidatePaperEvalMarkContext eevalMarkContext
                       = new NCREMKCandidatePaperEvalMarkContext(
                        mkCandidate,
                        mkExam,
                        mkTesting,
                        mkAssessment,
                        mkPaper,
                        mkUnit,
                        mkItem,
                        mkItemStandard,
                        fileOperationsInteraction.PackageResourceSID
                        );
                    // Both directories come from the same context, so they differ only by which
                    // path service method resolves them, not by their inputs.
                    string capturePointDir = mkCandidatePaperEvalMarkPathService.GetMarkEvalResourceDirPath(eevalMarkContext);
                    string modelAnswerLibDir = mkCandidatePaperEvalMarkPathService.GetMarkEvalLibDirPath(eevalMarkContext);
                    markAnswers.Add(new FileOperationsMarkAnswer(
                        pageResponseEntry.Interaction,
                        capturePointDir,
                        modelAnswerLibDir
                        ));
                }
            }
            return markAnswers;
        }

        /// <summary>
        /// Turns the response entries for capture-point interactions into string answers holding
        /// the raw answer content, with no file paths.
        /// </summary>
        protected IMarkAnswerCollection MakeMarkAnswers(IEnumerable<PageResponseEntry> pageResponseEntries, IdentifierList capturePointSIDs)
        {
            IMarkAnswerCollection markAnswers = new MarkAnswerList();
            foreach (PageResponseEntry pageResponseEntry in pageResponseEntries)
            {
                if (capturePointSIDs.ContainsSID(pageResponseEntry.Interaction))
                {
                    //获得作答
                    //根据抓取点SID，获取评分需要的作答答案
                    //记录到作答集中
                    markAnswers.Add(new StringMarkAnswer(
                        pageResponseEntry.Interaction,
                        pageResponseEntry.Answer.Content
                        ));
                }
            }
            return markAnswers;
        }

        /// <summary>
        /// 获得标记答案状态
        /// </summary>
        /// <param name="markStandard">标准</param>
        /// <param name="pageResponseEntries">抓取点答案集合</param>
        /// <param name="itemSID">单题SID</param>
        /// <returns>标记答案状态</returns>
        protected MarkAnswerState.StateValue GetMarkAnswerState(
            MarkStandardBase markStandard, IPageResponseEntryCollection pageResponseEntries, string itemSID, out IMarkAnswerCollection markAnswers)
        {
            // The answers come back through the out parameter, so callers can pass them to Mark
            // without rebuilding them.
            markAnswers = this.MakeMarkAnswers(pageResponseEntries, markStandard.GetCapturePointSIDs());
            // Any single non-empty answer is enough to report SingleAnswer; if every answer is
            // empty, or none matched a capture point, the state is None.
            if (markAnswers.ExistsNotEmptyMarkAnswer())
            {
                return MarkAnswerState.StateValue.SingleAnswer;
            }
            return MarkAnswerState.StateValue.None;
        }

        /// <summary>
        /// 对考生试卷进行评分
        /// </summary>
        /// <param name="markingCandidate">考生</param>
        /// <param name="markingTesting">考点</param>
        /// <param name="markingAssessment">科目</param>
        /// <param name="markingPaper">试卷</param>
        /// <param name="candidatePaper">考生试卷</param>
        /// <param name="candidatePaperExtractResult">考生试卷提取结果</param>
        /// <returns>考生试卷评分</returns>
        public NCREMKCandidatePaperResult EvalMarkCandidatePaper(
            DateTime endtime,
            NCREMKCandidate markingCandidate,
            NCREMKTesting markingTesting,
            NCREMKAssessment markingAssessment,
            NCREMKPaper markingPaper,
            TRPaper candidatePaper,
            TRPaperExtractResult candidatePaperExtractResult,
            PaperResponse paperResponse,
            NCREMKTRContext mkTRContext
            )
        {

            //初始化考生试卷评分
            NCREMKCandidatePaperResult mkCandidatePaperResult =
                new NCREMKCandidatePaperResult(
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
                    mkTRContext
                    );

            //获取试卷标记中所有单元标记
            NCREMKUnitList markingUnits = new NCREMKUnitList();
            // Each item struct of a section is looked up once for each partition item group,
            // because the unit lookup key combines the section SID, the group SID, the item struct
            // SID and the item SID.
            foreach (SectionStruct sectionStruct in candidatePaper.PaperStruct.GetSectionStructs())
            {
                foreach (IPartitionItemGroup partitionItemGroup in sectionStruct.PartitionItemGroupSet)
                {
                    foreach (ItemStruct itemStruct in sectionStruct.GetItemStructs())
                    {
                        try
                        {
                            Item item = itemStruct.GetItem();
                            // The assert expects a list to come back, possibly empty, so an item
                            // that no unit covers adds nothing.
                            List<NCREMKUnit> tmpMarkingUnits = markingPaper.MKUnits.GetMKUnitsByItemSID(sectionStruct.SID, partitionItemGroup.GetPartitionItemGroupSID(), itemStruct.SID, item.SID);
                            Debug.Assert(tmpMarkingUnits != null);
                            markingUnits.AddRange(tmpMarkingUnits);
                        }
                        catch (ItemStructGetItemNullException)
                        {
                            //忽略试题为空的情况
                        }
                    }
                }
            }

            mkCandidatePaperResult.TopicNo = string.Empty;

            //循环评分所有单元
            foreach (NCREMKUnit unit in markingUnits)
            {
                // These accumulators are reset for each unit, so marks, details, sequence sums and
                // collected responses never carry over from one unit to the next.
                float unitmark = 0;
                StringBuilder unitdetail = new StringBuilder();
                int seqnum = 0;

                MarkAnswerState.StateValue markAnswerStateValue = MarkAnswerState.StateValue.None;
                int errorcode = 0;
                PageResponseEntryList tempitempageResponseEntries = new PageResponseEntryList();
                //插入单元评卷结果
                if (unit.MarkMode != NCREMKMarkMode.MarkModeValue.EvaluationMarkMode)
                {
                    #region 还原模式评卷
                    // In restore mode the responses are only collected, and no score is computed
                    // for the unit.
                    foreach (NCREMKItem item in unit.MKItems)
                    {
                        // seqnum is the sum of SectionStructSeq over the unit's items. For
                        // example, items with sequences 3 and 4 give 7.
                        seqnum = seqnum + item.SectionStructSeq;
                        string itemSID = item.ItemSID;
                        // The item mark on the candidate's paper supplies the actual standard
                        // objects, which are looked up by the SIDs listed on the marking item.
                        ItemMark itemMark = candidatePaper.PaperMark.GetItemMarkByItemSID(itemSID);
                        Debug.Assert(itemMark != null);

                        foreach (NCREMKItemStandard markItemStandard in item.MarkingItemStandards)
                        {
                            IMarkAnswerCollection markAnswers = null;
                            IPageResponseEntryCollection tempPageResponseEntries = null;

                            MarkStandardBase markStandard = itemMark.MarkStandards.GetMarkStandardBySID(markItemStandard.MarkStandardSID);
                            Debug.Assert(markStandard != null);

                            // Only manual standards are handled in this mode; any other standard
                            // type adds no responses and leaves the answer state unchanged.
                            ManualMarkStandard manmarkStandard = markStandard as ManualMarkStandard;
                            if (manmarkStandard != null)
                            {
                                #region 获取已经操作的抓取点的最后一次的应答
                                tempPageResponseEntries
                                       = paperResponse.PageResponses.GetPageResponseEntriesByItemAndInteractions(
                                       itemSID,
                                       markStandard.GetCapturePointSIDs()
                                       );
                                // Responses from every manual standard of every item are pooled
                                // into one unit-level list that is stored with the unit result.
                                tempitempageResponseEntries.AddRange(tempPageResponseEntries);
                                //生成依赖于驱动包的评分结果
                                markAnswerStateValue = GetMarkAnswerState(manmarkStandard, tempPageResponseEntries, itemSID, out markAnswers);

                                #endregion
                            }
                        }
                    }
                    // The score is float.NaN and the error code is 0, which keep a restore-mode
                    // result apart from a numeric evaluation score. The answer state comes from
                    // the last manual standard processed.
                    NCREMKCandidateUnitResult markingCandidateUnitResult = new NCREMKCandidateUnitResult(
                        NCREMKCandidateUnitResult.MakeSID(),
                        unit,
                        float.NaN,
                        seqnum,
                        markAnswerStateValue,
                        0
                        );//插入评卷结果
                    //在这个暂存中评卷结果实体保存了大量的应答
                    markingCandidateUnitResult.AddMarkingCandidateUnitResultEntries(tempitempageResponseEntries);
                    // Restore-mode results are added to the unit results but never added to Emfs,
                    // so they do not count toward the paper total.
                    mkCandidatePaperResult.MKCandidateUnitResults.Add(markingCandidateUnitResult);  //加入到考生的评卷结果集合中
                    #endregion
                }
                else
                {
                    #region 评估模式评卷
                    foreach (NCREMKItem item in unit.MKItems)
                    {
                        seqnum = seqnum + item.SectionStructSeq;
                        string itemSID = item.ItemSID;
                        ItemMark itemMark = candidatePaper.PaperMark.GetItemMarkByItemSID(itemSID);
                        Debug.Assert(itemMark != null);

                        foreach (NCREMKItemStandard markItemStandard in item.MarkingItemStandards)
                        {
                            IMarkAnswerCollection markAnswers = null;
                            IPageResponseEntryCollection tempPageResponseEntries = null;

                            MarkStandardBase markStandard = itemMark.MarkStandards.GetMarkStandardBySID(markItemStandard.MarkStandardSID);
                            Debug.Assert(markStandard != null);

                            // Standards that are neither file-operation nor evaluation standards
                            // fall through both branches and contribute no mark, response or error
                            // code.
                            if (markStandard is FileOperationsMarkStandard)
                            {
                                #region  获得传入的文件的路径
                                tempPageResponseEntries = paperResponse.PageResponses.GetPageResponseEntriesByItemAndInteractions(itemSID,
                                    markStandard.GetCapturePointSIDs()
                                    );
                                FileOperationsMarkStandard fileOperationsMarkStandard = markStandard as FileOperationsMarkStandard;
                                // The paper's own Item is passed so the helper can resolve each
                                // interaction to its FileOperationsInteraction and read its
                                // package resource SID.
                                markAnswers = MakeMarkAnswersWithFileOperations(tempPageResponseEntries, markStandard.GetCapturePointSIDs(), candidatePaper.FindItemBySID(item.ItemSID),
                                                                               markingCandidate, null, markingTesting,
                                                                               markingAssessment, markingPaper, unit, item, markItemStandard);
                                // File-operation standards are scored by the feedback service from
                                // the answer directories, not by the standard's Mark method.
                                var markFeedbackBase = mkFeedbackGenerateService
                                            .GenerateMKFeedback(fileOperationsMarkStandard, markAnswers);
                                Debug.Assert(markFeedbackBase != null);

                                MarkCoefficientFeedback markCoefficientFeedback =
                                    markFeedbackBase as MarkCoefficientFeedback;
                                Debug.Assert(markCoefficientFeedback != null);

                                // Coefficients add across all standards of all items in the unit.
                                // For example, 0.5 and 1.0 give a unit mark of 1.5.
                                unitmark += markCoefficientFeedback.MarkCoefficient.Value;
                                // Only file-operation feedback adds text to the unit details;
                                // evaluation standards add nothing there.
                                unitdetail.AppendLine(markCoefficientFeedback.MarkDetails);
                                // Each standard overwrites the error code, so the unit keeps the
                                // code from the last standard scored.
                                errorcode = markCoefficientFeedback.GetMarkErrorCode();
                                tempitempageResponseEntries.AddRange(tempPageResponseEntries);
                                #endregion


                            }
                            else if (markStandard is EvaluationMarkStandard)
                            {
                                EvaluationMarkStandard evaluateMarkStandard = markStandard as EvaluationMarkStandard;

                                #region 获取已经操作的抓取点的最后一次的应答
                                tempPageResponseEntries
                                       = paperResponse.PageResponses.GetPageResponseEntriesByItemAndInteractions(
                                       itemSID,
                                       markStandard.GetCapturePointSIDs()
                                       );
                                //如果是一对多件，存在先选择，后改选的情况，所以需要选择最后一次操作的应答
                                if (tempPageResponseEntries.Count() > 1)
                                {
                                    PageResponseEntryList newpageResponses = null;
                                    bool isExisted = false;
                                    // The dictionary keeps the latest submit time for each
                                    // interaction. For example, interaction A submitted at t1 and
                                    // then t2 (with t2 later), plus B at t3, gives A to t2 and B
                                    // to t3. The filter below then keeps only A at t2 and B at t3.
                                    Dictionary<string, DateTime> submittimedic = new Dictionary<string, DateTime>();
                                    foreach (TelleRio.Biz.Model.Paper.Response.PageResponseEntry pageresponseentry in tempPageResponseEntries)
                                    {
                                        if (submittimedic.ContainsKey(pageresponseentry.Interaction))
                                        {
                                            isExisted = true;
                                            // The list is only created once a repeated interaction
                                            // is found. It is only read when isExisted is true,
                                            // so it is never null when it is used.
                                            newpageResponses = new PageResponseEntryList();
                                            // The comparison uses <=, so a later or equal submit
                                            // time replaces the stored one and the maximum wins
                                            // whatever the input order.
                                            if (submittimedic[pageresponseentry.Interaction] <= pageresponseentry.PageResponse.SubmitTime)
                                            {
                                                submittimedic[pageresponseentry.Interaction] = pageresponseentry.PageResponse.SubmitTime;
                                            }
                                        }
                                        else
                                        {
                                            submittimedic.Add(pageresponseentry.Interaction, pageresponseentry.PageResponse.SubmitTime);

                                        }
                                    }
                                    // When no interaction appears twice, the original entries are
                                    // kept as they are and no filtering happens.
                                    if (isExisted)
                                    {
                                        foreach (TelleRio.Biz.Model.Paper.Response.PageResponseEntry pageresponseentry in tempPageResponseEntries)
                                        {
                                            // Entries that match the latest time are kept. Two
                                            // entries for the same interaction with exactly the
                                            // same submit time both survive.
                                            if (submittimedic[pageresponseentry.Interaction] == pageresponseentry.PageResponse.SubmitTime)
                                            {
                                                newpageResponses.Add(pageresponseentry);
                                            }
                                        }
                                        tempPageResponseEntries = newpageResponses;
                                    }
                                }


                                // The filtered entries are stored in the unit result, so
                                // superseded answers are not kept for that standard.
                                tempitempageResponseEntries.AddRange(tempPageResponseEntries);
                                // The answers built here are the same ones passed to Mark just
                                // below, so marking sees only the capture-point answers from the
                                // latest submissions.
                                markAnswerStateValue = GetMarkAnswerState(evaluateMarkStandard, tempPageResponseEntries, itemSID, out markAnswers);

                                #endregion



                                #region 评估模式评卷反馈
                                //生成评分反馈
                                var markFeedbackBase = markStandard.Mark(markAnswers);
                                Debug.Assert(markFeedbackBase != null);
                                MarkCoefficientFeedback markCoefficientFeedback =
                                    markFeedbackBase as MarkCoefficientFeedback;
                                Debug.Assert(markCoefficientFeedback != null);
                                // The coefficient is added as it stands, with no further scaling
                                // in this method.
                                unitmark += markCoefficientFeedback.MarkCoefficient.Value;
                                errorcode = markCoefficientFeedback.GetMarkErrorCode();

                                continue;
                                #endregion
                            }
                        }
                    }
                    // The unit result carries the summed coefficient, the sequence sum, and the
                    // answer state and error code from the last standard scored.
                    NCREMKCandidateUnitResult markingCandidateUnitResult = new NCREMKCandidateUnitResult(
                            NCREMKCandidateUnitResult.MakeSID(),
                            unit,
                            unitmark,
                            seqnum,
                            markAnswerStateValue,
                            errorcode
                            );
                    //评卷说明   暂时设置为评卷的详细信息
                    markingCandidateUnitResult.Details =
                       unitdetail.ToString();

                    // The stored entries include the responses from both file-operation and
                    // evaluation standards collected for this unit.
                    markingCandidateUnitResult.AddMarkingCandidateUnitResultEntries(tempitempageResponseEntries);
                    mkCandidatePaperResult.MKCandidateUnitResults.Add(markingCandidateUnitResult); //评卷结果存储

                    // The paper total Emfs grows only by the Score of evaluation-mode unit
                    // results; it starts at 0 in the result's constructor.
                    mkCandidatePaperResult.Emfs += markingCandidateUnitResult.Score;
                    #endregion
                }

            }
            // TopicNo is left as an empty string, and the result holds one unit result per marking
            // unit gathered above, in that order.
            return mkCandidatePaperResult;
        }



    }
}
