/*
 * Routes saving and loading of an assessment and of each part of an exam paper through one profile
 * class per part. Every public method makes a new profile through its private getter and forwards
 * the call; for file saves the path-first argument order is swapped to the profile's object-first
 * order. Loads that need context take it as extra arguments: an item source for the whole paper
 * and the item pool, an item pool for paper structures, and item and page family collections for
 * display views. Only the paper structure has TextWriter and TextReader overloads, and only mark
 * standards have list forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.Setting;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;

using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Mark.Standard;
using static TelleRio.Biz.Model.Item.ItemFamily;
using static TelleRio.Biz.Model.Paper.Page.PageFamily;

namespace TelleRio.Biz.Profile
{
	/// <summary>
	/// Static entry point for saving and loading each part of an exam as XML. Every call builds a
	/// fresh profile object, so no state is shared between calls.
	/// </summary>
	public class ProfileFacade
	{
		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private ProfileFacade()
		{
		}

		#region Assessment

		/// <summary>
		/// A new profile per call keeps calls independent of one another.
		/// </summary>
		private static AssessmentProfile GetAssessmentProfile()
		{
			// Nothing is cached in a static field, so state held inside one profile cannot carry
			// over to the next call.
			return new AssessmentProfile();
		}

		/// <summary>
		/// Argument order here is path first, while the profile method takes the object first; keep
		/// that in mind when adding overloads.
		/// </summary>
		public static void SaveAssessmentToFile(string filePath, TransferAssessment assessment)
		{
			ProfileFacade.GetAssessmentProfile().SaveToFile(assessment, filePath);
		}

		/// <summary>
		/// Returns the saved text to the caller instead of writing a file.
		/// </summary>
		public static string SaveAssessmentToString(TransferAssessment assessment)
		{
			return ProfileFacade.GetAssessmentProfile().SaveToString(assessment);
		}


		/// <summary>
		/// Needs only the path; unlike the paper loaders, no item source is passed.
		/// </summary>
		public static TransferAssessment LoadAssessmentFromFile(string filePath)
		{
			return ProfileFacade.GetAssessmentProfile().LoadFromFile(filePath);
		}

		public static TransferAssessment LoadAssessmentFromString(string text)
		{
			return ProfileFacade.GetAssessmentProfile().LoadFromString(text);
		}

		#endregion

		#region Paper

		#region Sub Profile Getter

		/// <summary>
		/// Each getter in this region returns a new instance of its profile type, and the public
		/// methods below call the matching getter once per operation.
		/// </summary>
		private static PaperProfile GetPaperProfile()
		{
			return new PaperProfile();
		}

		private static PaperStructProfile GetPaperStructProfile()
		{
			return new PaperStructProfile();
		}

		private static PaperPageProfile GetPaperPageProfile()
		{
			return new PaperPageProfile();
		}

		private static PaperTimingProfile GetPaperTimingProfile()
		{
			return new PaperTimingProfile();
		}

		private static PaperTimelineProfile GetPaperTimelineProfile()
		{
			return new PaperTimelineProfile();
		}

		private static PaperRelationProfile GetPaperRelationProfile()
		{
			return new PaperRelationProfile();
		}

		private static PaperSNProfile GetPaperSNProfile()
		{
			return new PaperSNProfile();
		}

		/// <summary>
		/// Used by the PaperMark methods, which are kept apart from the mark standard methods that
		/// go through MarkStandardProfile.
		/// </summary>
		private static PaperMarkProfile GetPaperMarkProfile()
		{
			return new PaperMarkProfile();
		}

		/// <summary>
		/// The only getter here without a Paper prefix; it serves the methods that take or return
		/// MarkStandardBase.
		/// </summary>
		private static MarkStandardProfile GetMarkStandardProfile()
		{
			return new MarkStandardProfile();
		}

		/// <summary>
		/// Serves the PaperPackage - PaperItem region, which is apart from the item pool methods
		/// that go through PaperProfile.
		/// </summary>
		private static PaperItemProfile GetPaperItemProfile()
		{
			return new PaperItemProfile();
		}

		private static PaperDisplayViewProfile GetPaperDisplayViewProfile()
		{
			return new PaperDisplayViewProfile();
		}

		private static PaperSettingProfile GetPaperSettingProfile()
		{
			return new PaperSettingProfile();
		}

		private static PaperUISectionSheetProfile GetPaperUISectionSheetProfile()
		{
			return new PaperUISectionSheetProfile();
		}

		#endregion

		#region Paper Profile - Whole


		/// <summary>
		/// Saves the whole paper through a single profile object; the sub-profiles below handle
		/// each part on its own.
		/// </summary>
		public static void SavePaperToFile(string filePath, TransferPaper paper)
		{
			// Works on the whole TransferPaper rather than on one of the parts that the
			// sub-profile regions handle.
			ProfileFacade.GetPaperProfile().SaveToFile(paper, filePath);
		}

		/// <summary>
		/// Unlike the loaders, saving to text needs no item source.
		/// </summary>
		public static string SavePaperToString(TransferPaper paper)
		{
			return ProfileFacade.GetPaperProfile().SaveToString(paper);
		}
		/// <summary>
		/// The item source is needed on load because items are looked up through it rather than
		/// read whole from the file.
		/// </summary>
		public static TransferPaper LoadPaperFromFile(string filePath, IItemSource itemSource)
		{
			return ProfileFacade.GetPaperProfile().LoadFromFile(filePath, itemSource);
		}

		/// <summary>
		/// Needs the same item source as the file overload, for the same reason.
		/// </summary>
		public static TransferPaper LoadPaperFromString(string text, IItemSource itemSource)
		{
			return ProfileFacade.GetPaperProfile().LoadFromString(text, itemSource);
		}

		/// <summary>
		/// Uses the paper profile, not a separate one, so the item pool shares the paper's format.
		/// </summary>
		public static String SaveItemPoolToString(ItemPool itemPool)
		{
			return ProfileFacade.GetPaperProfile().SaveItemPoolToString(itemPool);
		}

		/// <summary>
		/// Takes an item source like the paper loaders, while the matching save takes only the
		/// pool.
		/// </summary>
		public static ItemPool LoadItemPoolFromString(string text, IItemSource itemSource)
		{
			return ProfileFacade.GetPaperProfile().LoadItemPoolFromString(text, itemSource);
		}

		#endregion

		#region PaperStruct Profile

		/// <summary>
		/// Paper structures can be saved to a file, a TextWriter or a string; each form makes its
		/// own new profile.
		/// </summary>
		public static void SavePaperStructToFile(string filePath, PaperStruct paperStruct)
		{
			ProfileFacade.GetPaperStructProfile().SaveToFile(paperStruct, filePath);
		}
		/// <summary>
		/// The writer is handed straight to the profile; this method does not flush or close it
		/// itself.
		/// </summary>
		public static void SavePaperStructToWriter(TextWriter textWriter, PaperStruct paperStruct)
		{
			ProfileFacade.GetPaperStructProfile().SaveToTextWriter(paperStruct, textWriter);
		}
		public static String SavePaperStructToString(PaperStruct paperStruct)
		{
			return ProfileFacade.GetPaperStructProfile().SaveToString(paperStruct);
		}

		/// <summary>
		/// Structures are loaded against an existing item pool, so the pool must be loaded before
		/// the structure.
		/// </summary>
		public static PaperStruct LoadPaperStructFromFile(string filePath, ItemPool itemPool)
		{
			return ProfileFacade.GetPaperStructProfile().LoadFromFile(filePath, itemPool);
		}
		/// <summary>
		/// The reader is passed straight to the profile; the caller keeps ownership and must close
		/// it.
		/// </summary>
		public static PaperStruct LoadPaperStructFromReader(TextReader textReader, ItemPool itemPool)
		{
			return ProfileFacade.GetPaperStructProfile().LoadFromTextReader(textReader, itemPool);
		}
		/// <summary>
		/// Takes the same item pool argument as the file and reader forms.
		/// </summary>
		public static PaperStruct LoadPaperStructFromString(String text, ItemPool itemPool)
		{
			return ProfileFacade.GetPaperStructProfile().LoadFromString(text, itemPool);
		}

		#endregion

		#region PaperPage Profile

		/// <summary>
		/// Pages save and load with no extra context, while display views need the page families to
		/// load.
		/// </summary>
		public static void SavePaperPageToFile(string filePath, PaperPage paperPage)
		{
			ProfileFacade.GetPaperPageProfile().SaveToFile(paperPage, filePath);
		}

		public static String SavePaperPageToString(PaperPage paperPage)
		{
			return ProfileFacade.GetPaperPageProfile().SaveToString(paperPage);
		}

		public static PaperPage LoadPaperPageFromFile(string filePath)
		{
			return ProfileFacade.GetPaperPageProfile().LoadFromFile(filePath);
		}

		public static PaperPage LoadPaperPageFromString(string text)
		{
			return ProfileFacade.GetPaperPageProfile().LoadFromString(text);
		}

		#endregion

		#region PaperTiming Profile

		/// <summary>
		/// Timing follows the same four-method shape as pages: file and string saves, and file and
		/// string loads without extra arguments.
		/// </summary>
		public static void SavePaperTimingToFile(string filePath, PaperTiming paperTiming)
		{
			ProfileFacade.GetPaperTimingProfile().SaveToFile(paperTiming, filePath);
		}

		public static String SavePaperTimingToString(PaperTiming paperTiming)
		{
			return ProfileFacade.GetPaperTimingProfile().SaveToString(paperTiming);
		}

		public static PaperTiming LoadPaperTimingFromFile(string filePath)
		{
			return ProfileFacade.GetPaperTimingProfile().LoadFromFile(filePath);
		}

		public static PaperTiming LoadPaperTimingFromString(string text)
		{
			return ProfileFacade.GetPaperTimingProfile().LoadFromString(text);
		}

		#endregion

		#region PaperTimeline Profile

		/// <summary>
		/// Timeline methods mirror the timing ones, each using a fresh PaperTimelineProfile.
		/// </summary>
		public static void SavePaperTimelineToFile(string filePath, PaperTimeline paperTimeline)
		{
			ProfileFacade.GetPaperTimelineProfile().SaveToFile(paperTimeline, filePath);
		}

		public static String SavePaperTimelineToString(PaperTimeline paperTimeline)
		{
			return ProfileFacade.GetPaperTimelineProfile().SaveToString(paperTimeline);
		}

		public static PaperTimeline LoadPaperTimelineFromFile(string filePath)
		{
			return ProfileFacade.GetPaperTimelineProfile().LoadFromFile(filePath);
		}

		public static PaperTimeline LoadPaperTimelineFromString(string text)
		{
			return ProfileFacade.GetPaperTimelineProfile().LoadFromString(text);
		}

		#endregion

		#region PaperRelation Profile

		/// <summary>
		/// Relations save and load alone, with no item pool or families passed in, even though the
		/// other parts they sit beside may need them.
		/// </summary>
		public static void SavePaperRelationToFile(string filePath, PaperRelation paperRelation)
		{
			ProfileFacade.GetPaperRelationProfile().SaveToFile(paperRelation, filePath);
		}

		public static String SavePaperRelationToString(PaperRelation paperRelation)
		{
			return ProfileFacade.GetPaperRelationProfile().SaveToString(paperRelation);
		}

		public static PaperRelation LoadPaperRelationFromFile(string filePath)
		{
			return ProfileFacade.GetPaperRelationProfile().LoadFromFile(filePath);
		}

		public static PaperRelation LoadPaperRelationFromString(string text)
		{
			return ProfileFacade.GetPaperRelationProfile().LoadFromString(text);
		}

		#endregion

		#region PaperSN Profile

		/// <summary>
		/// Serial-number data goes through PaperSNProfile; the methods take and return the PaperSN
		/// model type.
		/// </summary>
		public static void SavePaperSNToFile(string filePath, PaperSN paperSN)
		{
			ProfileFacade.GetPaperSNProfile().SaveToFile(paperSN, filePath);
		}

		public static String SavePaperSNToString(PaperSN paperSN)
		{
			return ProfileFacade.GetPaperSNProfile().SaveToString(paperSN);
		}

		public static PaperSN LoadPaperSNFromFile(string filePath)
		{
			return ProfileFacade.GetPaperSNProfile().LoadFromFile(filePath);
		}

		public static PaperSN LoadPaperSNFromString(string text)
		{
			return ProfileFacade.GetPaperSNProfile().LoadFromString(text);
		}

		#endregion

		#region PaperMark Profile

		/// <summary>
		/// Works on PaperMark as a whole, not on single mark standards, which have their own region
		/// below.
		/// </summary>
		public static void SavePaperMarkToFile(string filePath, PaperMark paperMark)
		{
			ProfileFacade.GetPaperMarkProfile().SaveToFile(paperMark, filePath);
		}

		public static string SavePaperMarkToString(PaperMark paperMark)
		{
			return ProfileFacade.GetPaperMarkProfile().SaveToString(paperMark);
		}

		public static PaperMark LoadPaperMarkFromFile(string filePath)
		{
			return ProfileFacade.GetPaperMarkProfile().LoadFromFile(filePath);
		}

		public static PaperMark LoadPaperMarkFromString(string text)
		{
			return ProfileFacade.GetPaperMarkProfile().LoadFromString(text);
		}

		#endregion

		#endregion//Paper Profile

		#region PaperPackage - PaperItem

		/// <summary>
		/// The parameter name differs from the type it takes; the value is a PaperItem.
		/// </summary>
		public static void SavePaperItemToFile(string filePath, PaperItem paperItemFamily)
		{
			ProfileFacade.GetPaperItemProfile().SaveToFile(paperItemFamily, filePath);
		}

		public static string SavePaperItemToString(PaperItem paperItemFamily)
		{
			return ProfileFacade.GetPaperItemProfile().SaveToString(paperItemFamily);
		}
		/// <summary>
		/// Returns the PaperItem directly; no item source is involved, unlike loading an item pool.
		/// </summary>
		public static PaperItem LoadPaperItemFromFile(String filePath)
		{
			return ProfileFacade.GetPaperItemProfile().LoadFromFile(filePath);
		}

		public static PaperItem LoadPaperItemFromString(string text)
		{
			return ProfileFacade.GetPaperItemProfile().LoadFromString(text);
		}

		#endregion//PaperPackage - PaperItem

		#region DisplayView Profile

		/// <summary>
		/// Saving needs no family collections; only loading does.
		/// </summary>
		public static void SavePaperDisplayViewToFile(string filePath, PaperDisplayView paperDisplayView)
		{
			ProfileFacade.GetPaperDisplayViewProfile().SaveToFile(paperDisplayView, filePath);
		}

		public static string SavePaperDisplayViewToString(PaperDisplayView paperDisplayView)
		{
			return ProfileFacade.GetPaperDisplayViewProfile().SaveToString(paperDisplayView);
		}


		/// <summary>
		/// Display views refer to item and page families, so both collections must be loaded before
		/// the view.
		/// </summary>
		public static PaperDisplayView LoadPaperDisplayViewFromFile(string filePath, ItemFamilyCollection itemFamilies, PageFamilyCollection pageFamilies)
		{
			return ProfileFacade.GetPaperDisplayViewProfile().LoadFromFile(filePath, itemFamilies, pageFamilies);
		}

		/// <summary>
		/// Takes the same two family collections as the file overload, passed on in the same order.
		/// </summary>
		public static PaperDisplayView LoadPaperDisplayViewFromString(string text, ItemFamilyCollection itemFamilies, PageFamilyCollection pageFamilies)
		{
			return ProfileFacade.GetPaperDisplayViewProfile().LoadFromString(text, itemFamilies, pageFamilies);
		}

		#endregion

		#region MarkStandard Profile

		/// <summary>
		/// Takes the abstract MarkStandardBase, so any derived standard goes through the same
		/// profile; the loaders return the base type, and callers that need a derived type must
		/// cast.
		/// </summary>
		public static void SaveMarkStandardToFile(string filePath, MarkStandardBase markStandard)
		{
			ProfileFacade.GetMarkStandardProfile().SaveToFile(markStandard, filePath);
		}

		public static string SaveMarkStandardToString(MarkStandardBase markStandard)
		{
			return ProfileFacade.GetMarkStandardProfile().SaveToString(markStandard);
		}

		public static MarkStandardBase LoadMarkStandardFromFile(String filePath)
		{
			return ProfileFacade.GetMarkStandardProfile().LoadFromFile(filePath);
		}

		public static MarkStandardBase LoadMarkStandardFromString(string text)
		{
			return ProfileFacade.GetMarkStandardProfile().LoadFromString(text);
		}

		/// <summary>
		/// Saves a list of mark standards into one string; the matching loader returns a list in
		/// the same shape.
		/// </summary>
		public static string SaveMarkStandardListToString(List<MarkStandardBase> markStandardList)
		{
			return ProfileFacade.GetMarkStandardProfile().SaveListToString(markStandardList);
		}
		/// <summary>
		/// The list forms exist only for strings; there is no file overload for a list of
		/// standards.
		/// </summary>
		public static List<MarkStandardBase> LoadMarkStandardListFromString(String text)
		{
			return ProfileFacade.GetMarkStandardProfile().LoadListFromString(text);
		}

		#endregion

		#region PaperSetting Profile

		/// <summary>
		/// Paper settings follow the plain four-method shape with no extra load arguments.
		/// </summary>
		public static void SavePaperSettingToFile(string filePath, PaperSetting paperSetting)
		{
			ProfileFacade.GetPaperSettingProfile().SaveToFile(paperSetting, filePath);
		}

		public static String SavePaperSettingToString(PaperSetting paperSetting)
		{
			return ProfileFacade.GetPaperSettingProfile().SaveToString(paperSetting);
		}

		public static PaperSetting LoadPaperSettingFromFile(String filePath)
		{
			return ProfileFacade.GetPaperSettingProfile().LoadFromFile(filePath);
		}

		public static PaperSetting LoadPaperSettingFromString(string text)
		{
			return ProfileFacade.GetPaperSettingProfile().LoadFromString(text);
		}

		#endregion

		#region PaperUISectionSheet Profile

		/// <summary>
		/// The UI section sheet follows the same shape, each call making a new
		/// PaperUISectionSheetProfile.
		/// </summary>
		public static void SavePaperUISectionSheetToFile(string filePath, PaperUISectionSheet paperUISectionSheet)
		{
			ProfileFacade.GetPaperUISectionSheetProfile().SaveToFile(paperUISectionSheet, filePath);
		}

		public static String SavePaperUISectionSheetToString(PaperUISectionSheet paperUISectionSheet)
		{
			return ProfileFacade.GetPaperUISectionSheetProfile().SaveToString(paperUISectionSheet);
		}

		public static PaperUISectionSheet LoadPaperUISectionSheetFromFile(String filePath)
		{
			return ProfileFacade.GetPaperUISectionSheetProfile().LoadFromFile(filePath);
		}

		/// <summary>
		/// Loads from text alone; as with the other plain parts, no item pool or families are
		/// needed.
		/// </summary>
		public static PaperUISectionSheet LoadPaperUISectionSheetFromString(string text)
		{
			return ProfileFacade.GetPaperUISectionSheetProfile().LoadFromString(text);
		}

		#endregion
	}
}
