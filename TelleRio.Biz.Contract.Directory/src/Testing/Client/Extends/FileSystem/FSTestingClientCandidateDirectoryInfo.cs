/*
 * File-system layout of one candidate's client folder. Every path is built by combining short
 * fixed folder names under the candidate root. Assessment SIDs go through the identifier formatter
 * before they become folder names, so all per-assessment paths depend on that formatter. Nothing
 * here touches the disk. The packaging, unpackaging and data package paths nest under the
 * per-assessment package folder, so changing GetPackageApplyDirPath moves all of them.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem
{
    public class FSTestingClientCandidateDirectoryInfo : TestingClientCandidateDirectoryInfoBase
    {
        #region Constant

        public const string DIR_NAME_PHOTOSPACE = "PT_SP";

        public const string DIR_NAME_REPLYSPACE = "RP_SP";
        /// <summary>
        /// These two reply names are declared but not used by any method here.
        /// </summary>
        public const string DIR_NAME_REPLY_APPLY_CAPTURES = "RP_AL_CT";
        public const string DIR_NAME_REPLY_APPLY_RESPONSES = "RP_AL_RP";

        public const string DIR_NAME_PACKAGESPACE = "PG_SP";
        public const string DIR_NAME_PACKAGE_PACKAGING = "PG_PGI";
        public const string DIR_NAME_PACKAGE_UNPACKAGING = "PG_UPGI";

        #endregion


        public string ClientCandidateDirPath;
        /// <summary>
        /// Public field. A null formatter only fails when the first SID is formatted.
        /// </summary>
        public IIdentifierFormatter IdentifierFormatter;
        public FSTestingClientCandidateDirectoryInfo(string clientCandidateDirPath, IIdentifierFormatter identifierFormatter)
        {
            this.ClientCandidateDirPath = clientCandidateDirPath;
            this.IdentifierFormatter = identifierFormatter;
        }

        protected string CombinePath(params string[] paths)
        {
            return System.IO.Path.Combine(paths);
        }

        /// <summary>
        /// Virtual so that a subclass can change how SIDs become folder names without changing the
        /// formatter.
        /// </summary>
        protected virtual string FormatSID(string sid)
        {
            return this.IdentifierFormatter.FormatSID(sid);
        }

        public override string GetDirPath()
        {
            return this.ClientCandidateDirPath;
        }

        public override string GetPhotoSpaceDirPath()
        {
            return this.CombinePath(this.GetDirPath(), DIR_NAME_PHOTOSPACE);
        }

        public override string GetReplySpaceDirPath()
        {
            return this.CombinePath(this.GetDirPath(), DIR_NAME_REPLYSPACE);
        }
        public override string GetReplyApplyDirPath(string applyAssessmentSID)
        {
            // The folder name is whatever the formatter returns for the SID, not the raw SID.
            return this.CombinePath(this.GetReplySpaceDirPath(), FormatSID(applyAssessmentSID));
        }

        public override string GetPackageSpaceDirPath()
        {
            return this.CombinePath(this.GetDirPath(), DIR_NAME_PACKAGESPACE);
        }
        public override string GetPackageApplyDirPath(string applyAssessmentSID)
        {
            return this.CombinePath(this.GetPackageSpaceDirPath(), FormatSID(applyAssessmentSID));
        }
        public override string GetApplyPackagingDirPath(string applyAssessmentSID)
        {
            return this.CombinePath(this.GetPackageApplyDirPath(applyAssessmentSID), DIR_NAME_PACKAGE_PACKAGING);
        }
        public override string GetApplyUnPackagingDirPath(string applyAssessmentSID)
        {
            return this.CombinePath(this.GetPackageApplyDirPath(applyAssessmentSID), DIR_NAME_PACKAGE_UNPACKAGING);
        }
        public override string GetApplyDataPackageDirPath(string applyAssessmentSID, string dataPackageName)
        {
            // For root "C", assessment SID s and data package name "d", this gives
            // "C\PG_SP\f\PG_UPGI\d", where f is the formatted form of s. The package name is
            // combined as given, without formatting.
            return this.CombinePath(this.GetApplyUnPackagingDirPath(applyAssessmentSID), dataPackageName);
        }

    }
}
