/*
 * Lays out one reply package folder. Under the root sits a Papers folder, and under it one folder
 * per apply-assessment paper, named by Identifier.GetDigest of the paper SID. Each paper folder
 * holds the upload manifest plus Responses, Resources and PageDisplayViews folders. Absolute paths
 * start from GetDirPath, while the Rela methods build the same tail starting from Papers, so
 * joining the root with a relative result gives the matching absolute path. Resource and page view
 * files take their names from ResourceNamingBase.FormatNamingText, and
 * FSTestingCandidateReplyDirectoryInfo maps one candidate's reply folder to per-apply folders
 * named by the digest of the apply SID.
 */
using System.IO;
using TelleRio.Biz.Model.Resource;

namespace TelleRio.Biz.Contract.Directory.Testing.Reply.Extends.FileSystem
{
    /// <summary>
    /// 测评回复包目录信息的文件系统实现。
    /// </summary>
    public class FSTestingReplyPackageDirectoryInfo : TestingReplyPackageDirectoryInfoBase
    {
        /// <summary>
        /// 回复试卷包的目录名常量。
        /// </summary>
        public const string DIR_NAME_REPLY_PAPERS = "Papers";

        /// <summary>
        /// 学生回复数据目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_CAPTURE_RESPONSES = "Responses";

        /// <summary>
        /// 受测人回复资源数据目录的目录名常量。
        /// </summary>
        public const string DIR_NAME_CAPTURE_RESOURCES = "Resources";

        /// <summary>
        /// 受测人回复页面目录名(例如：HC01.jpg、HC02.jpg、HC03.jpg)
        /// </summary>
        public const string DIR_NAME_CAPTURE_PAGE_DISPLAY_VIEWS = "PageDisplayViews";

        /// <summary>
        /// 受测回复数据文件系统数据库数据备份文件名常量(包含扩展名：'.db')。
        /// </summary>
        public const string FILE_NAME_CAPTURE_RESPONSE_BACKUP = "response_backup.db";

        /// <summary>
        /// 上传清单名常量(包含扩展名：'.xml')。
        /// </summary>
        public const string FILE_NAME_UPLOAD_MANIFEST = "upload_manifest.xml";

        /// <summary>
        /// 使用指定的<c>测评回复包目录路径</c>，创建<c>测评回复包目录信息</c>对象的新实例。
        /// </summary>
        /// <param name="testingReplyDirPath">指定的<c>测评回复包目录路径</c>路径。</param>
        public FSTestingReplyPackageDirectoryInfo(string testingReplyDirPath)
        { this.TestingReplyDirPath = testingReplyDirPath; }

        private string y;

        /// <summary>
        ///  获取或设置测评回复包目录路径。
        ///  <value>测评回复包目录路径。</value>
        /// </summary>
        public string TestingReplyDirPath
        {
            get { return this.y; }
            set { this.y = value; }
        }

        #region ITestingReplyPackageDirectoryInfo 成员
        /// <summary>
        /// 获取测评回复包目录。
        /// </summary>
        /// <returns>返回测评回复包目录。</returns>
        public override string GetDirPath()
        {
            // Stored path, returned as is. Every absolute path below is built from it, so a null
            // root makes them throw ArgumentNullException from Path.Combine.
            return this.TestingReplyDirPath;
        }

        /// <summary>
        /// 获取回复试卷的目录的路径。
        /// </summary>
        /// <returns>返回回复试卷的目录路径。</returns>
        public override string GetPapersDirPath()
        {
            // With root R this is R\Papers; every per-paper absolute path starts here.
            return Path.Combine(this.GetDirPath(), FSTestingReplyPackageDirectoryInfo.DIR_NAME_REPLY_PAPERS);
        }

        /// <summary>
        /// Relative counterpart of GetPapersDirPath: Path.Combine with a single part returns it
        /// unchanged, so the result is just "Papers". The method is public but not an override, so
        /// it is reachable only through this concrete type.
        /// </summary>
        public string GetPapersRelaDirPath()
        {
            return Path.Combine(FSTestingReplyPackageDirectoryInfo.DIR_NAME_REPLY_PAPERS);
        }

        /// <summary>
        /// 指定的<c>报考版本的试卷的SID</c>，获取回复数据上传封包清单文件的路径。
        /// </summary>
        /// <returns>返回回复数据上传封包清单文件的路径。</returns>
        public override string GetUploadManifestPath(string applyAssessmentPaperSID)
        {
            return Path.Combine(this.GetPapersDirPath(),TelleRio.Infrastructure.DataType.Identifier.GetDigest(applyAssessmentPaperSID),
                FSTestingReplyPackageDirectoryInfo.FILE_NAME_UPLOAD_MANIFEST);
        }

        /// <summary>
        ///  指定的<c>报考版本的试卷的SID</c>，获取回复数据目录的路径。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的报考版本的试卷SID。</param>
        /// <returns>回复数据目录的路径。</returns>
        public override string GetCaptureResponsesDirPath(string applyAssessmentPaperSID)
        {
            // Gives R\Papers\D\Responses for digest D. The Papers-plus-digest prefix is built
            // separately in each per-paper method here, so the methods agree only while each keeps
            // the same join.
            return Path.Combine(this.GetPapersDirPath(), TelleRio.Infrastructure.DataType.Identifier.GetDigest(applyAssessmentPaperSID),
                FSTestingReplyPackageDirectoryInfo.DIR_NAME_CAPTURE_RESPONSES);
        }

        /// <summary>
        /// 指定的<c>报考版本的试卷的SID</c>，获取回复数据备份文件的绝对路径。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的报考版本的试卷SID。</param>
        /// <returns>回复数据备份文件的绝对路径。</returns>
        public override string GetCaptureResponseBackupPath(string applyAssessmentPaperSID)
        {
            // Built from GetCaptureResponsesDirPath, so the backup file always sits inside the
            // Responses folder, at R\Papers\D\Responses\response_backup.db.
            return Path.Combine(this.GetCaptureResponsesDirPath(applyAssessmentPaperSID),
            FSTestingReplyPackageDirectoryInfo.FILE_NAME_CAPTURE_RESPONSE_BACKUP);
        }

        /// <summary>
        /// 指定的<c>报考版本的试卷的SID</c>，获取回复资源数据目录的路径。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的报考版本的试卷SID。</param>
        /// <returns>回复资源数据目录的路径。</returns>
        public override string GetCaptureResourcesDirPath(string applyAssessmentPaperSID)
        {
            // Gives R\Papers\D\Resources; the matching relative form from
            // GetCaptureResourcesRelaDirPath is Papers\D\Resources.
            return Path.Combine(this.GetPapersDirPath(), TelleRio.Infrastructure.DataType.Identifier.GetDigest(applyAssessmentPaperSID),
                FSTestingReplyPackageDirectoryInfo.DIR_NAME_CAPTURE_RESOURCES);
        }

        /// <summary>
        /// 指定的报考版本的试卷SID，获取相对于考试资源包目录的资源目录路径。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的报考版本的试卷SID。</param>
        /// <returns>相对于考试资源包目录的资源目录路径。</returns>
        public string GetCaptureResourcesRelaDirPath(string applyAssessmentPaperSID)
        {
            // Builds the same tail as GetCaptureResourcesDirPath but starts from
            // GetPapersRelaDirPath. The result has no root and can be joined onto any package root
            // to get the absolute path.
            return Path.Combine(this.GetPapersRelaDirPath(), TelleRio.Infrastructure.DataType.Identifier.GetDigest(applyAssessmentPaperSID),
                FSTestingReplyPackageDirectoryInfo.DIR_NAME_CAPTURE_RESOURCES);
        }

        /// <summary>
        /// 指定的<c>报考版本的试卷的SID</c>和<c>指定的资源文件文件名称标识对象</c>，获取资源文件的绝对路径。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的报考版本的试卷SID。</param>
        /// <param name="resourceNaming">资源文件文件名称标识对象。</param>
        /// <returns>资源文件的绝对路径。</returns>
        public override string GetCaptureResourcePath(string applyAssessmentPaperSID, ResourceNamingBase resourceNaming)
        {
            // The file name comes entirely from FormatNamingText; a null resourceNaming throws
            // NullReferenceException before Path.Combine runs.
            return Path.Combine(GetCaptureResourcesDirPath(applyAssessmentPaperSID), resourceNaming.FormatNamingText());
        }

        /// <summary>
        /// 指定的<c>报考版本的试卷的SID</c>，获取测评回复包中受测人回复培训考试内容呈现视图在硬盘存储的目录的绝对路径。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的报考版本的试卷SID。</param>
        /// <returns>受测人回复培训考试内容呈现视图在硬盘存储的目录的绝对路径。</returns>
        public override string GetCapturePageDisplayViewsDirPath(string applyAssessmentPaperSID)
        {
            // Page view files go in R\Papers\D\PageDisplayViews, a sibling of Responses and
            // Resources within the same paper folder.
            return Path.Combine(this.GetPapersDirPath(), TelleRio.Infrastructure.DataType.Identifier.GetDigest(applyAssessmentPaperSID),
                FSTestingReplyPackageDirectoryInfo.DIR_NAME_CAPTURE_PAGE_DISPLAY_VIEWS);
        }

        /// <summary>
        /// 指定的<c>报考版本的试卷的SID</c>，获取相对于考试资源包目录的页面视图目录路径。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的报考版本的试卷SID。</param>
        /// <returns>相对于考试资源包目录的页面视图目录路径。</returns>
        public string GetCapturePageDisplayViewsRelaDirPath(string applyAssessmentPaperSID)
        {
            // Relative counterpart Papers\D\PageDisplayViews, which matches the absolute path once
            // joined with the package root.
            return Path.Combine(this.GetPapersRelaDirPath(), TelleRio.Infrastructure.DataType.Identifier.GetDigest(applyAssessmentPaperSID),
                FSTestingReplyPackageDirectoryInfo.DIR_NAME_CAPTURE_PAGE_DISPLAY_VIEWS);
        }

        /// <summary>
        /// 指定的<c>报考版本的试卷的SID</c>和<c>指定的资源文件文件名称标识对象</c>，获取资源文件的绝对路径。
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的报考版本的试卷SID。</param>
        /// <param name="pageNaming">资源文件文件名称标识对象。</param>
        /// <returns>资源文件的绝对路径。</returns>
        public override string GetCapturePageDisplayViewPath(string applyAssessmentPaperSID, ResourceNamingBase pageNaming)
        {
            // Uses the same naming scheme as GetCaptureResourcePath but in the page views folder,
            // so a naming object passed to both yields the same file name in two sibling folders.
            // A null pageNaming throws NullReferenceException.
            return Path.Combine(GetCapturePageDisplayViewsDirPath(applyAssessmentPaperSID), pageNaming.FormatNamingText());
        }
        #endregion
    }
    /// <summary>
    /// 个人测评回复目录信息的文件系统实现。
    /// </summary>
    public class FSTestingCandidateReplyDirectoryInfo : TestingCandidateReplyDirectoryInfoBase
    {
        /// <summary>
        /// 使用指定的<c>个人回复数据目录路径</c>，创建<c>个人测评回复目录信息</c>对象的新实例。
        /// </summary>
        /// <param name="testingCandidateReplyDirPath">指定的<c>个人根目录路径</c>路径。</param>
        public FSTestingCandidateReplyDirectoryInfo(string testingCandidateReplyDirPath)
        { this.TestingCandidateReplyDirPath = testingCandidateReplyDirPath; }

        private string z;
        /// <summary>
        ///  获取或设置测评目录路径。
        ///  <value>测评目录路径。</value>
        /// </summary>
        public string TestingCandidateReplyDirPath
        {
            get { return this.z; }
            set { this.z = value; }
        }

        #region TestingCandidateReplyDirectoryInfoBase 成员
        /// <summary>
        /// 获取个人测评回复数据目录路径。
        /// </summary>
        /// <returns>返回个人测评回复数据目录路径。</returns>
        public override string GetDirPath()
        {
            return this.TestingCandidateReplyDirPath;
        }

        /// <summary>
        /// 获取个人<c>报考版本数据目录</c>。
        /// </summary>
        /// <param name="applyAssessment">指定的课程版本SID。</param>
        /// <returns>返回个人<c>报考版本数据目录</c>。</returns>
        public override string GetTestingReplyDirPath(string applyAssessment)
        {
            // For apply SID A this is the candidate folder joined with GetDigest(A). That is the
            // same name FSTestingReplySpaceDirectoryInfo.GetTestingReplyPackageDirPath uses, so
            // the two classes agree on where an apply folder sits.
            return Path.Combine(this.GetDirPath(), TelleRio.Infrastructure.DataType.Identifier.GetDigest(applyAssessment));
        }
        #endregion
    }
}
