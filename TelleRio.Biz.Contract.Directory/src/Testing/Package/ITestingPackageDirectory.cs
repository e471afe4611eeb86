/*
 * Contracts for a test package folder. It loads and saves the TransferAssessment for an assessment
 * SID. It opens paper folders keyed by assessment and paper SID, with or without the existence
 * check. The provider contract lets its holder open a package folder with no arguments.
 */
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Page;
using static TelleRio.Biz.Model.Paper.Page.PageFamily;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.Setting;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Position;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Mark;
using static TelleRio.Biz.Model.Item.ItemFamily;

namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public interface ITestingPackageDirectory
	{
		TestingPackageDirectoryInfoBase GetDirectoryInfo();

        /// <summary>
        /// Load and save are paired by assessment SID: SaveAssessment stores under the SID that
        /// LoadAssessment reads.
        /// </summary>
        TransferAssessment LoadAssessment(string assessmentSID);
        void SaveAssessment(string assessmentSID, TransferAssessment assessment);

        /// <summary>
        /// Takes the assessment SID as well as the paper SID, so a paper is addressed inside its
        /// assessment.
        /// </summary>
        ITestingPaperPackageDirectory GetTestingPaperPackageDirectory(string assessmentSID, string paperSID);

        /// <summary>
        /// 获取试卷目录 (从磁盘目录中获取时不确认目录存在)
        /// </summary>
        /// <param name="paperSID"></param>
        /// <returns></returns>
        ITestingPaperPackageDirectory GetTestingPaperPackageDirWithNotEnsure(string assessmentSID, string paperSID);
    }

    public interface ITestingPackageDirectoryProvider
    {
        ITestingPackageDirectory GetTestingPackageDirectory();
    }
}
