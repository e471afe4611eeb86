/*
 * Abstract contracts for the reply side: a reply package folder with one folder per
 * apply-assessment paper (upload manifest, captured responses, resources and page display views),
 * a reply space holding a folder per candidate and apply-assessment, and one candidate's reply
 * folder.
 */
using TelleRio.Biz.Model.Resource;

namespace TelleRio.Biz.Contract.Directory.Testing.Reply
{
    public abstract class TestingReplyPackageDirectoryInfoBase
    {
        public abstract string GetDirPath();

        public abstract string GetPapersDirPath();

        public abstract string GetUploadManifestPath(string applyAssessmentPaperSID);

        public abstract string GetCaptureResponsesDirPath(string applyAssessmentPaperSID);

        public abstract string GetCaptureResponseBackupPath(string applyAssessmentPaperSID);

        public abstract string GetCaptureResourcesDirPath(string applyAssessmentPaperSID);

        public abstract string GetCaptureResourcePath(string applyAssessmentPaperSID, ResourceNamingBase resourceNaming);

        public abstract string GetCapturePageDisplayViewsDirPath(string applyAssessmentPaperSID);

        public abstract string GetCapturePageDisplayViewPath(string applyAssessmentPaperSID, ResourceNamingBase pageNaming);
    }

    public abstract class TestingReplySpaceDirectoryInfoBase
    {
        public abstract string GetDirPath();

        public abstract string GetTestingCandidateReplyDirPath(string candidate);

        public abstract string GetTestingReplyPackageDirPath(string candidate, string applyAssessment);
    }

    public abstract class TestingCandidateReplyDirectoryInfoBase
    {
        public abstract string GetDirPath();

        public abstract string GetTestingReplyDirPath(string applyAssessment);
    }
}
