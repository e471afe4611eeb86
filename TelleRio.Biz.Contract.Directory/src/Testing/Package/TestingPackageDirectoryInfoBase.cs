/*
 * Abstract contract for finding the parts of an unpacked testing package: its profiles and
 * temporary display views, and for each assessment its profile, its papers and its data package.
 * Callers ask for a path by assessment or paper SID. They can also list the SIDs present, so they
 * can walk assessments first and then papers. Lookups inside a single paper go through a separate
 * paper directory info object.
 */
using TelleRio.Biz.Contract.Directory.Common;
using TelleRio.Biz.Contract.Directory.Testing.FileService;
using System.Collections.Generic;

namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public abstract class TestingPackageDirectoryInfoBase
    {
        public abstract string GetDirPath();

        public abstract string GetProfilesDirPath();
        public abstract string GetTempDisplayViewsDirPath();

        public abstract string GetAssessmentsDirPath();

        public abstract string GetAssessmentDirPath(string assessmentSID);

        public abstract IEnumerable<string> GetAssessmentSIDs();

        public abstract string GetAssessmentProfilesDirPath(string assessmentSID);

        public abstract string GetAssessmentProfilePath(string assessmentSID);

        public abstract string GetAssessmentPapersDirPath(string assessmentSID);

        public abstract string GetAssessmentPaperDirPath(string assessmentSID, string paperSID);


        /// <summary>
        /// Returns the object that resolves paths inside one paper of one assessment.
        /// TestingPackageDirectoryQuery asserts the result is non-null before it reads any path
        /// from it.
        /// </summary>
        public abstract TestingPaperPackageDirectoryInfoBase GetAssessmentPaperDirInfo(string assessmentSID, string paperSID);

        public abstract IEnumerable<string> GetAssessmentPaperSIDs(string assessmentSID);


        public abstract string GetAssessmentDataPackageDirPath(string assessmentSID);

        public abstract string GetAssessmentDataPackageFilePath(string assessmentSID);
    }
}
