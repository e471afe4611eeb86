/*
 * Gives access to one testing package folder. Assessment profiles are read and written through
 * ProfileFacade, at paths that DirectoryInfo computes from an assessment SID. For each assessment
 * paper, the class returns an FSTestingPaperPackageDirectory rooted at the folder DirectoryInfo
 * gives for that assessment and paper. Create is the entry point that makes the root folder first;
 * the constructors only wrap paths.
 */
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Profile;
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Support.Functions;
using TelleRio.Biz.Contract.Directory.Testing.FileService;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem
{
    public class FSTestingPackageDirectory : FSDirectoryBase, ITestingPackageDirectory
    {
        #region 构造器

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders. The existence check
        /// only skips the call when the folder is already there.
        /// </summary>
        public static FSTestingPackageDirectory Create(string testingDirPath, IIdentifierFormatter identifierFormatter)
        {
            if (!System.IO.Directory.Exists(testingDirPath))
            {
                System.IO.Directory.CreateDirectory(testingDirPath);
            }

            return new FSTestingPackageDirectory(testingDirPath, identifierFormatter);
        }

        #endregion

        #region 属性

        private FSTestingPackageDirectoryInfo _DirectoryInfo;

        public FSTestingPackageDirectoryInfo DirectoryInfo
        {
            get { return _DirectoryInfo; }
            set { _DirectoryInfo = value; }
        }

        #endregion

        #region 构造器

        public FSTestingPackageDirectory(FSTestingPackageDirectoryInfo directoryInfo)
        {
            DirectoryInfo = directoryInfo;
        }

        public FSTestingPackageDirectory(string testingDirPath, IIdentifierFormatter identifierFormatter)
            : this(new FSTestingPackageDirectoryInfo(testingDirPath, identifierFormatter))
        {

        }
        #endregion

        #region Base Methods ... ...

        /// <summary>
        /// Meets the base class contract by reading the root from the same DirectoryInfo that the
        /// interface exposes.
        /// </summary>
        public override string GetDirPath()
        {
            return GetDirectoryInfo().GetDirPath();
        }

        #endregion

        #region ITestingPackageDirectory 成员

        public TestingPackageDirectoryInfoBase GetDirectoryInfo()
        {
            return DirectoryInfo;
        }

        #region 试卷并目录处理

        public TransferAssessment LoadAssessment(string assessmentSID)
        {
            // Each assessment has its own profile file, chosen by assessmentSID. Saving to the
            // same SID overwrites that file's location rather than adding a new one.
            return ProfileFacade.LoadAssessmentFromFile(DirectoryInfo.GetAssessmentProfilePath(assessmentSID));
        }

        public void SaveAssessment(string assessmentSID, TransferAssessment assessment)
        {
            FSDirectory.EnsureExsits(DirectoryInfo.GetAssessmentProfilesDirPath(assessmentSID));
            ProfileFacade.SaveAssessmentToFile(DirectoryInfo.GetAssessmentProfilePath(assessmentSID), assessment);
        }

        public ITestingPaperPackageDirectory GetTestingPaperPackageDirectory(string assessmentSID, string paperSID)
        {
            // Builds a new paper directory object over the assessment's paper folder on each call,
            // after making sure the paper's Profiles folder exists so its profiles can be saved.
            var paperDirInfo = new FSTestingPaperPackageDirectoryInfo(DirectoryInfo.GetAssessmentPaperDirPath(assessmentSID, paperSID));
            FSDirectory.EnsureExsits(paperDirInfo.GetProfilesDirPath());
            return new FSTestingPaperPackageDirectory(paperDirInfo);
        }

        public ITestingPaperPackageDirectory GetTestingPaperPackageDirWithNotEnsure(string assessmentSID, string paperSID)
        {
            // Builds the same object as GetTestingPaperPackageDirectory, without touching the
            // disk.
            return new FSTestingPaperPackageDirectory(new FSTestingPaperPackageDirectoryInfo(DirectoryInfo.GetAssessmentPaperDirPath(assessmentSID, paperSID)));
        }
        #endregion

        #endregion
    }
}
