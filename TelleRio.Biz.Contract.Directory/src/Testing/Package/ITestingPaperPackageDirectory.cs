/*
 * Contracts for one paper's folder in a test package. Each part of the paper is stored through its
 * own load/save pair: structure, page, timing, timeline, relation, SN, mark, item, display view,
 * setting and UI section sheet. Some loads need context the folder does not hold: the paper needs
 * an item source, the structure an item pool, and the display view the item and page families.
 * Items and pages open as XSLT-based folders by SID.
 */
using TelleRio.Biz.Model.Item;
using static TelleRio.Biz.Model.Item.ItemFamily;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Page;
using static TelleRio.Biz.Model.Paper.Page.PageFamily;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Setting;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Mark;

using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;

namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public interface ITestingPaperPackageDirectory
	{
		TestingPaperPackageDirectoryInfoBase GetTestingPaperPackageDirectoryInfo();

        /// <summary>
        /// Loading needs an item source from the caller, while saving takes only the paper.
        /// </summary>
        TransferPaper LoadPaper(IItemSource itemSource);
        void SavePaper(TransferPaper paper);

		/// <summary>
		/// Like LoadPaper, loading needs outside context, here an item pool, which the save does
		/// not.
		/// </summary>
		PaperStruct LoadPaperStruct(ItemPool itemPool);
		void SavePaperStruct(PaperStruct paperStruct);

		PaperPage LoadPaperPage();
		void SavePaperPage(PaperPage paperPage);

		PaperTiming LoadPaperTiming();
		void SavePaperTiming(PaperTiming paperTiming);

		PaperTimeline LoadPaperTimeline();
		void SavePaperTimeline(PaperTimeline paperTimeline);

        PaperRelation LoadPaperRelation();
        void SavePaperRelation(PaperRelation paperRelation);

		PaperSN LoadPaperSN();
		void SavePaperSN(PaperSN paperSN);

        PaperMark LoadPaperMark();
        void SavePaperMark(PaperMark paperMark);

		PaperItem LoadPaperItem();
		void SavePaperItem(PaperItem paperItem);

        /// <summary>
        /// The caller must supply the item and page families, while the matching save takes the
        /// view alone.
        /// </summary>
        PaperDisplayView LoadPaperDisplayView(ItemFamilyCollection itemFamilies, PageFamilyCollection pageFamilies);
		void SavePaperDisplayView(PaperDisplayView paperDisplayView);

        PaperSetting LoadPaperSetting();
        void SavePaperSetting(PaperSetting paperSetting);

        PaperUISectionSheet LoadUISectionSheet();
        void SaveUISectionSheet(PaperUISectionSheet paperUISectionSheet);

        IXsltTestingItemPackageDirectory GetXsltTestingItemPackageDirectory(string itemSID);
        IXsltTestingPagePackageDirectory GetXsltTestingPagePackageDirectory(string pageSID);

        void Clear();
    }

    public interface ITestingPaperPackageDirectoryProvider
    {
        ITestingPaperPackageDirectory GetTestingPaperPackageDir(string assessmentSID, string paperSID);


        /// <summary>
        /// Looks up by paper SID alone, unlike GetTestingPaperPackageDir, which also takes the
        /// assessment SID.
        /// </summary>
        ITestingPaperPackageDirectory FindTestingPaperPackageDir(string paperSID);
    }
}
