/*
 * File-system layout of one testing package: a Profiles folder and a TempDisplayViews folder under
 * the root, and an Assessments folder with one folder per assessment, named by the formatted
 * assessment SID. Each assessment folder holds Profiles\assessment.xml, a Papers folder with one
 * folder per paper (named by the formatted paper SID) and a DataPackage folder with the data
 * package file. The listing methods read the folder names back from disk; all other methods only
 * compute strings.
 */
using System.Collections.Generic;
using System.IO;

using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem
{
    public class FSTestingPackageDirectoryInfo : TestingPackageDirectoryInfoBase
    {
        public const string DIR_NAME_TESTING_PROFILES = "Profiles";

        public const string DIR_NAME_TESTING_TEMP_DISPLAYVIEWS = "TempDisplayViews";

        public const string DIR_NAME_TESTING_ASSESSMENTS = "Assessments";

        public const string DIR_NAME_TESTING_ASSESSMENT_PROFILES = "Profiles";

        public const string DIR_NAME_TESTING_ASSESSMENT_PAPERS = "Papers";

        public const string DIR_NAME_TESTING_ASSESSMENT_DATA_PACKAGE = "DataPackage";

        public const string FILE_NAME_TESTING_ASSESSMENT_PROFILE = "assessment.xml";

        public const string FILE_NAME_TESTING_ASSESSMENT_DATA_PACKAGE = "data_package.db";

        public FSTestingPackageDirectoryInfo(string testingDirPath, IIdentifierFormatter identifierFormatter)
        {
            this.TestingDirPath = testingDirPath;
            this.IdentifierFormatter = identifierFormatter;
        }

        public string TestingDirPath { get; set; }

        public IIdentifierFormatter IdentifierFormatter { get; set; }

        protected virtual string FormatSID(string sid)
        {
            return this.IdentifierFormatter.FormatSID(sid);
        }

        private static IEnumerable<string> GetSubDirNames(string dirPath)
        {
            return System.IO.Directory.Exists(dirPath) ? FileHelper.GetSubDirNames(dirPath) : new List<string>();
        }

        public override string GetDirPath()
        {
            return this.TestingDirPath;
        }

        public override string GetProfilesDirPath()
        {
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_PROFILES);
        }

        public override string GetTempDisplayViewsDirPath()
        {
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_TEMP_DISPLAYVIEWS);
        }

        public override string GetAssessmentsDirPath()
        {
            return Path.Combine(GetDirPath(), DIR_NAME_TESTING_ASSESSMENTS);
        }

        public override string GetAssessmentDirPath(string assessmentSID)
        {
            return Path.Combine(GetAssessmentsDirPath(), FormatSID(assessmentSID));
        }

        /// <summary>
        /// The names of the assessment folders, which are the formatted SIDs.
        /// </summary>
        public override IEnumerable<string> GetAssessmentSIDs()
        {
            return GetSubDirNames(GetAssessmentsDirPath());
        }

        public override string GetAssessmentProfilesDirPath(string assessmentSID)
        {
            return Path.Combine(GetAssessmentDirPath(assessmentSID), DIR_NAME_TESTING_ASSESSMENT_PROFILES);
        }

        public override string GetAssessmentProfilePath(string assessmentSID)
        {
            return Path.Combine(GetAssessmentProfilesDirPath(assessmentSID), FILE_NAME_TESTING_ASSESSMENT_PROFILE);
        }

        public override string GetAssessmentPapersDirPath(string assessmentSID)
        {
            return Path.Combine(GetAssessmentDirPath(assessmentSID), DIR_NAME_TESTING_ASSESSMENT_PAPERS);
        }

        public override string GetAssessmentPaperDirPath(string assessmentSID, string paperSID)
        {
            return Path.Combine(GetAssessmentPapersDirPath(assessmentSID), FormatSID(paperSID));
        }

        public override TestingPaperPackageDirectoryInfoBase GetAssessmentPaperDirInfo(string assessmentSID, string paperSID)
        {
            return new FSTestingPaperPackageDirectoryInfo(GetAssessmentPaperDirPath(assessmentSID, paperSID));
        }

        /// <summary>
        /// The names of the assessment's paper folders, which are the formatted SIDs.
        /// </summary>
        public override IEnumerable<string> GetAssessmentPaperSIDs(string assessmentSID)
        {
            return GetSubDirNames(GetAssessmentPapersDirPath(assessmentSID));
        }

        public override string GetAssessmentDataPackageDirPath(string assessmentSID)
        {
            return Path.Combine(GetAssessmentDirPath(assessmentSID), DIR_NAME_TESTING_ASSESSMENT_DATA_PACKAGE);
        }

        public override string GetAssessmentDataPackageFilePath(string assessmentSID)
        {
            return Path.Combine(GetAssessmentDataPackageDirPath(assessmentSID), FILE_NAME_TESTING_ASSESSMENT_DATA_PACKAGE);
        }
    }
}
