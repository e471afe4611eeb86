/*
 * Stores and lists what was captured while a candidate answered a paper, all within one reply
 * folder: page display views saved as text files, captured resources, and a backup path for
 * captured responses. Every path comes from DirectoryInfo, keyed by the applied assessment paper
 * SID. This class adds the disk work: it creates folders before writing and returns empty lists
 * when a folder is missing. The listing methods return paths relative to the reply package, made
 * by joining DirectoryInfo's relative folder with each file name.
 */
using System.Collections.Generic;
using System.IO;
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Biz.Model.Resource;
using TelleRio.Support.Functions;
using TelleRio.Biz.Model.Assessment;

namespace TelleRio.Biz.Contract.Directory.Testing.Reply.Extends.FileSystem
{
    public class FSTestingReplyPackageDirectory : ITestingReplyPackageDirectory
    {
        #region 构造器

        public FSTestingReplyPackageDirectory(FSTestingReplyPackageDirectoryInfo directoryInfo)
        {
            DirectoryInfo = directoryInfo;
        }

        public FSTestingReplyPackageDirectory(string testingReplyDirPath)
            : this(new FSTestingReplyPackageDirectoryInfo(testingReplyDirPath))
        {

        }

        /// <summary>
        /// Creates the reply folder, and any missing parents, before wrapping it. The plain
        /// constructors never touch the disk.
        /// </summary>
        public static FSTestingReplyPackageDirectory Create(string testingReplyDirPath)
        {
            if (!System.IO.Directory.Exists(testingReplyDirPath))
            {
                System.IO.Directory.CreateDirectory(testingReplyDirPath);
            }

            return new FSTestingReplyPackageDirectory(testingReplyDirPath);
        }

        #endregion

        #region 属性

        public FSTestingReplyPackageDirectoryInfo DirectoryInfo
        {
            get;
            set;
        }

        #endregion

        #region ITestingReplyPackageDirectory 成员

        public TestingReplyPackageDirectoryInfoBase GetDirectoryInfo()
        {
            return DirectoryInfo;
        }

        public string EnsureCaptureResponseBackupPath(string applyAssessmentPaperSID)
        {
            //确保响应记录存档文件夹已被创建
            var captureResponsesDirPath = DirectoryInfo.GetCaptureResponsesDirPath(applyAssessmentPaperSID);
            // Creates this paper's capture-responses folder on demand before returning the backup
            // path. The backup file itself is not created here.
            captureResponsesDirPath = FSDirectory.EnsureExsits(captureResponsesDirPath);

            return DirectoryInfo.GetCaptureResponseBackupPath(applyAssessmentPaperSID);
        }

        public List<string> LoadCaptureResourceRelaPaths(string applyAssessmentPaperSID)
        {
            var captureResourcesDirPath = DirectoryInfo.GetCaptureResourcesDirPath(applyAssessmentPaperSID);

            var directoryInfo = new System.IO.DirectoryInfo(captureResourcesDirPath);

            var captureResourceRelaPaths = new List<string>();
            
            // A paper with no captured resources yet has no folder, and that case returns an empty
            // list instead of throwing.
            if (!directoryInfo.Exists)
            {
                return captureResourceRelaPaths;
            }

            //返回的相对路径文件夹
            var capturedPaperPageResourcesRelatDirPath = DirectoryInfo.GetCaptureResourcesRelaDirPath(applyAssessmentPaperSID);

            // Only files directly in the folder are listed, because EnumerateFiles defaults to the
            // top level. For example, relative folder X\Res and file a.png give X\Res\a.png.
            foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles())
            {
                captureResourceRelaPaths.Add(Path.Combine(capturedPaperPageResourcesRelatDirPath, fileInfo.Name));
            }

            return captureResourceRelaPaths;
        }

        public List<string> LoadCapturePageDisplayViewRelaPaths(string applyAssessmentPaperSID)
        {
            var capturePageDisplayViewsDirPath = DirectoryInfo.GetCapturePageDisplayViewsDirPath(applyAssessmentPaperSID);

            var directoryInfo = new System.IO.DirectoryInfo(capturePageDisplayViewsDirPath);

            var capturePageDisplayViewFilePaths = new List<string>();

            // A paper with no captured page views yet returns an empty list.
            if (!directoryInfo.Exists)
            {
                return capturePageDisplayViewFilePaths;
            }

            //返回的相对路径文件夹
            var capturePageDisplayViewsRelatDirPath = DirectoryInfo.GetCapturePageDisplayViewsRelaDirPath(applyAssessmentPaperSID);

            foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles())
            {
                capturePageDisplayViewFilePaths.Add(Path.Combine(capturePageDisplayViewsRelatDirPath, fileInfo.Name));
            }

            return capturePageDisplayViewFilePaths;
        }

        public string LoadCapturePageDisplayViewText(string applyAssessmentPaperSID, ResourceNamingBase pageNaming)
        {
            // Reads from the same path that SaveCapturePageDisplayViewText writes to, derived from
            // the paper SID and the page naming.
            return FileHelper.ReadText(DirectoryInfo.GetCapturePageDisplayViewPath(applyAssessmentPaperSID, pageNaming));
        }

        public void SaveCapturePageDisplayViewText(string applyAssessmentPaperSID, ResourceNamingBase pageNaming, string capturePageText)
        {
            //确保文件夹已被创建
            var capturePageDisplayViewDirPath = DirectoryInfo.GetCapturePageDisplayViewsDirPath(applyAssessmentPaperSID);
            // Creates the page-views folder first so the write below has a parent folder.
            FSDirectory.EnsureExsits(capturePageDisplayViewDirPath);

            var capturePath = DirectoryInfo.GetCapturePageDisplayViewPath(applyAssessmentPaperSID, pageNaming);

            // Removes any earlier capture for this page first, so the saved file holds only this
            // text.
            FileHelper.DeleteFile(capturePath);
            FileHelper.WriteText(capturePath, capturePageText);
        }

        #endregion
    }
}
