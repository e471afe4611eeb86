/*
 * Base layout for the file service area, split into a download space and an upload space. Download
 * holds account and candidate folders and a resource space, and upload holds a reply space. Every
 * path builds on a shorter one by adding a fixed folder name, and subclasses supply the joining
 * rule through CombinePaths. Candidate SIDs are combined as given, without formatting. The divide
 * list and segment paths are left abstract for subclasses.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.FileService
{
    public abstract class TestingFileServiceDirectoryInfoBase
    {
        #region Constant
        public const string DIR_NAME_DOWNLOAD_SPACE = "DownloadSpace";
        public const string DIR_NAME_TESTING_PACKAGES = "TestingPackages";

        public const string DIR_NAME_UPLOAD_SPACE = "UploadSpace";
        public const string DIR_NAME_REPLY_SPACE = "ReplySpace";

        public const string DIR_NAME_ACCOUNT_SPACE = "AccountSpace";
        public const string DIR_NAME_CANDIDATE_SPACE = "CandidateSpace";
        public const string DIR_NAME_CANDIDATE_SPACE_CANDIDATESID_PACKAGE = "Package";

        public const string DIR_NAME_CANDIDATE_ASSESSMENTS = "Assessments";
        public const string DIR_NAME_CANDIDATE_ASSESSMENT_PAPERS = "Papers";
        public const string DIR_NAME_CANDIDATE_ASSESSMENT_PAPER_CAPTURES = "Captures";

        public const string DIR_NAME_PHOTO_SPACE = "PhotoSpace";

        public const string DIR_NAME_RESOURCE_SPACE = "ResourceSpace";

        #endregion


        #region Property

        string _FileServiceDirPath;
        /// <summary>
        /// Virtual, so a subclass can compute the root instead of storing it. GetDirPath reads it
        /// on every call.
        /// </summary>
        public virtual string FileServiceDirPath
        {
            get { return _FileServiceDirPath; }
            set { _FileServiceDirPath = value; }
        }
        #endregion

        #region Constructor
        public TestingFileServiceDirectoryInfoBase(string fileServiceDirPath)
        {
            this.FileServiceDirPath = fileServiceDirPath;
        }
        #endregion

        #region Abstract

        /// <summary>
        /// Each path method here goes through this hook, so a subclass decides how segments are
        /// joined.
        /// </summary>
        protected abstract string CombinePaths(params string[] paths);
        #endregion

        #region Virtual

        public virtual string GetDirPath()
        {
            return this.FileServiceDirPath;
        }


        public virtual string GetDownloadSpaceDirPath()
        {
            return this.CombinePaths(this.GetDirPath(), DIR_NAME_DOWNLOAD_SPACE);
        }

        public virtual string GetUploadSpaceDirPath()
        {
            return this.CombinePaths(this.GetDirPath(), DIR_NAME_UPLOAD_SPACE);
        }




        /// <summary>
        /// This candidate space sits right under the root. The candidate space under download is a
        /// separate folder.
        /// </summary>
        public virtual string GetCandidateSpaceDirPath()
        {
            return this.CombinePaths(this.GetDirPath(), DIR_NAME_CANDIDATE_SPACE);
        }

        public virtual string GetCandidatePhotoSpaceDirPath()
        {
            return this.CombinePaths(GetCandidateSpaceDirPath(), DIR_NAME_PHOTO_SPACE);
        }

        public virtual string GetDownloadAccountSpaceDirPath()
        {
            return this.CombinePaths(this.GetDownloadSpaceDirPath(), DIR_NAME_ACCOUNT_SPACE);
        }

        /// <summary>
        /// For root "F" this gives "F\DownloadSpace\AccountSpace\CandidateSpace". The candidate
        /// space nests under the account space, not directly under the download space.
        /// </summary>
        public virtual string GetDownloadCandidateSpaceDirPath()
        {
            return this.CombinePaths(this.GetDownloadAccountSpaceDirPath(), DIR_NAME_CANDIDATE_SPACE);
        }

        /// <summary>
        /// The raw candidate SID becomes the folder name. For candidate "K1" the path is the
        /// download candidate space plus "K1".
        /// </summary>
        public virtual string GetDownloadCandidateDirPath(string candidateSID)
        {
            return this.CombinePaths(this.GetDownloadCandidateSpaceDirPath(), candidateSID);
        }

        public virtual string GetDownloadCandidatePackageDirPath(string candidateSID)
        {
            return this.CombinePaths(this.GetDownloadCandidateDirPath(candidateSID),DIR_NAME_CANDIDATE_SPACE_CANDIDATESID_PACKAGE );
        }
        /// <summary>
        /// Left abstract because these file names also depend on the assessment SID and a segment
        /// name, which the base layout does not define.
        /// </summary>
        public abstract string GetDownloadCandidatePackageDivideListPath(string candidateSID, string assessmentSID);
        public abstract string GetDownloadCandidatePackageSegmentPath(string candidateSID, string assessmentSID, string dataSegmentName);






        /// <summary>
        /// Resource package lists and packages share this one folder, so a list and a package with
        /// the same name get the same path.
        /// </summary>
        public virtual string GetDownloadResourceSpaceDirPath()
        {
            return this.CombinePaths(this.GetDownloadSpaceDirPath(), DIR_NAME_RESOURCE_SPACE);
        }

        private static string GetCandidatePaperCaptureResourceName(string resourceInfo)
        {
            return resourceInfo;
        }



        public virtual string GetDownloadResourcePackageListPath(string resourcePackageListName)
        {
            return this.CombinePaths(this.GetDownloadResourceSpaceDirPath(), resourcePackageListName);
        }

        public virtual string GetDownloadResourcePackagePath(string resourcePackageName)
        {
            return this.CombinePaths(this.GetDownloadResourceSpaceDirPath(), resourcePackageName);
        }

        /// <summary>
        /// For root "F" this gives "F\UploadSpace\ReplySpace".
        /// </summary>
        public virtual string GetUploadReplySpaceDirPath()
        {
            return this.CombinePaths(this.GetUploadSpaceDirPath(), DIR_NAME_REPLY_SPACE);
        }
        #endregion
    }
}
