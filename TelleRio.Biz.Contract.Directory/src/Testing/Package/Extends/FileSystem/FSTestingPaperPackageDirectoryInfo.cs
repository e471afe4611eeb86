/*
 * Resolves every path inside one test paper's folder by joining fixed folder names (Profiles,
 * Items, Resources, Pages, DisplayViews, Libraries) and fixed profile file names onto the root
 * with Path.Combine. Every path starts from GetDirPath, which returns the one stored root, so
 * changing PaperDirPath moves all derived paths at once. Each item and each page gets a subfolder
 * named by its SID. The listing methods read those folder names, or the files in Resources, back
 * from disk. All other methods only compute strings and never check that the target exists.
 */
using System.Collections.Generic;
using System.IO;
using TelleRio.Biz.Model.Resource;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem
{
    /// <summary>
    /// SIDs and naming texts are used as folder and file names exactly as given. Renaming any
    /// constant below changes where existing packages are looked up.
    /// </summary>
    public class FSTestingPaperPackageDirectoryInfo : TestingPaperPackageDirectoryInfoBase
    {
        #region Const

        /// <summary>
        /// 资源包中Profiles文件夹名称
        /// </summary>
        public const string DIR_NAME_TESTING_PAPER_PROFILES = "Profiles";
        /// <summary>
        /// 资源包中Items文件夹名称
        /// </summary>
        public const string DIR_NAME_TESTING_PAPER_ITEMS = "Items";
        /// <summary>
        /// 资源包中Resources文件夹名称
        /// </summary>
        public const string DIR_NAME_TESTING_PAPER_RESOURCES = "Resources";
        /// <summary>
        /// 资源包中Pages文件夹名称
        /// </summary>
        public const string DIR_NAME_TESTING_PAPER_PAGES = "Pages";
        /// <summary>
        /// 资源包中DisplayViews文件夹名称
        /// </summary>
        public const string DIR_NAME_TESTING_PAPER_DISPLAYVIEWS = "DisplayViews";
        /// <summary>
        /// 资源包中Libraries文件夹名称
        /// </summary>
        public const string DIR_NAME_TESTING_PAPER_LIBRARIES = "Libraries";

        /// <summary>
        /// 资源包中Profiles/paper.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE = "paper.xml";
        /// <summary>
        /// 资源包中Profiles/paper_struct.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_STRUCT = "paper_struct.xml";
        /// <summary>
        /// 资源包中Profiles/paper_page.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_PAGE = "paper_page.xml";
        /// <summary>
        /// 资源包中Profiles/paper_timing.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_TIMING = "paper_timing.xml";
        /// <summary>
        /// 资源包中Profiles/paper_timeline.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_TIMELINE = "paper_timeline.xml";
        /// <summary>
        /// 资源包中Profiles/paper_relation.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_RELATION = "paper_relation.xml";
        /// <summary>
        /// 资源包中Profiles/paper_sn.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_SN = "paper_sn.xml";
        /// <summary>
        /// 资源包中Profiles/paper_mark.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_MARK = "paper_mark.xml";
        /// <summary>
        /// 资源包中Profiles/paper_item.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_ITEM = "paper_item.xml";
        /// <summary>
        /// 资源包中Profiles/paper_displayview.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_DISPLAYVIEW = "paper_displayview.xml";
        /// <summary>
        /// 资源包中Profiles/paper_setting.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_SETTING = "paper_setting.xml";
        /// <summary>
        /// 资源包中Profiles/paper_uisectionsheet.xml文件名称
        /// </summary>
        public const string FILE_NAME_TESTING_PAPER_PROFILE_UI_SECTION_SHEET = "paper_uisectionsheet.xml";

        #endregion

        #region 属性

        /// <summary>
        /// The paper folder root, which is the only state this class keeps.
        /// </summary>
        private string _PaperDirPath;

        public string PaperDirPath
        {
            get { return _PaperDirPath; }
            set { _PaperDirPath = value; }
        }

        #endregion

        #region 构造器

        /// <summary>
        /// Stores the root as given, without normalising it or checking it on disk.
        /// </summary>
        public FSTestingPaperPackageDirectoryInfo(string paperDirPath)
        {
            PaperDirPath = paperDirPath;
        }

        #endregion

        #region GetDirPath

        /// <summary>
        /// Every other path in this class is built from this value.
        /// </summary>
        public override string GetDirPath()
        {
            return PaperDirPath;
        }

        #endregion

        #region Items文件夹及各信息项文件夹

        public override string GetItemsDirPath()
        {
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_PAPER_ITEMS);
        }

        /// <summary>
        /// For example, root D:\P and itemSID I7 give D:\P\Items\I7.
        /// </summary>
        public override string GetItemDirPath(string itemSID)
        {
            return Path.Combine(GetItemsDirPath(), itemSID);
        }

        /// <summary>
        /// Each subfolder name under Items is taken as one item SID. The set of items is therefore
        /// whatever folders exist on disk, not a list kept in a profile.
        /// </summary>
        public override IEnumerable<string> GetItemSIDs()
        {
            return FileHelper.GetSubDirNames(GetItemsDirPath());
        }

        #endregion

        #region 信息项资源文件夹及文件路径

        /// <summary>
        /// 获取各信息项资源文件目录物理路径
        /// </summary>
        public override string GetItemResourceDirPath(string itemSID, string itemResourceSID)
        {
            // Path.Combine takes three parts here. Item I7 and resource SID R2 give
            // <root>\Items\I7\R2, a folder nested inside the item's folder.
            return Path.Combine(GetItemsDirPath(), itemSID, itemResourceSID);
        }

        /// <summary>
        /// 获取信息项中的特定的一个资源文件物理路径
        /// </summary>
        /// <param name="itemSID"></param>
        /// <param name="resourceNaming"></param>
        /// <returns></returns>
        public override string GetItemResourcePath(string itemSID, ResourceNamingBase resourceNaming)
        {
            // Unlike GetItemResourceDirPath, this puts the file directly in the item folder.
            // Naming text res.png for item I7 gives <root>\Items\I7\res.png.
            return Path.Combine(GetItemDirPath(itemSID), resourceNaming.FormatNamingText());
        }

        #endregion

        #region 试卷资源文件夹及文件路径

        /// <summary>
        /// 获取试卷资源文件夹物理路径
        /// </summary>
        /// <returns></returns>
        public override string GetResourcesDirPath()
        {
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_PAPER_RESOURCES);
        }

        /// <summary>
        /// 获取试卷资源文件物理路径
        /// </summary>
        /// <param name="resourceNaming"></param>
        /// <returns></returns>
        public override string GetResourcePath(ResourceNamingBase resourceNaming)
        {
            // The file name comes entirely from the naming object's FormatNamingText.
            return Path.Combine(GetResourcesDirPath(), resourceNaming.FormatNamingText());
        }

        public override IEnumerable<ResourceNamingBase> GetResourceNamings()
        {
            List<ResourceNamingBase> resourceNamings = new List<ResourceNamingBase>();
            // A missing Resources folder returns an empty list, and FileHelper is not called.
            if (!System.IO.Directory.Exists(GetResourcesDirPath()))
            {
                return resourceNamings;
            }
            foreach (FileInfo fileInfo in FileHelper.GetSubFileInfos(GetResourcesDirPath()))
            {
                // The naming is rebuilt by splitting the file name at its last dot. For example,
                // a.b.png becomes the name a.b and the extension .png, with the leading dot kept
                // as FileInfo.Extension returns it.
                resourceNamings.Add(
                    SIDResourceFileNaming.Make(Path.GetFileNameWithoutExtension(fileInfo.FullName), fileInfo.Extension));
            }
            return resourceNamings;
        }

        public override IEnumerable<string> GetResourcePaths()
        {
            List<string> filePaths = new List<string>();
            // A missing Resources folder returns an empty list instead of failing.
            if (!System.IO.Directory.Exists(GetResourcesDirPath()))
            {
                return filePaths;
            }
            foreach (FileInfo fileInfo in FileHelper.GetSubFileInfos(GetResourcesDirPath()))
            {
                // Adds absolute paths in the order that FileHelper.GetSubFileInfos returns the
                // files.
                filePaths.Add(fileInfo.FullName);
            }
            return filePaths;
        }

        public override IDictionary<string, string> GetResourceNamePathMappings()
        {
            Dictionary<string, string> resourceNamePathMappings = new Dictionary<string, string>();
            // A missing Resources folder returns an empty dictionary.
            if (!System.IO.Directory.Exists(GetResourcesDirPath()))
            {
                return resourceNamePathMappings;
            }

            foreach (var fileInfo in FileHelper.GetSubFileInfos(GetResourcesDirPath()))
            {
                // Keys are bare file names including the extension, so logo.png maps to
                // <root>\Resources\logo.png. File names within one folder are distinct, so Add
                // does not meet a duplicate key.
                var resourceName = Path.GetFileName(fileInfo.FullName);
                resourceNamePathMappings.Add(resourceName, fileInfo.FullName);
            }

            return resourceNamePathMappings;
        }

        #endregion

        #region Pages文件夹及各页面文件夹

        public override string GetPagesDirPath()
        {
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_PAPER_PAGES);
        }

        public override string GetPageDirPath(string pageSID)
        {
            // For example, root D:\P and pageSID G1 give D:\P\Pages\G1.
            return Path.Combine(GetPagesDirPath(), pageSID);
        }

        public override IEnumerable<string> GetPageSIDs()
        {
            // Page SIDs are simply the names of the subfolders under Pages.
            return FileHelper.GetSubDirNames(GetPagesDirPath());
        }

        #endregion

        #region DisplayViews文件夹

        public override string GetDisplayViewsDirPath()
        {
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_PAPER_DISPLAYVIEWS);
        }

        #endregion

        #region 各配置文件

        #region Profiles文件夹路径

        public override string GetProfilesDirPath()
        {
            // All profile paths below are files directly inside this folder.
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_PAPER_PROFILES);
        }

        #endregion

        #region 各配置文件物理路径

        /// <summary>
        /// Each profile getter joins one fixed file name to the Profiles folder. For example, root
        /// D:\P gives D:\P\Profiles\paper.xml here.
        /// </summary>
        public override string GetPaperProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE);
        }

        public override string GetPaperStructProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_STRUCT);
        }

        public override string GetPaperPageProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_PAGE);
        }

        public override string GetPaperTimingProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_TIMING);
        }

        public override string GetPaperTimelineProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_TIMELINE);
        }

        public override string GetPaperRelationProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_RELATION);
        }

        public override string GetPaperSNProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_SN);
        }

        public override string GetPaperMarkProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_MARK);
        }

        public override string GetPaperItemProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_ITEM);
        }

        public override string GetPaperDisplayViewProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_DISPLAYVIEW);
        }

        public override string GetPaperSettingProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_SETTING);
        }

        public override string GetPaperUISectionSheetProfilePath()
        {
            return Path.Combine(GetProfilesDirPath(), FILE_NAME_TESTING_PAPER_PROFILE_UI_SECTION_SHEET);
        }

        #endregion

        #endregion

        #region Libraries文件夹

        public override string GetLibrariesDirPath()
        {
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_PAPER_LIBRARIES);
        }

        #endregion
    }
}
