/*
 * For each manual-mode unit in a candidate's paper result, the code renders that unit's answers
 * into one image file for human graders. ExportCandidatePaperToImageFile walks the unit's items
 * and their manual mark standards. For each standard it fetches the candidate's entries for the
 * item, drops a duplicate pair, keeps only entries on the standard's capture points, and records
 * the result as a MarkingAnswersPath. ExportMarkAnswersToImageFile then turns every path into text
 * or image segments in order and writes them to a path chosen by the image path service.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Mark;
using ItemMark = TelleRio.Biz.Model.Mark.ItemMark;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TALVEVEX.WELSAVIO.CBM.Manual.Print;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.MxgraphDescriptor;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// Writes each manually marked unit of a candidate paper as one image, made of text segments
    /// and rendered diagrams, for human graders.
    /// </summary>
    public class NCREMKCandidatePaperManualMarkServiceImp2 : INCREMKCandidatePaperManualMarkService
    {
        private readonly INCRECBMMKDAOFactory welsavioCBMMarkingDAOFactory;

        /// <summary>
        /// Turns a diagram answer's raw text into the description that the printer draws.
        /// </summary>
        private readonly IMxgraphDescriptorConvertHandler mxgraphDescriptorConvertHandler;

        /// <summary>
        /// Chooses the output file path for each unit from the destination directory and the unit
        /// result.
        /// </summary>
        private readonly INCREMKManualMarkImagePathService welsavioMarkingManualMarkImagePathService;

        public NCREMKCandidatePaperManualMarkServiceImp2(
            INCRECBMMKDAOFactory welsavioCBMMarkingDAOFactory,
            IMxgraphDescriptorConvertHandler mxgraphDescriptorConvertHandler,
            INCREMKManualMarkImagePathService welsavioMarkingManualMarkImagePathService)
        {
            // Debug.Assert runs only in debug builds.
            Debug.Assert(mxgraphDescriptorConvertHandler != null);

            this.welsavioCBMMarkingDAOFactory = welsavioCBMMarkingDAOFactory;
            this.mxgraphDescriptorConvertHandler = mxgraphDescriptorConvertHandler;
            this.welsavioMarkingManualMarkImagePathService = welsavioMarkingManualMarkImagePathService;
        }

        /// <summary>
        /// 生成考生答案MarkAnswer集合对象
        /// </summary>
        /// <param name="markingCandidateUnitResultEntries"></param>
        /// <param name="capturePointSIDs"></param>
        /// <returns></returns>
        protected IMarkAnswerCollection MakeMarkAnswers(
            INCREMKCandidateUnitResultEntryCollection markingCandidateUnitResultEntries,
            IdentifierList capturePointSIDs)
        {
            // A filter that matches nothing leaves this list empty, and the export then prints the
            // blank placeholder for the path.
            MarkAnswerList markAnswers = new MarkAnswerList();
            //循环AnswerContent
            foreach (NCREMKCandidateUnitResultEntry resultEntry in markingCandidateUnitResultEntries)
            {
                // Entries whose interaction is not one of the standard's capture points are
                // dropped. An item with two standards can therefore split its entries between
                // them.
                if (capturePointSIDs.ContainsSID(resultEntry.Interaction))
                {
                    //生成StringMarkAnswer对象。
                    markAnswers.Add(new StringMarkAnswer(resultEntry.Interaction, resultEntry.AnswerContent));
                }                
            }
            return markAnswers;
        }

        /// <summary>
        /// 过来重复的答案
        /// </summary>
        /// <param name="markingCandidateUnitResultEntries"></param>
        /// <returns></returns>
        protected INCREMKCandidateUnitResultEntryCollection MergeSameMarkingCandidateUnitResultEntries(
            INCREMKCandidateUnitResultEntryCollection markingCandidateUnitResultEntries
            )
        {
            // Only a count of exactly two is checked for duplicates. Zero, one, or three or more
            // entries pass through unchanged.
            if (markingCandidateUnitResultEntries.GetCount() != 2)
            {
                //多余2道题目答案可能性不大。直接返回
                return markingCandidateUnitResultEntries;
            }
            
            NCREMKCandidateUnitResultEntry item0 = markingCandidateUnitResultEntries.GetByIndex(0);
            NCREMKCandidateUnitResultEntry item1 = markingCandidateUnitResultEntries.GetByIndex(1);

            // Both entries are converted to page response entries and compared with
            // EqualsContentWithoutSID. When that returns true, the pair counts as one answer.
            if(PageResponseEntry.EqualsContentWithoutSID(NCREMKCandidateUnitResultEntry.MakeToPageResponseEntry(item0),NCREMKCandidateUnitResultEntry.MakeToPageResponseEntry(item1)))
            {
                // The first entry is kept. For two entries with equal content, this yields a
                // one-element list holding item0.
                return new NCREMKCandidateUnitResultEntryList(
                    new NCREMKCandidateUnitResultEntry[]
                        {
                            item0
                        }
                    );
            }

            // Two entries whose content differs are both kept.
            return markingCandidateUnitResultEntries;    
        }

        /// <summary>
        /// Segments are added in path order and the whole unit is written to one file at the end,
        /// so page order follows item and standard order.
        /// </summary>
        protected void ExportMarkAnswersToImageFile(
            string destDirPath,
            NCREMKCandidateUnitResult markingCandidateUnitResult,
            List<MarkingAnswersPath> markingAnswersPaths,
            IItemCollection items)
        {
            // One renderer is reused for every diagram answer in the unit. Each call returns a
            // separate image.
            MxgraphDocumentPrinter markingPrintDocument = new MxgraphDocumentPrinter();

            // Collects every segment of the unit in order, and is written to a file only once at
            // the end.
            MarkingPrintDocument printDocument = new MarkingPrintDocument(MarkingPrintDocument.DefaultFont);
            //从ZGTParams中解析获得考务考号
            //每个题目
            foreach (MarkingAnswersPath answerPath in markingAnswersPaths)
            {
                string itemSID = answerPath.MarkingItem.ItemSID;

                //打印题目                
                Item item = items.GetItemBySID(itemSID);
                // The item comes from the whole item pool passed in by the caller, looked up by
                // the path's item SID.
                Debug.Assert(item != null);

                //如果没有Answer。使用默认底卷
                if (!answerPath.MarkAnswers.ExistsMarkAnswers())
                {
                    // With no answers, the standard's SN, if it has one, comes first, then the
                    // empty placeholder text. The loop then moves on to the next path without
                    // touching ZGTParams.
                    if (answerPath.MarkingItemStandard.ExsitsSN())
                    {
                        printDocument.AddTextPrintSegment(answerPath.MarkingItemStandard.SN);    
                    }
                    printDocument.AddTextPrintSegment(StringMarkAnswer.EmptyTextContent);                    
                    continue;
                }
                                
                //遍历答案
                foreach (MarkAnswerBase answer in answerPath.MarkAnswers)
                {
                    //获取相关的Interaction，判断是否是DocEditInteraction。是：Mxgraph绘图，否：文本输出
                    Interaction interaction = item.GetInteractionByInteractionSID(answer.CapturePointSID);
                    // The interaction is looked up on the item by the answer's capture point SID.
                    Debug.Assert(interaction != null);

                    // ZGTParams is split on '|' and element 1 is used, so a non-empty value needs
                    // at least two parts or this throws.
                    if (!string.IsNullOrEmpty(markingCandidateUnitResult.MKUnit.ZGTParams))
                    {
                        // The bracketed value is added before each answer, not once per unit. For
                        // example, a ZGTParams of "a|b" with three answers prints "[b]" three
                        // times.
                        printDocument.AddTextPrintSegment(
                            string.Format("[{0}]", markingCandidateUnitResult.MKUnit.ZGTParams.Split('|')[1]));    
                    }                    
                    
                    // Diagram answers are drawn as images and all other interactions are printed
                    // as text; both branches expect a StringMarkAnswer.
                    if (interaction is DocEditInteraction)
                    {
                        ////处理文档编辑答案
                        StringMarkAnswer eleAnswer = (StringMarkAnswer)answer;

                        //先转换Node节点
                        String graphModelDesc = mxgraphDescriptorConvertHandler.ConvertDesc(eleAnswer.TextContent);

                        //解析，创建具体绘图对象，打印输出                        
                        MxgraphModelTextParser parser = new MxgraphModelTextParser(eleAnswer.TextContent);
                        // The drawing size is measured from the raw answer text, while the image
                        // itself is drawn from the converted description.
                        Rectangle printRect = parser.GetGraphicRect();

                        // The image is rendered at the measured width and height, then appended as
                        // its own segment.
                        Image image = markingPrintDocument.PrintOutputDocToImage(graphModelDesc, printRect.Width,
                                                                                 printRect.Height);

                        printDocument.AddImagePrintSegment(image);
                    }
                    else
                    {
                        StringMarkAnswer eleAnswer = (StringMarkAnswer)answer;
                        // Non-diagram answers print their text content as a single text segment.
                        printDocument.AddTextPrintSegment(eleAnswer.TextContent);
                    }
                }
            }

            // The path depends only on the destination directory and this unit result, so each
            // manual unit gets one file.
            string markingManualMarkImageFilePath =
                this.welsavioMarkingManualMarkImagePathService.GetExportMarkingManualMarkImageFilePath(
                    destDirPath,
                    markingCandidateUnitResult);

            // Runs after all paths are processed, so the file holds every segment in path order.
            printDocument.PrintToImageFile(markingManualMarkImageFilePath);                                 
        }

        #region INCREMKCandidatePaperManualMarkService Members

        /// <summary>
        /// 导出候选人人工题答案为图像文件        
        /// </summary>
        /// <param name="destDirPath"></param>
        /// <param name="markingCandidatePaperResult"></param>
        /// <param name="candidatePaper"></param>
        public void ExportCandidatePaperToImageFile(
            string destDirPath,
            NCREMKCandidatePaperResult markingCandidatePaperResult,
            TRPaper candidatePaper)            
        {
            // Units that are not in manual mode are skipped and produce no file.
            Debug.Assert(markingCandidatePaperResult != null);

            // Units are handled independently: each passing the mode check writes its own file,
            // and the rest produce nothing.
            foreach (NCREMKCandidateUnitResult markingCandidateUnitResult in
                markingCandidatePaperResult.MKCandidateUnitResults)
            {
                NCREMKUnit markingUnit = markingCandidateUnitResult.MKUnit;

                //如果markingUnit不是人工模式，那么就continue
                if (markingUnit.MarkMode != NCREMKMarkMode.MarkModeValue.Manual)
                {
                    continue;
                }

                // Filled in item order and then standard order, which sets the order of segments
                // in the file.
                List<MarkingAnswersPath> markingAnswersPaths = new List<MarkingAnswersPath>();
                NCREMKCandidateUnitResultEntryList markingCandidateUnitResultEntriesInUnit =
                    new NCREMKCandidateUnitResultEntryList();

                //每个题目
                foreach (NCREMKItem markingItem in markingUnit.MKItems)
                {
                    string itemSID = markingItem.ItemSID;
                    // Each item of the unit must have a mark on the candidate paper's PaperMark,
                    // found by item SID.
                    ItemMark itemMark = candidatePaper.PaperMark.GetItemMarkByItemSID(itemSID);
                    Debug.Assert(itemMark != null);

                    foreach (NCREMKItemStandard markingItemStandard in markingItem.MarkingItemStandards)
                    {
                        // Each marking standard is matched to the item mark's standard by its
                        // MarkStandardSID.
                        MarkStandardBase markStandard = itemMark.MarkStandards.GetMarkStandardBySID(markingItemStandard.MarkStandardSID);
                        Debug.Assert(markStandard != null);

                        // Only manual standards become paths, so an item with none of them adds
                        // nothing to the file.
                        if (!(markStandard is ManualMarkStandard))
                        {
                            continue;
                        }

                        //生成MarkAnswers对象属性
                        INCREMKCandidateUnitResultEntryCollection markingCandidateUnitResultEntries =
                            markingCandidateUnitResult.MKCandidateUnitResultEntries.GetAllByItem(itemSID);

                        //避免重复的答案
                        markingCandidateUnitResultEntries = MergeSameMarkingCandidateUnitResultEntries(
                            markingCandidateUnitResultEntries);

                        //加入Unit的集合
                        markingCandidateUnitResultEntriesInUnit.AddRange(markingCandidateUnitResultEntries);

                        // Entries are fetched again for every manual standard of the same item.
                        // Each standard then filters them by its own capture point SIDs.
                        IMarkAnswerCollection markAnswers = MakeMarkAnswers(
                            markingCandidateUnitResultEntries,
                            markStandard.GetCapturePointSIDs()
                            );

                        // One path is recorded per manual standard, even when its answer
                        // collection is empty, so the export still prints a placeholder for it.
                        markingAnswersPaths.Add(new MarkingAnswersPath(markingItem, markingItemStandard, markAnswers));

                    }
                }

                //获得候选人试卷题目对象                
                ItemList items = candidatePaper.ItemPool.GetAllItems();

                // The whole item pool is passed, and the export resolves each path's item by SID
                // from it.
                ExportMarkAnswersToImageFile(destDirPath, markingCandidateUnitResult,
                                             markingAnswersPaths, items);
            }
        }

        #endregion

        /// <summary>
        /// Pairs a unit item and one of its standards with the candidate answers filtered for that
        /// standard. It is the unit of work that ExportMarkAnswersToImageFile consumes.
        /// </summary>
        public class MarkingAnswersPath
        {
            /// <summary>
            /// Supplies the item SID used to look up the item and its interactions.
            /// </summary>
            public NCREMKItem MarkingItem;

            /// <summary>
            /// Supplies the SN printed before the placeholder when there are no answers.
            /// </summary>
            public NCREMKItemStandard MarkingItemStandard;

            /// <summary>
            /// Holds only StringMarkAnswer objects built by MakeMarkAnswers, which both print
            /// branches cast to.
            /// </summary>
            public IMarkAnswerCollection MarkAnswers;

            /// <summary>
            /// Stores the three references as given, with no checks and no copying.
            /// </summary>
            public MarkingAnswersPath(NCREMKItem markingItem, NCREMKItemStandard markingItemStandard, IMarkAnswerCollection markAnswers)
            {
                this.MarkingItem = markingItem;
                this.MarkingItemStandard = markingItemStandard;
                this.MarkAnswers = markAnswers;

            }
        }
    }


}
