/*
 * Turns one candidate's marking results, or a bare testing paper, into a flat list of per-question
 * entries that a review screen can show. MakeEntries walks the candidate's paper results down to
 * marking units, items, marking standards and the interactions each standard captures. For each
 * one it pulls the response, flag, score and section placement, and it renders the answer and the
 * marking standard as text through the nested formatters. MakeEntriesWithTRPaper walks every
 * interaction of every item on one paper but leaves the marking data unset. Both builders sort
 * their result by section-sheet order and then by question sort value. The text getters turn each
 * entry's fields into display strings, and GetSTProperties gathers them into labelled pairs.
 */
using TelleRio.SubSystem.CBT.DAL;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Response;
using TelleRio.SubSystem.CBT.TestingRun;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Item;
using System.Diagnostics;
using TelleRio.Biz.Model.Item.Element;
using System.Linq;
using System.Text;
using Biz = TelleRio.Biz;
using Infrastructure = TelleRio.Infrastructure;

namespace TALVEVEX.WELSAVIO.CBT.Stating.Models
{
	/// <summary>
	/// One row per question number (one captured interaction). Fields are public and written
	/// directly by the builders. int.MinValue in an int field and NaN in the score mean "not set",
	/// and the text getters print those as empty.
	/// </summary>
	public class NCRESTCandidateSNStatEntry
	{
		#region 属性

		/// <summary>
		/// GetCBTTRSNText reads SNNavText from this mapping directly, so every entry needs one,
		/// placeholders from MakeWithTemp included.
		/// </summary>
		public SNMapping CBT_TR_SNMapping = null;
		/// <summary>
		/// Copied from the mapping's SortSeq and used as the second sort key, after the
		/// section-sheet sequence.
		/// </summary>
		public int CBT_TR_SNSortValue = int.MinValue;
		/// <summary>
		/// Zero means no response was found. Any other state value counts as answered in the bool
		/// and text getters.
		/// </summary>
		public TelleRio.Biz.Model.Paper.Response.ResponseAnswerState.StateValue CBT_TR_RPAnswerState = 0;
		public STContentList CBT_TR_RPAnswerContents = new STContentList();
		public TelleRio.Biz.Model.Paper.Flag.FlagState.FlagStateValue CBT_TR_RPFlagState = 0;
		public bool CBT_MK_MarkedFlag = false;
		/// <summary>
		/// NaN means unmarked. MakeEntries sets CBT_MK_MarkedFlag to !IsNaN of the unit score, and
		/// the score and status texts stay empty while that flag is false.
		/// </summary>
		public float CBT_MK_Score = float.NaN;
		public int CBT_MK_ErrorCode = int.MinValue;
		/// <summary>
		/// In MakeEntries, every entry made from the same marking item shares this code, counting
		/// from 1 across the whole candidate result. Entries from MakeEntriesWithTRPaper all get 0.
		/// </summary>
		public int CBT_MK_UnionCode = int.MinValue;
		public UISectionSheet CBT_TR_UISectionSheet = null;
		/// <summary>
		/// First sort key in both builders, taken from the paper's section-sheet list (or the list
		/// given to MakeEntriesWithTRPaper) for the page holding this question.
		/// </summary>
		public int CBT_TR_UISectionSheetSeq = int.MinValue;
		public BasicInfo CBT_TR_Section = null;
		public int CBT_TR_SectionSeq = int.MinValue;
		public int CBT_TR_PIGSeq = int.MinValue;
		public string QB_ItemSID = null;
		public string QB_ItemCode = null;
		public int QB_SubItemSeq = int.MinValue;
		public STContentList QB_MarkStandardContents = new STContentList();

		#endregion

		#region 方法

		public string GetCBTTRSNText()
		{
			return this.CBT_TR_SNMapping.SNNavText;
		}

		public bool GetCBTTRRPAnswerStateValueWithBool()
		{
			return this.CBT_TR_RPAnswerState != 0;
		}

		public string GetCBTTRRPAnswerStateText()
		{
			return this.CBT_TR_RPAnswerState != 0 ? "已作答" : string.Empty;
		}

		/// <summary>
		/// Each content is written as its string value followed by a blank line. Two contents "A"
		/// and "B" therefore give A, blank, B, blank, each line ending in a newline.
		/// </summary>
		public string GetCBTTRRPAnswerContentsText()
		{
			var sb = new StringBuilder();
			foreach (var text in this.CBT_TR_RPAnswerContents)
			{
				sb.AppendLine(text.GetStringValue());
				sb.AppendLine();
			}
			return sb.ToString();
		}

		public bool GetCBTTRRPFlagStateValueWithBool()
		{
			return this.CBT_TR_RPFlagState != 0;
		}

		public string GetCBTTRRPFlagStateText()
		{
			return this.CBT_TR_RPFlagState != 0 ? "已标记" : string.Empty;
		}

		public string GetCBTMKMarkedFlagText()
		{
			return this.CBT_MK_MarkedFlag ? "已评分" : string.Empty;
		}

		/// <summary>
		/// The raw float is printed only after marking, so an unmarked NaN, or the 0 written by
		/// MakeEntriesWithTRPaper, never shows.
		/// </summary>
		public string GetCBTMKScoreText()
		{
			return this.CBT_MK_MarkedFlag ? CBT_MK_Score.ToString() : string.Empty;
		}

		/// <summary>
		/// Unmarked entries show nothing. Once marked, error code 0 reads as normal, and any other
		/// code, e.g. 3, is printed inside the error message.
		/// </summary>
		public string GetCBTMKErrorCodeText()
		{
			if (!this.CBT_MK_MarkedFlag)
			{
				return string.Empty;
			}
			return this.CBT_MK_ErrorCode == 0 ? "评阅正常" : string.Format("评阅异常，错误代码：{0}", this.CBT_MK_ErrorCode);
		}

		public string GetCBTTRSectionText()
		{
			return this.CBT_TR_Section == null ? string.Empty : CBT_TR_Section.Name;
		}

		public string GetCBTTRSectionSeqText()
		{
			return this.CBT_TR_SectionSeq == int.MinValue ? string.Empty : this.CBT_TR_SectionSeq.ToString();
		}

		public string GetCBTTRPIGSeqText()
		{
			return this.CBT_TR_PIGSeq == int.MinValue ? string.Empty : this.CBT_TR_PIGSeq.ToString();
		}

		public string GetQBItemCodeText()
		{
			return this.QB_ItemCode;
		}

		public string GetQBSubItemSeqText()
		{
			return this.QB_SubItemSeq == int.MinValue ? string.Empty : this.QB_SubItemSeq.ToString();
		}

		/// <summary>
		/// Same layout as the answer contents: each standard text is followed by a blank line.
		/// </summary>
		public string GetQBMarkStandardContentsText()
		{
			var sb = new StringBuilder();
			foreach (var text in this.QB_MarkStandardContents)
			{
				sb.AppendLine(text.GetStringValue());
				sb.AppendLine();
			}
			return sb.ToString();
		}

		/// <summary>
		/// False for unmarked entries and for a marked score of exactly 0. Negative scores also
		/// give false.
		/// </summary>
		public bool IsCBTMKScoreGThanZero()
		{
			return CBT_MK_MarkedFlag && this.CBT_MK_Score > 0;
		}

		/// <summary>
		/// Builds ten label/value pairs in a fixed display order from the text getters. The answer
		/// contents and the marking standard text are not among them.
		/// </summary>
		public CBTSTPropertyList GetSTProperties()
		{
			return new CBTSTPropertyList() {
				new CBTSTProperty("机考题号", GetCBTTRSNText()),
				new CBTSTProperty("作答状态", GetCBTTRRPAnswerStateText()),
				new CBTSTProperty("标记状态", GetCBTTRRPFlagStateText()),
				new CBTSTProperty("评阅分数", GetCBTMKScoreText()),
				new CBTSTProperty("评阅状态", GetCBTMKErrorCodeText()),
				new CBTSTProperty("题库套号", GetCBTTRPIGSeqText()),
				new CBTSTProperty("题库模块号", GetCBTTRSectionSeqText()),
				new CBTSTProperty("题库模块名称", GetCBTTRSectionText()),
				new CBTSTProperty("题库试题编号", GetQBItemCodeText()),
				new CBTSTProperty("题库子题编号", GetQBSubItemSeqText())
			};
		}
		
		#endregion
		
		#region 统计

		/// <summary>
		/// Holds a score total and three counters, all starting at zero.
		/// </summary>
		public class StatResult
		{
			public float ScoreSum;
			public int SNCount;
			public int YDFCount;
			public int WDFCount;

			public StatResult()
			{
				this.ScoreSum = 0;
				this.SNCount = 0;
				this.YDFCount = 0;
				this.WDFCount = 0;
			}
		}

		#endregion
		
		#region 响应内容构建

		/// <summary>
		/// Turns a comma-separated list of choice SIDs into comma-separated upper-case letters by
		/// each choice's position. When a shuffled SID list is given, positions are taken from that
		/// order instead of the collection's own.
		/// </summary>
		public class AnswerContentFormatter_Choice : TelleRio.Biz.Model.Answer.IAnswerContentFormatter
		{
			private Biz.Model.Item.ChoiceInteraction.IChoiceCollection choices;
			private Infrastructure.DataType.IdentifierList choiceSIDs_suffled;

			public AnswerContentFormatter_Choice(Biz.Model.Item.ChoiceInteraction.IChoiceCollection choices, Infrastructure.DataType.IdentifierList choiceSIDs_suffled)
			{
				this.choices = choices;
				this.choiceSIDs_suffled = choiceSIDs_suffled;
			}

			public string FormatAnswerContent(string answerContent_src)
			{
				var vs = Biz.Model.Answer.AnswerContent.SplitAnswerContent(answerContent_src, ",");
				// Null means the collection's own order. FormatMarkStandardToString always passes
				// null here, so marking standards show letters in unshuffled order.
				if (this.choiceSIDs_suffled == null)
				{
					return Letter.FormatLetersToUpperBySeqs(choices.GetChoiceSeqsByChoiceSIDs(vs), ",");
				}
				else
				{
					return Letter.FormatLetersToUpperBySeqs(choices.GetChoiceSeqsByChoiceSIDs(vs, choiceSIDs_suffled), ",");
				}
			}
		}

		/// <summary>
		/// Turns comma-separated gap text SIDs into upper-case letters by each gap text's position
		/// in the collection.
		/// </summary>
		public class AnswerContentFormatter_GapText : TelleRio.Biz.Model.Answer.IAnswerContentFormatter
		{
			private Biz.Model.Item.GapMatchInteraction.IGapTextCollection gapTexts;

			public AnswerContentFormatter_GapText(Biz.Model.Item.GapMatchInteraction.IGapTextCollection gapTexts)
			{
				this.gapTexts = gapTexts;
			}

			public string FormatAnswerContent(string answerContent_src)
			{
				var vs = Biz.Model.Answer.AnswerContent.SplitAnswerContent(answerContent_src, ",");
				return Letter.FormatLetersToUpperBySeqs(gapTexts.GetGapTextSeqsByGapTextSIDs(vs), ",");
			}
		}

		/// <summary>
		/// Stateless singleton used for text-entry standards. It only flattens line breaks.
		/// </summary>
		public class AnswerContentFormatter_Default : TelleRio.Biz.Model.Answer.IAnswerContentFormatter
		{
			private static AnswerContentFormatter_Default _instance = new AnswerContentFormatter_Default();

			public static AnswerContentFormatter_Default GetInstance()
			{
				return _instance;
			}

			private AnswerContentFormatter_Default()
			{

			}

			public string FormatAnswerContent(string answerContent_src)
			{
				// Each newline becomes four spaces, so a multi-line answer fits on a single
				// condition line of the rendered rule.
				return answerContent_src.Replace("\n", "    ");
			}
		}
		
		#endregion
		
		#region 方法

		/// <summary>
		/// Checks only for the XML declaration prefix, so XML without a declaration, or with
		/// leading whitespace, gives false.
		/// </summary>
		public static bool IsXML(string text)
		{
			return text.StartsWith("<?xml");
		}

		/// <summary>
		/// Each supported rule adds a blank line, one or more "交互N: operator answer" condition
		/// lines, and a score line. N is the captured SID's position in interactionSIDs plus one,
		/// so the SID at position 0 reads as 交互1. Rules of other types add nothing. The three type
		/// checks are separate ifs, not else-ifs.
		/// </summary>
		private static string FormatMarkStandardToString_Default(STCandidateSNStatContext context, MarkStandardBase markStandard, IdentifierList interactionSIDs, Biz.Model.Answer.IAnswerContentFormatter answerContentFormatter)
		{
			var sb = new StringBuilder();

			foreach (var mkRule in markStandard.GetMarkRules())
			{
				if (mkRule is Biz.Model.Mark.Rule.Extends.SimpleMarkCoefficientRule)
				{
					var simpleMarkCoefficientRule = mkRule as Biz.Model.Mark.Rule.Extends.SimpleMarkCoefficientRule;
					sb.AppendLine();
					sb.AppendLine(
						string.Format("交互{0}：{1} {2}", interactionSIDs.IndexOf(simpleMarkCoefficientRule.GetCapturePointSIDs().GetFirst()) + 1,
							simpleMarkCoefficientRule.Operator.GetFamily().Alias,
							answerContentFormatter.FormatAnswerContent((simpleMarkCoefficientRule.Comparison as Biz.Model.Mark.Answer.Extends.StringMarkAnswer).TextContent)
						)
					);
					sb.AppendLine(
						string.Format("分数：{0}",
							simpleMarkCoefficientRule.Feedback.MarkCoefficient.Value)
					);
					sb.AppendLine();
				}

				// A union rule lists its simple rules separated by a 并且 line and ends with one
				// score for the whole union. Two simple rules give: condition, 并且, condition,
				// score.
				if (mkRule is Biz.Model.Mark.Rule.Extends.UnionMarkCoefficientRule)
				{
					var unionMarkCoefficientRule = mkRule as Biz.Model.Mark.Rule.Extends.UnionMarkCoefficientRule;
					sb.AppendLine();
					var i = 0;
					foreach (var simpleMarkCoefficientRule in unionMarkCoefficientRule.simpleRules)
					{
						i++;
						if (i > 1)
						{
							sb.AppendLine("并且");
						}
						sb.AppendLine(
							string.Format("交互{0}：{1} {2}", interactionSIDs.IndexOf(simpleMarkCoefficientRule.GetCapturePointSIDs().GetFirst()) + 1,
								simpleMarkCoefficientRule.Operator.GetFamily().Alias,
								answerContentFormatter.FormatAnswerContent((simpleMarkCoefficientRule.Comparison as Biz.Model.Mark.Answer.Extends.StringMarkAnswer).TextContent)
							)
						);
					}
					sb.AppendLine(
						string.Format("分数：{0}",
							unionMarkCoefficientRule.Feedback.MarkCoefficient.Value)
					);
					sb.AppendLine();
				}

				// Gap-match rules are held in groups. Every simple rule in every group gets its
				// own condition and score line, labelled 填空 instead of 交互.
				if (mkRule is Biz.Model.Mark.Rule.Extends.GapMatchMarkCoefficientRule)
				{
					var gapMatchMarkCoefficientRule = mkRule as Biz.Model.Mark.Rule.Extends.GapMatchMarkCoefficientRule;
					sb.AppendLine();
					foreach (var simpleModelCoefficientRulesPair in gapMatchMarkCoefficientRule.simpleRules)
					{
						foreach (var simpleMarkCoefficientRule in simpleModelCoefficientRulesPair.Value)
						{
							sb.AppendLine(
								string.Format("填空{0}：{1} {2}", interactionSIDs.IndexOf(simpleMarkCoefficientRule.GetCapturePointSIDs().GetFirst()) + 1,
									simpleMarkCoefficientRule.Operator.GetFamily().Alias,
									answerContentFormatter.FormatAnswerContent((simpleMarkCoefficientRule.Comparison as Biz.Model.Mark.Answer.Extends.StringMarkAnswer).TextContent)
								)
							);
							sb.AppendLine(
								string.Format("分数：{0}",
									simpleMarkCoefficientRule.Feedback.MarkCoefficient.Value)
							);
							sb.AppendLine();
						}
					}
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Chooses how a marking standard is rendered from the interaction type. Choice and
		/// gap-match values become letters, text entry is shown as written with line breaks
		/// flattened, and file-operations standards come from a file in the item's package
		/// directory. Any other interaction type yields an empty string.
		/// </summary>
		private static string FormatMarkStandardToString(STCandidateSNStatContext context, MarkStandardBase mkStandard, Interaction interaction, Item qbItem, ITestingPaperPackageDirectoryProvider testingPaperPackageDirectoryProvider)
		{
			if (interaction is ChoiceInteraction)
			{
				var choiceInteraction = interaction as ChoiceInteraction;
				var choices = choiceInteraction.GetChoiceCollection();
				// Choice conditions are numbered by the item's interaction SIDs and shown in
				// unshuffled letter order.
				return FormatMarkStandardToString_Default(context, mkStandard, qbItem.GetInteractionSIDs(), new AnswerContentFormatter_Choice(choices, null));
			}
			else if (interaction is TextEntryInteraction)
			{
				return FormatMarkStandardToString_Default(context, mkStandard, qbItem.GetInteractionSIDs(), AnswerContentFormatter_Default.GetInstance());
			}
			else if (interaction is GapMatchInteraction)
			{
				var gapMatchInteraction = interaction as GapMatchInteraction;
				// Numbering here uses this interaction's gap SIDs, not the item's interaction
				// SIDs, so the labels count gaps.
				return FormatMarkStandardToString_Default(context, mkStandard, gapMatchInteraction.GetGapSIDs(), new AnswerContentFormatter_GapText(gapMatchInteraction.GetGapTextCollection()));
			}
			else if (interaction is FileOperationsInteraction)
			{
				var fileOperationsInteraction = interaction as FileOperationsInteraction;
				var fileOperationsMarkStandard = mkStandard as Biz.Model.Mark.Standard.Extends.FileOperationsMarkStandard;

				// The paper SID carried by the context locates the testing paper package. The
				// standard's FileName is then resolved inside that item's package directory.
				var testingPaperPackageDir = testingPaperPackageDirectoryProvider.FindTestingPaperPackageDir(context.TRPaperSID);
				var testingItemPackageDir = testingPaperPackageDir.GetXsltTestingItemPackageDirectory(qbItem.SID);
				var filePath_ek = System.IO.Path.Combine(testingItemPackageDir.GetTestingItemPackageDirectoryInfo().GetDirPath(), fileOperationsMarkStandard.FileName);

				// The file path and a null second argument go to the scoring-file helper, and its
				// return value becomes the standard text.
				return TALVEVEX.DorsaLin.CommonUtils.SysUtils.DecryptOfWelsavioScoringFile(filePath_ek, null);
			}

			return string.Empty;
		}

		/// <summary>
		/// Renders a candidate response for display. Unanswered responses and unsupported
		/// interaction types return an empty string, and MakeEntries then falls back to the marking
		/// unit's Details.
		/// </summary>
		private static string FormatRPAnswerToString(PageResponseEntry pageResponseEntry, Interaction interaction, Item qbItem)
		{
			if (interaction is ChoiceInteraction)
			{
				var choiceInteraction = interaction as ChoiceInteraction;

				var choices = choiceInteraction.GetChoiceCollection();

				var vs_src = Biz.Model.Answer.AnswerContent.SplitAnswerContent(pageResponseEntry.Answer.Content, ",");
				// Answer.Parameters is split the same way into a shuffled SID order, which numbers
				// the answered choices and the right side of each pair.
				var identifierList_suffled = new IdentifierList(Biz.Model.Answer.AnswerContent.SplitAnswerContent(pageResponseEntry.Answer.Parameters, ","));

				if (ResponseAnswerBase.IsAnswered(pageResponseEntry.Answer))
				{
					var sb = new StringBuilder();
					sb.Append(Letter.FormatLetersToUpperBySeqs(choices.GetChoiceSeqsByChoiceSIDs(vs_src, identifierList_suffled), ","));
					// After the answer letters, each choice is listed once as unshuffled letter,
					// dash, shuffled letter, with pairs joined by "；". This lets the answer be
					// compared with the unshuffled letters in the marking standard text.
					sb.Append("    (混排前-混排后：");
					var i = 0;
					foreach (var choice in choices)
					{
						i++;
						if (i > 1)
						{
							sb.Append("；");
						}
						sb.AppendFormat("{0}-{1}", Letter.GetLeterToUpperBySeq(choices.GetChoiceSeqByChoiceSID(choice.SID)), Letter.GetLeterToUpperBySeq(choices.GetChoiceSeqByChoiceSID(choice.SID, identifierList_suffled)));
					}
					sb.Append(")");
					return sb.ToString();
				}
			}
			// Text-entry answers are returned exactly as stored, line breaks included.
			if (interaction is TextEntryInteraction)
			{
				if (ResponseAnswerBase.IsAnswered(pageResponseEntry.Answer))
				{
					return pageResponseEntry.Answer.Content;
				}
			}
			if (interaction is GapMatchInteraction)
			{
				var gapMatchInteraction = interaction as GapMatchInteraction;

				var gapTexts = gapMatchInteraction.GetGapTextCollection();

				var vs_src = Biz.Model.Answer.AnswerContent.SplitAnswerContent(pageResponseEntry.Answer.Content, ",");

				if (ResponseAnswerBase.IsAnswered(pageResponseEntry.Answer))
				{
					return Letter.FormatLetersToUpperBySeqs(gapTexts.GetGapTextSeqsByGapTextSIDs(vs_src), ",");
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Produces one entry for each interaction captured by each marking standard of each marked
		/// item, in every paper result of the candidate. Items, marks, pages and section sheets
		/// come from the applied paper. Section placement comes from the template paper, looked up
		/// by item SID.
		/// </summary>
		public static NCRESTCandidateSNStatEntryList MakeEntries(
			NCREMKCandidateResultSimple mkCandidateResult,
			INCREMKPaperSource mkPaperSource,
			ITRPaperSource trPaperSource_apply,
			ITRPaperSource trPaperSource_template,
			ITRPageResponseSource trPageResponseSource,
			IPageFlagEntryCollection pageFlagEntryCollection,
			ICBTPaperElementQuery paperElementQuery,
			ITestingPaperPackageDirectoryProvider testingPaperPackageDirectoryProvider)
		{
			var entries = new NCRESTCandidateSNStatEntryList();
			// Incremented once per marking item, before its standards are walked. An item with two
			// standards capturing two interactions each yields four entries sharing code 1, and
			// the next item's entries get 2.
			var unionCode = 0;

			foreach (var mkCandidatePaperResult in mkCandidateResult.MKCandidatePaperResults)
			{
				var mkPaper = mkPaperSource.GetMKPaperByTRPaperSID(mkCandidatePaperResult.GetTRPaperSID());
				Debug.Assert(mkPaper != null);

				var trPaper_apply = trPaperSource_apply.GetTRPaperBySID(mkCandidatePaperResult.GetTRPaperSID());
				Debug.Assert(trPaper_apply != null);

				var trPaper_template = trPaperSource_template.GetTRPaperBySID(mkCandidatePaperResult.GetTRPaperSID());
				Debug.Assert(trPaper_template != null);

				var uiSectionSheets = trPaper_apply.PaperUISectionSheet.UISectionSheets;
				var pageSet = trPaper_apply.PaperPage.GetPageSet();
				var sectionStructs = trPaper_apply.PaperStruct.GetAllSectionStructs();
				var sectionPageRelation = trPaper_apply.PaperRelation.SectionPageRelation;

				foreach (var mkCandidateUnitResult in mkCandidatePaperResult.MKCandidateUnitResults)
				{
					var mkUnit = mkPaper.MKUnits.GetMKUnitBySID(mkCandidateUnitResult.MKUnitSID);

					foreach (var mkItem in mkUnit.MKItems)
					{
						var qbItem = trPaper_apply.FindItemBySID(mkItem.ItemSID);
						var itemMark = trPaper_apply.PaperMark.GetItemMarkByItemSID(mkItem.ItemSID);

						SectionStruct sectionStruct = null;
						int indexOfSection = 0;
						int pigSeq = 0;
						// The section struct, the index of the section, and pigSeq are filled as
						// out values by the template paper's structure lookup.
						trPaper_template.PaperStruct.GetItemPlaceByItem(mkItem.ItemSID, out sectionStruct, out indexOfSection, out pigSeq);

						unionCode++;

						foreach (var mkItemStandard in mkItem.MarkingItemStandards)
						{
							var mkStandard = itemMark.MarkStandards.GetMarkStandardBySID(mkItemStandard.MarkStandardSID);
							var capturePointSIDs = mkStandard.GetCapturePointSIDs();

							foreach (var interactionSID in capturePointSIDs)
							{
								var snMapping = paperElementQuery.SelectSNMappingByItemAndInteraction(qbItem.SID, interactionSID);
								Debug.Assert(snMapping != null);

								var interaction = qbItem.GetInteractionByInteractionSID(interactionSID);

								var entry = new NCRESTCandidateSNStatEntry();
								entry.CBT_TR_SNMapping = snMapping;
								entry.CBT_TR_SNSortValue = snMapping.SortSeq;

								#region 响应内容解析

								var pageResponseEntry = trPageResponseSource.GetPageResponseEntryByInteractionSID(interactionSID);
								if (pageResponseEntry != null)
								{
									entry.CBT_TR_RPAnswerState = pageResponseEntry.Answer.GetAnswerState();
									var displayText = FormatRPAnswerToString(pageResponseEntry, interaction, qbItem);
									// When the response renders empty, for example when it is
									// unanswered or of an unsupported type, the unit's Details
									// text is shown instead.
									if (string.IsNullOrEmpty(displayText))
									{
										displayText = mkCandidateUnitResult.Details;
									}
									entry.CBT_TR_RPAnswerContents.Add(STContent.MakeWithTextPlain(displayText));
								}
								else
								{
									// With no response entry, the answer contents list stays
									// empty.
									entry.CBT_TR_RPAnswerState = 0;
								}

								#endregion

								#region 标记解析

								var pageFlagEntry = pageFlagEntryCollection.GetPageFlagEntryByPath(snMapping.ItemElementPath);
								if (pageFlagEntry != null)
								{
									// Flags are matched by the question's item element path, not
									// by interaction SID.
									entry.CBT_TR_RPFlagState = pageFlagEntry.State;
								}
								else
								{
									entry.CBT_TR_RPFlagState = 0;
								}

								#endregion

								#region 评阅结果解析

								// Score and error code are unit-level values. A unit covering
								// several interactions repeats the same score on each of its
								// entries.
								entry.CBT_MK_MarkedFlag = !float.IsNaN(mkCandidateUnitResult.Score);
								entry.CBT_MK_Score = mkCandidateUnitResult.Score;
								entry.CBT_MK_ErrorCode = mkCandidateUnitResult.MarkErrorCode;
								entry.CBT_MK_UnionCode = unionCode;

								#endregion

								#region QB试题信息

								entry.QB_ItemSID = qbItem.SID;
								entry.QB_ItemCode = qbItem.Code;
								entry.QB_SubItemSeq = qbItem.GetSubItemSeqByInteractionSID(interaction.SID);

								#endregion

								#region 标准结构

								entry.CBT_TR_Section = sectionStruct == null ? null : new BasicInfo(sectionStruct.GetSID(), sectionStruct.GetName());
								entry.CBT_TR_SectionSeq = indexOfSection;
								entry.CBT_TR_PIGSeq = pigSeq;

								#endregion

								#region 标准内容

								// The standard text is rebuilt for every captured interaction, so
								// a standard capturing three interactions stores the same text in
								// three entries.
								entry.QB_MarkStandardContents.Add(STContent.MakeWithTextPlain(FormatMarkStandardToString(
									new STCandidateSNStatContext(mkCandidatePaperResult.GetTRPaperSID()), mkStandard, interaction, qbItem, testingPaperPackageDirectoryProvider)));

								#endregion

								#region 所在UISectionSheet

								var pageSID = paperElementQuery.SelectPageSIDByItemElementPath(snMapping.ItemElementPath);
								Debug.Assert(pageSID != null);

								// The page holding the question determines its section sheet, and
								// that sheet's sequence becomes the primary sort key.
								var uiSectionSheet = trPaper_apply.PaperUISectionSheet.GetSectionSheetByPageSID(pageSID, pageSet, sectionStructs, sectionPageRelation);
								var uiSectionSheetSeq = trPaper_apply.PaperUISectionSheet.GetUISectionSheetSeq(uiSectionSheet);
								entry.CBT_TR_UISectionSheet = uiSectionSheet;
								entry.CBT_TR_UISectionSheetSeq = uiSectionSheetSeq;

								#endregion

								entries.Add(entry);
							}
						}
					}
				}
			}

			// Orders by section-sheet sequence, then by SN sort value. LINQ OrderBy is stable, so
			// entries tied on both keys keep their build order.
			entries = new NCRESTCandidateSNStatEntryList(entries.OrderBy(i => i.CBT_TR_UISectionSheetSeq).ThenBy(i => i.CBT_TR_SNSortValue));

			return entries;
		}

		/// <summary>
		/// Builds entries for every interaction of every item on one paper, without marking data.
		/// Answer state, flag and section sheet are filled. The marked flag stays false, and answer
		/// contents, item fields, section and standard text are left at their defaults.
		/// </summary>
		public static NCRESTCandidateSNStatEntryList MakeEntriesWithTRPaper(
			string trPaperSID,
			ITRPaperSource trPaperSource,
			ITRPageResponseSource trPageResponseSource,
			IPageFlagEntryCollection pageFlagEntryCollection,
			ICBTPaperElementQuery paperElementQuery,
			UISectionSheetList uiSectionSheets_custom = null)
		{
			var entries = new NCRESTCandidateSNStatEntryList();
			var unionCode = 0;

			var trPaper = trPaperSource.GetTRPaperBySID(trPaperSID);
			Debug.Assert(trPaper != null);

			var uiSectionSheets = uiSectionSheets_custom != null ? uiSectionSheets_custom : trPaper.PaperUISectionSheet.UISectionSheets;

			var pageSet = trPaper.PaperPage.GetPageSet();
			var sectionStructs = trPaper.PaperStruct.GetAllSectionStructs();
			var sectionPageRelation = trPaper.PaperRelation.SectionPageRelation;

			foreach (var qbItem in trPaper.GetItems().EnumItems())
			{
				var interactionSIDs = qbItem.GetInteractionSIDs();
				foreach (var interactionSID in interactionSIDs)
				{
					var snMapping = paperElementQuery.SelectSNMappingByItemAndInteraction(qbItem.SID, interactionSID);
					Debug.Assert(snMapping != null);

					var entry = new NCRESTCandidateSNStatEntry();
					entry.CBT_TR_SNMapping = snMapping;
					entry.CBT_TR_SNSortValue = snMapping.SortSeq;

					// Score 0, with the marked flag left false, keeps the score and status texts
					// blank. unionCode is never incremented here, so all entries share 0.
					entry.CBT_MK_Score = 0;
					entry.CBT_MK_ErrorCode = 0;
					entry.CBT_MK_UnionCode = unionCode;

					#region 响应内容解析

					var pageResponseEntry = trPageResponseSource.GetPageResponseEntryByInteractionSID(interactionSID);
					if (pageResponseEntry != null)
					{
						// Only the answer state is taken here. No answer text is rendered, so the
						// contents list stays empty.
						entry.CBT_TR_RPAnswerState = pageResponseEntry.Answer.GetAnswerState();
					}
					else
					{
						entry.CBT_TR_RPAnswerState = 0;
					}

					#endregion

					#region 标记解析

					var pageFlagEntry = pageFlagEntryCollection.GetPageFlagEntryByPath(snMapping.ItemElementPath);
					if (pageFlagEntry != null)
					{
						entry.CBT_TR_RPFlagState = pageFlagEntry.State;
					}
					else
					{
						entry.CBT_TR_RPFlagState = 0;
					}

					#endregion

					#region 所在UISectionSheet

					var pageSID = paperElementQuery.SelectPageSIDByItemElementPath(snMapping.ItemElementPath);
					Debug.Assert(pageSID != null);

					// The sheet and its sequence come from uiSectionSheets, the caller's list when one
					// is given.
					var uiSectionSheet = uiSectionSheets.GetSectionSheetByPageSID(pageSID, pageSet, sectionStructs, sectionPageRelation);
					var uiSectionSheetSeq = uiSectionSheets.GetUISectionSheetSeq(uiSectionSheet);
					entry.CBT_TR_UISectionSheet = uiSectionSheet;
					entry.CBT_TR_UISectionSheetSeq = uiSectionSheetSeq;

					#endregion

					entries.Add(entry);
				}
			}

			entries = new NCRESTCandidateSNStatEntryList(entries.OrderBy(i => i.CBT_TR_UISectionSheetSeq).ThenBy(i => i.CBT_TR_SNSortValue));

			return entries;
		}

		/// <summary>
		/// Makes a stand-alone row holding only a question number, a marking error code and one
		/// answer text. The sn string is passed in two positions of the mapping, with int.MinValue
		/// last. The collection initializer adds the text to the field's existing list. Every other
		/// field keeps its default, so the marked flag is false and the score and status texts are
		/// empty.
		/// </summary>
		public static NCRESTCandidateSNStatEntry MakeWithTemp(string sn, int mkErrorCode, string trRPAnswerContentsText)
		{
			return new NCRESTCandidateSNStatEntry()
			{
				CBT_TR_SNMapping = new SNMapping(null, sn, sn, int.MinValue),
				CBT_MK_ErrorCode = mkErrorCode,
				CBT_TR_RPAnswerContents = { STContent.MakeWithTextPlain(trRPAnswerContentsText) }
			};
		}
		
		#endregion
	}
}
