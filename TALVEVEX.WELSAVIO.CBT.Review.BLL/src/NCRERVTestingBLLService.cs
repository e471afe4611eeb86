/*
 * Turns the current review context (user, paper, assessment) into the static testing-run contexts
 * that a real candidate session would use, so a reviewer can sit a paper. InitTesting fills host,
 * candidate, exam, testing, assessment and paper contexts in that order. It then deploys the paper
 * package from those contexts and reloads the running assessment. After that it resets the
 * external applications needed by each paper's items and preprocesses the package in the
 * candidate's folder. ClearTesting undoes the context part by nulling the selecting and running
 * values. Both methods work only through shared static contexts, so the most recent call wins.
 */
using static TelleRio.Biz.DataField.UsingState;
using TelleRio.Biz.Model.External.Application;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.Review.BLL.Service;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Directory;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using TelleRio.SubSystem.CBT.TestingRun.Host;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    //v2 专属
    public class NCRERVTestingBLLService
    {
        public NCRERVTestingBLLService()
        {

        }

        //1 组装考试环境
        //1.1  RV = RVContext.GetValidCurrent();
        //1.2 TRContext
        //    1.2.1  curHost
        //    1.2.2  curCandiate
        //    1.2.3  _TRExamContext
        //    1.2.4  _TRTestingContext
        //    1.2.5  _TRAssessmentContext
        //    1.2.6  _TRPaperContext
        //    1.2.7  _TRPackageContext
        //2. 生成试卷包
        //2.1 生成考生
        //2.2 试卷包考生文件夹生成
        //2.3 试卷包部署
        //2.4 试卷包文件系统 初始化 

        //1. rvsystem 直接运行，生成试卷包或者定位试卷包，启动考试
        public void InitTesting(bool option_coverCandidateFolder)
        {
            //1.1  RV = RVContext.GetValidCurrent()
            var rvuser = RVContext.GetValidCurrent().GetValidRVUser();
            // All three reads go through RVContext.GetValidCurrent(), so a user, a paper and an
            // assessment must already be chosen in the review context before testing can start.
            var rvpaper = RVContext.GetValidCurrent().GetValidRVPaper();
            var rvassessment = RVContext.GetValidCurrent().GetValidRVAssessment();

            //1.2.1 curHost
            TRHostContext._CurrentHostInfo = RVBLL.GetRVHostBLLService().GetLocalHostInfo();
            //1.2.2 TRCandidateContext curCandiate
            TRCandidateContext.Selecting.Candidate = new TRCandidate(
                    RVContext.GetValidCurrent().MakeTRCandidateSID(),
                    rvuser.GetName(),
                    rvuser.GetUsername(),
                    string.Empty,
                    string.Empty,
                    null);
            //1.2.3 
            TRExamContext.Selecting = new TRExamContext();
            // The exam and testing contexts are replaced with new objects, but the assessment and
            // paper selecting contexts are reused and only their properties are overwritten.
            TRExamContext.Selecting.Exam = new TelleRio.SubSystem.CBT.TestingRun.Exam.TRExam("exam_welsavio"
                                                                            , System.DateTime.Now
                                                                            , "WELSAVIO"
                                                                            , "welsavio"
                                                                            , string.Empty
                                                                            , "TALVEVEX"
                                                                            , UsingStateValue.Using);
            //1.2.4
            TRTestingContext.Selecting = new TRTestingContext();
            // The testing window and the final count are filled with DateTime.MinValue and 0
            // rather than real values.
            TRTestingContext.Selecting.Testing = new TRTesting("rv_testing"
                                                      , System.DateTime.Now
                                                      , "Review"
                                                      , "review"
                                                      , UsingStateValue.Using
                                                      , System.DateTime.MinValue
                                                      , System.DateTime.MinValue
                                                      , 0
                                                      );
            // 1.2.5
            TRAssessmentContext.Selecting.Assessment = new TRAssessment(
                        RVContext.GetValidCurrent().MakeTRAssessmentSID(),
                        System.DateTime.Now,
                        rvassessment.Name,
                        rvassessment.Name,
                        UsingStateValue.Using,
                        System.DateTime.MinValue,
                        System.DateTime.MaxValue,
                        TimeValue.Zero);
            // The assessment gets exactly one paper, the reviewed one, and its window runs from
            // DateTime.MinValue to DateTime.MaxValue with zero time, so availability never depends
            // on the clock.
            TRAssessmentContext.Selecting.Assessment.Papers.Add(new TRPaper(rvpaper.GetSID(), rvpaper.GetName(), System.DateTime.Now));
            TRAssessmentContext.Selecting.ApplyAssessmentSID = RVContext.GetValidCurrent().MakeTRAASID();
            //1.2.6 
            TRPaperContext.Selecting.Paper = TRAssessmentContext.Selecting.Assessment.Papers[0];
            // The paper context takes the paper just added at index 0, together with its own apply
            // SID from the review context.
            TRPaperContext.Selecting.ApplyAssessmentPaperSID = RVContext.GetValidCurrent().MakeTRAAPSID();

            //2.1 2.2 2.3 2.4
            NCRERVTestingPackageService testPackageService = NCRERVBLL.GetRVTestingPackageService();
            // Deployment reads the selecting contexts filled above and the current package
            // context, so every step before this must already be done.
            testPackageService.DeployPaperPackageV2(RVContext.GetValidCurrent(),
                                                 TRExamContext.Selecting,
                                                 TRTestingContext.Selecting,
                                                 TRAssessmentContext.Selecting,
                                                 TRPaperContext.Selecting,
                                                 TRCandidateContext.Selecting,
                                                 TRPackageContext.Current
                                                 );

            //2.4 填充正在运行的Assessment
            TRAssessmentContext.Running.Assessment = RVBLL.GetRVAssessmentBLLService().GetAssessmentBySID(TRAssessmentContext.Selecting.Assessment.SID);
            // The running assessment is reloaded by SID through the assessment BLL service instead
            // of reusing the object built above, and it carries the same apply SID as the
            // selecting one.
            TRAssessmentContext.Running.ApplyAssessmentSID = TRAssessmentContext.Selecting.ApplyAssessmentSID;

            //2.5 处理外部应用
            var ccDirectory = TRDirectoryContext.GetValidCurrentCBTDirectory();
            var tcDirectory = ccDirectory.GetTestingClientDirectory();
            // The package directory is found by walking down from the CBT directory: the
            // candidate's folder by candidate SID, then the package by apply-assessment SID and
            // package name, then the paper package by assessment SID and paper SID.
            var tccDirectory = tcDirectory.GetTestingClientCandidateDirectory(TRCandidateContext.Selecting.Candidate.GetSID());
            var tpackageDirectory = tccDirectory.GetTestingPackageDirectory(TRAssessmentContext.Selecting.ApplyAssessmentSID, TRPackageContext.Current.DataPackageName);
            var paperPackageDirectory = tpackageDirectory.GetTestingPaperPackageDirectory(TRAssessmentContext.Selecting.AssessmentSID, TRPaperContext.Selecting.PaperSID);
            var externalAppService = NCRERVBLL.GetRVExternalAPPService();
            foreach (var runningPaper in TRAssessmentContext.GetValidRunningAssessment().Papers)
            {
                // Item-level external applications are collected per running paper and reset
                // before preprocessing, so each paper starts with a fresh application environment.
                ExternalAPPFamilyList externalAPPFamilyList = externalAppService.GetExternalAPPFamiliesByItems(runningPaper.ItemPool.GetAllItems());
                externalAppService.ResetExternalAPPEnvironment(externalAPPFamilyList);
            }
            // Preprocessing uses the running assessment and running paper contexts, not the
            // selecting ones used for deployment, and option_coverCandidateFolder passes the
            // caller's choice on whether to cover an existing candidate folder.
            testPackageService.PreprocessPaperPackageV1(TRExamContext.Selecting, TRTestingContext.Selecting, TRAssessmentContext.Running,
                 TRPaperContext.Running, TRCandidateContext.Selecting,
                 TRPackageContext.Current,
                 paperPackageDirectory, option_coverCandidateFolder);
        }

        //清除掉 INISTestinfo 和 testinginfor
        public void ClearTesting()
        {
            //1.2.1 curHost
            TRHostContext._CurrentHostInfo = RVBLL.GetRVHostBLLService().GetLocalHostInfo();
            //1.2.2 TRCandidateContext curCandiate
            TRCandidateContext.Selecting.Candidate = null;
            //1.2.3
            TRExamContext.Selecting = new TRExamContext();
            // The host info is refreshed rather than cleared, and the exam and testing contexts
            // are rebuilt as new empty objects. The package context, the deployed files and the
            // external applications are not touched here.
            TRExamContext.Selecting.Exam = null;
            //1.2.4
            TRTestingContext.Selecting = new TRTestingContext();
            TRTestingContext.Selecting.Testing = null;
            // 1.2.5
            TRAssessmentContext.Selecting.Assessment = null;
            TRAssessmentContext.Selecting.ApplyAssessmentSID = null;
            //1.2.6
            TRPaperContext.Selecting.Paper = null;
            TRPaperContext.Selecting.ApplyAssessmentPaperSID = null;

            //2.4 清空正在运行的Assessment
            TRAssessmentContext.Running.Assessment = null;
            // After this, only the running assessment is cleared; the other running contexts keep
            // their values.
            TRAssessmentContext.Running.ApplyAssessmentSID = null;
        }

    }
}
