/*
 * Abstract contract for one candidate's client folder: a photo space, a reply space with a folder
 * per assessment, and a package space where each assessment has packaging, unpackaging and data
 * package folders.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Client
{
    public abstract class TestingClientCandidateDirectoryInfoBase
    {
        public abstract string GetDirPath();

        public abstract string GetPhotoSpaceDirPath();

        public abstract string GetReplySpaceDirPath();
        public abstract string GetReplyApplyDirPath(string applyAssessmentSID);

        public abstract string GetPackageSpaceDirPath();
        public abstract string GetPackageApplyDirPath(string applyAssessmentSID);
        public abstract string GetApplyPackagingDirPath(string applyAssessmentSID);
        public abstract string GetApplyUnPackagingDirPath(string applyAssessmentSID);
        /// <summary>
        /// The data package folder is named by the caller's data package name, inside a given
        /// assessment.
        /// </summary>
        public abstract string GetApplyDataPackageDirPath(string applyAssessmentSID, string dataPackageName);
    }
}
