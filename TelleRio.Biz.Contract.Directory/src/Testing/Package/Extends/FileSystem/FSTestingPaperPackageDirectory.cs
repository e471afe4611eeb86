/*
 * Reads and writes one test paper's settings, which are kept as a folder on disk. Each Load/Save
 * pair asks DirectoryInfo for a fixed file path under the paper's Profiles folder and passes that
 * path to ProfileFacade, which does the file work. Some loaders also need context objects from the
 * caller (an item source, an item pool, item and page families), because this class keeps no state
 * except DirectoryInfo. The class also hands out directory objects for single items and pages
 * under Items and Pages, and can clear the whole paper folder.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Mark;
using static TelleRio.Biz.Model.Item.ItemFamily;
using TelleRio.Biz.Model.Paper.DisplayView;
using static TelleRio.Biz.Model.Paper.Page.PageFamily;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Profile;
using TelleRio.Biz.Model.Paper.Setting;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;
using TelleRio.Support.Functions;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.Xslt;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem
{
    public class FSTestingPaperPackageDirectory : ITestingPaperPackageDirectory
    {
        /// <summary>
        /// Holds the paper folder root that every load, save and sub-directory call derives its
        /// path from. Replacing it through the setter points all later calls at another paper
        /// folder.
        /// </summary>
        private FSTestingPaperPackageDirectoryInfo _DirectoryInfo;

        #region 属性

        public FSTestingPaperPackageDirectoryInfo DirectoryInfo
        {
            get { return _DirectoryInfo; }
            set { _DirectoryInfo = value; }
        }

        #endregion

        #region 构造器

        /// <summary>
        /// Wraps an existing path object and does not check or create anything on disk.
        /// </summary>
        public FSTestingPaperPackageDirectory(FSTestingPaperPackageDirectoryInfo directoryInfo)
        {
            DirectoryInfo = directoryInfo;
        }

        /// <summary>
        /// Builds the path object from a folder path. For example, D:\Papers\P1 makes the paper
        /// profile resolve to D:\Papers\P1\Profiles\paper.xml.
        /// </summary>
        public FSTestingPaperPackageDirectory(string directoryPath)
            : this(new FSTestingPaperPackageDirectoryInfo(directoryPath))
        {
            
        }

        #endregion

        #region ITestingPaperPackageDirectory 成员

        /// <summary>
        /// Returns the same object as DirectoryInfo, typed as the base class the interface uses.
        /// </summary>
        public TestingPaperPackageDirectoryInfoBase GetTestingPaperPackageDirectoryInfo()
        {
            return DirectoryInfo;
        }

        #region 试卷本身(Profile)的方法

        /// <summary>
        /// 加载试卷本身配置文件
        /// </summary>
        /// <returns>TelleRio.Biz.Model.Paper.TransferPaper</returns>
        public TransferPaper LoadPaper(IItemSource itemSource)
        {
            // The path is always Profiles\paper.xml under the paper root. itemSource is passed
            // through unchanged to ProfileFacade, so the caller decides where item data comes
            // from.
            return ProfileFacade.LoadPaperFromFile(DirectoryInfo.GetPaperProfilePath(), itemSource);
        }

        /// <summary>
        /// 保存试卷本身配置文件
        /// </summary>
        /// <param name="paper">试卷</param>
        public void SavePaper(TransferPaper paper)
        {
            // Writes to the same path that LoadPaper reads from.
            ProfileFacade.SavePaperToFile(DirectoryInfo.GetPaperProfilePath(), paper);
        }

        /// <summary>
        /// 加载试卷结构配置文件
        /// </summary>
        /// <returns></returns>
        public PaperStruct LoadPaperStruct(ItemPool itemPool)
        {
            // itemPool is handed to ProfileFacade along with the structure file path. The caller
            // must supply the pool because this class holds none.
            return ProfileFacade.LoadPaperStructFromFile(DirectoryInfo.GetPaperStructProfilePath(), itemPool);
        }

        /// <summary>
        /// 保存试卷结构配置文件
        /// </summary>
        /// <param name="paperStruct">试卷结构</param>
        public void SavePaperStruct(PaperStruct paperStruct)
        {
            ProfileFacade.SavePaperStructToFile(DirectoryInfo.GetPaperStructProfilePath(), paperStruct);
        }

        /// <summary>
        /// 加载页面集
        /// </summary>
        /// <returns></returns>
        public PaperPage LoadPaperPage()
        {
            // This loader and the others that take no arguments depend only on the fixed file name
            // under Profiles.
            return ProfileFacade.LoadPaperPageFromFile(DirectoryInfo.GetPaperPageProfilePath());
        }

        /// <summary>
        /// 保存页面集
        /// </summary>
        /// <param name="paperPage"></param>
        public void SavePaperPage(PaperPage paperPage)
        {
            ProfileFacade.SavePaperPageToFile(DirectoryInfo.GetPaperPageProfilePath(), paperPage);
        }

        /// <summary>
        /// 加载试卷计时配置文件
        /// </summary>
        /// <returns></returns>
        public PaperTiming LoadPaperTiming()
        {
            return ProfileFacade.LoadPaperTimingFromFile(DirectoryInfo.GetPaperTimingProfilePath());
        }

        /// <summary>
        /// 保存试卷计时配置文件
        /// </summary>
        /// <param name="paperTiming">试卷计时配置文件</param>
        public void SavePaperTiming(PaperTiming paperTiming)
        {
            ProfileFacade.SavePaperTimingToFile(DirectoryInfo.GetPaperTimingProfilePath(), paperTiming);
        }

        /// <summary>
        /// 加载试卷时间线设置
        /// </summary>
        /// <returns></returns>
        public PaperTimeline LoadPaperTimeline()
        {
            return ProfileFacade.LoadPaperTimelineFromFile(DirectoryInfo.GetPaperTimelineProfilePath());
        }

        /// <summary>
        /// 保存试卷时间线设置
        /// </summary>
        /// <param name="paperTimeline"></param>
        public void SavePaperTimeline(PaperTimeline paperTimeline)
        {
            ProfileFacade.SavePaperTimelineToFile(DirectoryInfo.GetPaperTimelineProfilePath(), paperTimeline);
        }

        /// <summary>
        /// 加载试题关联
        /// </summary>
        /// <returns></returns>
        public PaperRelation LoadPaperRelation()
        {
            return ProfileFacade.LoadPaperRelationFromFile(DirectoryInfo.GetPaperRelationProfilePath());
        }

        /// <summary>
        /// 保存试题关联
        /// </summary>
        /// <param name="paperRelation"></param>
        public void SavePaperRelation(PaperRelation paperRelation)
        {
            ProfileFacade.SavePaperRelationToFile(DirectoryInfo.GetPaperRelationProfilePath(), paperRelation);
        }

        /// <summary>
        /// 加载试卷填空锚点配置文件
        /// </summary>
        /// <returns></returns>
        public PaperSN LoadPaperSN()
        {
            return ProfileFacade.LoadPaperSNFromFile(DirectoryInfo.GetPaperSNProfilePath());
        }

        /// <summary>
        /// 保存试卷填空锚点配置文件
        /// </summary>
        /// <param name="paperSN">试卷填空锚点配置文件</param>
        public void SavePaperSN(PaperSN paperSN)
        {
            ProfileFacade.SavePaperSNToFile(DirectoryInfo.GetPaperSNProfilePath(), paperSN);
        }

        /// <summary>
        /// 加载试卷评卷锚点配置文件
        /// </summary>
        /// <returns></returns>
        public PaperMark LoadPaperMark()
        {
            return ProfileFacade.LoadPaperMarkFromFile(DirectoryInfo.GetPaperMarkProfilePath());
        }

        /// <summary>
        /// 保存试卷评卷锚点配置文件
        /// </summary>
        /// <param name="paperMark">试卷评卷锚点配置文件</param>
        public void SavePaperMark(PaperMark paperMark)
        {
            ProfileFacade.SavePaperMarkToFile(DirectoryInfo.GetPaperMarkProfilePath(), paperMark);
        }

        /// <summary>
        /// 加载试卷信息项配置文件
        /// </summary>
        /// <returns></returns>
        public PaperItem LoadPaperItem()
        {
            return ProfileFacade.LoadPaperItemFromFile(DirectoryInfo.GetPaperItemProfilePath());
        }

        /// <summary>
        /// 保存试卷信息项配置文件
        /// </summary>
        /// <param name="paperItem">试卷信息项配置文件</param>
        public void SavePaperItem(PaperItem paperItem)
        {
            ProfileFacade.SavePaperItemToFile(DirectoryInfo.GetPaperItemProfilePath(), paperItem);
        }

        /// <summary>
        /// 加载试卷演示定义配置文件
        /// </summary>
        /// <returns></returns>
        public PaperDisplayView LoadPaperDisplayView(ItemFamilyCollection itemFamilies, PageFamilyCollection pageFamilies)
        {
            // Both family collections are passed through to ProfileFacade. This is the only loader
            // here that needs two context arguments.
            return ProfileFacade.LoadPaperDisplayViewFromFile(DirectoryInfo.GetPaperDisplayViewProfilePath(), itemFamilies, pageFamilies);
        }
        /// <summary>
        /// 保存试卷演示定义配置文件
        /// </summary>
        /// <param name="paperDisplayView">试卷演示定义配置文件</param>
        public void SavePaperDisplayView(PaperDisplayView paperDisplayView)
        {
            ProfileFacade.SavePaperDisplayViewToFile(DirectoryInfo.GetPaperDisplayViewProfilePath(), paperDisplayView);
        }

        /// <summary>
        /// 加载试卷设置配置文件
        /// </summary>
        /// <returns></returns>
        public PaperSetting LoadPaperSetting()
        {
            return ProfileFacade.LoadPaperSettingFromFile(DirectoryInfo.GetPaperSettingProfilePath());
        }

        /// <summary>
        /// 保存试卷设置配置文件
        /// </summary>
        /// <param name="paperSetting">试卷设置配置文件</param>
        public void SavePaperSetting(PaperSetting paperSetting)
        {
            ProfileFacade.SavePaperSettingToFile(DirectoryInfo.GetPaperSettingProfilePath(), paperSetting);
        }

        /// <summary>
        /// 加载试卷界面大题
        /// </summary>
        /// <returns></returns>
        public PaperUISectionSheet LoadUISectionSheet()
        {
            return ProfileFacade.LoadPaperUISectionSheetFromFile(DirectoryInfo.GetPaperUISectionSheetProfilePath());
        }

        /// <summary>
        /// 保存试卷界面大题
        /// </summary>
        /// <param name="paperUISectionSheet"></param>
        public void SaveUISectionSheet(PaperUISectionSheet paperUISectionSheet)
        {
            ProfileFacade.SavePaperUISectionSheetToFile(DirectoryInfo.GetPaperUISectionSheetProfilePath(), paperUISectionSheet);
        }

        #endregion

        #region 信息项和页面的Xslt包文件夹

        public IXsltTestingItemPackageDirectory GetXsltTestingItemPackageDirectory(string itemSID)
        {
            // Returns a new object over Items\<itemSID> on every call. Nothing is cached, and the
            // item folder is not created here.
            return new FSXsltTestingItemPackageDirectory(DirectoryInfo.GetItemDirPath(itemSID));
        }

        public IXsltTestingPagePackageDirectory GetXsltTestingPagePackageDirectory(string pageSID)
        {
            // Returns a new object over Pages\<pageSID> on every call. Nothing is cached, and the
            // page folder is not created here.
            return new FSXsltTestingPagePackageDirectory(DirectoryInfo.GetPageDirPath(pageSID));
        }

        #endregion

        #region 清理物理存储器中的数据

        public void Clear()
        {
            // The whole paper root is handed to FileHelper.ClearDir, not only the Profiles folder,
            // so items, pages and resources under it are included.
            FileHelper.ClearDir(DirectoryInfo.GetDirPath());
        }

        #endregion

        #endregion
    }
}
