/*
 * Prepares paper packages for review. PreprocessPaperPackageV1 walks every file-operation resource
 * of every item in the assessment's papers and unzips it into the item folder. When asked, it also
 * copies the resource into the candidate folder and runs any item resource scripts found there.
 * DeployPaperPackageV2 downloads the V2 package for the review paper, replaces that paper's
 * question-bank data in the CBT store, saves the assessment, converts the package to V1 layout in
 * the paper package folder, and then rebuilds the marking paper and its units. Deploy relies on
 * the ambient directory context and on the passed contexts all describing the same candidate,
 * assessment and paper.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.Review.BLL.Service;
using TelleRio.SubSystem.CBT.Review.Model;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Directory;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Resource;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;
using TelleRio.Support.Packaging;
using TelleRio.Support.Packaging.Zip;
using TelleRio.Support.Packaging.Zip.SharpZipLib;
using TelleRio.SubSystem.CBT.QB.Exchange.BLL.Services;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.CandidateFolder;
using TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using System.IO;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    /// <summary>
    /// NCRE评卷测试包服务(通常用于打包过程)
    /// </summary>
    public class NCRERVTestingPackageService
    {
        private QBDPPaperPackageConvertService.PaperFixedResourceProvideService paperFixedResourceProvideService;
        private QBDPPaperPackageConvertService.PaperDisplayViewProvideService paperDisplayViewProvideService;
        private ICBTQBDAOFactory cbtQBDAOFactory_main;
        private ICBTTRDAOFactory cbtTRDAOFactory_main;
        private INCRECBMMKDAOFactory cbmMKDAOFactory_main;
        /// <summary>
        /// The folder where downloaded V2 package files are written. GetPaperPackageV2DirPath
        /// returns it for every paper.
        /// </summary>
        private string dirPath_paperPackageV2;
        /// <summary>
        /// The base address for package downloads. FormatUrlPaperPackageV2Get appends the paper SID
        /// and div value to it as query parameters.
        /// </summary>
        private string url_paperPackageV2_get;
 
        private static string FormatUrlPaperPackageV2Get(string url_paperPackageV2_get, string paperSID, string divVal)
        {
            // For example, base "B", paper "P1" and div value "2" give "B?papersid=P1&divval=2".
            // The values are inserted as given.
            return string.Format("{0}?papersid={1}&divval={2}", url_paperPackageV2_get, paperSID, divVal);
        }

        public NCRERVTestingPackageService(
            ICBTQBDAOFactory cbtQBDAOFactory_main,
            ICBTTRDAOFactory cbtTRDAOFactory_main,
            INCRECBMMKDAOFactory cbmMKDAOFactory_main,
            QBDPPaperPackageConvertService.PaperFixedResourceProvideService paperFixedResourceProvideService,
            QBDPPaperPackageConvertService.PaperDisplayViewProvideService paperDisplayViewProvideService,
            string dirPath_paperPackageV2,
            string url_paperPackageV2_get)
        {
            this.cbtQBDAOFactory_main = cbtQBDAOFactory_main;
            this.cbtTRDAOFactory_main = cbtTRDAOFactory_main;
            this.cbmMKDAOFactory_main = cbmMKDAOFactory_main;


            this.paperFixedResourceProvideService = paperFixedResourceProvideService;
            this.paperDisplayViewProvideService = paperDisplayViewProvideService;
            this.dirPath_paperPackageV2 = dirPath_paperPackageV2;
            this.url_paperPackageV2_get = url_paperPackageV2_get;
        }

        protected string GetPaperPackageV2DirPath(RVPaper rvPaper)
        {
            // The rvPaper argument does not affect the result. Every paper's V2 file goes into the
            // same folder and is told apart only by GetPackageV2FileName.
            return this.dirPath_paperPackageV2;
        }

        protected INCREMKPaperService GetMKPaperService()
        {
            // A new service over the main marking DAO factory is built on each call.
            return new NCREMKPaperServiceImp(this.cbmMKDAOFactory_main);
        }

        protected void DoGenerateAndSaveMKPaperByTRPaperSID(string trPaperSID, string trTestingSID,
            string mkPaperSID, ITestingPaperPackageDirectory testingPaperPackageDirectory)
        {
            var mkPaperService= GetMKPaperService();
            var mkUnitsGenerateService = new NCREMKUnitsGenerateServiceImp();
            // The existing units and then the paper for mkPaperSID are removed first, so a rerun
            // replaces the marking paper instead of duplicating it. The paper is saved before its
            // units are added back.
            mkPaperService.DeleteMKPaperUnitsByMKPaperSID(mkPaperSID);
            mkPaperService.DeleteMKPaperBySID(mkPaperSID);
            var mkPaper1 = new NCREMKPaper(mkPaperSID, trTestingSID, trPaperSID);
            // The TR paper is loaded from the paper package folder, so the V1 conversion must
            // already have written it there. Unit generation on the next line works from mkPaper1,
            // which now carries this paper.
            mkPaper1.TRPaper = TRPaper.LoadFromDirectory(testingPaperPackageDirectory);
            var mkUnits = mkUnitsGenerateService.GenerateMarkingUnits(mkPaper1);
            mkPaper1.ResetMarkingUnits(mkUnits);
            mkPaperService.SaveMKPaper(mkPaper1);
            mkPaperService.AddMKPaperUnits(mkPaper1, mkPaper1.MKUnits);
        }

        protected void DoDownloadPaperPackageV2FromDBWebSite(string trPaperSID, string divVal, string filePath_paperPackageV2)
        {
            // Any file already at the target path is deleted first, so the download writes a fresh
            // copy there.
            if (File.Exists(filePath_paperPackageV2))
            {
                File.Delete(filePath_paperPackageV2);
            }
            var requestUri = FormatUrlPaperPackageV2Get(this.url_paperPackageV2_get, trPaperSID, divVal);
            WebHelper.DownloadFile(requestUri, filePath_paperPackageV2);
        }

        #region DealPaperPackageV1
        /// <summary>
        /// 处理v1试卷包
        /// </summary>
        public void PreprocessPaperPackageV1(TRExamContext trExamContext, TRTestingContext trTestingContext, 
            TRAssessmentContext trAssessmentContext, TRPaperContext trPaperContext, 
            TRCandidateContext trCandidateContext, TRPackageContext trPackageContext, 
            ITestingPaperPackageDirectory testingPaperPackageDir,
			bool option_coverCandidateFolder)
        {
            string trPackageName = trPackageContext.DataPackageName;
            string trCandidateSID = trCandidateContext.CandidateSID;
            string trAssessmentSID = trAssessmentContext.AssessmentSID;
            string trApplyAssessmentSID = trAssessmentContext.ApplyAssessmentSID;
            // The candidate folder is created once, before the loops, so the resources of every
            // paper and item are copied into this one folder.
            string dirPath_candidateFolder = TRCandidateFolder.CreateCandidateFolder(
                NCRERVBLL.GetTRCandidateFolderInternalPathProvider(),
                TRCandidateFolder.GetValidDefaultTRCFSpaceDirPath());

            // Nested walk over papers, their items, each item's file-operation interactions, and
            // each interaction's resource SIDs. An item without such interactions contributes
            // nothing, and each resource SID is handled on its own.
            foreach (var trPaper in trAssessmentContext.Assessment.Papers)
            {
                foreach (var item in trPaper.GetItems().EnumItems())
                {
                    foreach (FileOperationsInteraction fileOperationsInteraction in item.GetInteractionsByType<FileOperationsInteraction>())
                    {
                        foreach (var resourceSID in fileOperationsInteraction.GetResourceSIDs())
                        {
                            var topicSID = trPaper.SID;
                            // Every resource is looked up inside the passed
                            // testingPaperPackageDir. Its archive name is formed from the resource
                            // SID with a .zip extension.
                            var directoryInfo = testingPaperPackageDir.GetTestingPaperPackageDirectoryInfo();
                            //获取应试项文件资源文件(压缩包)的路径
                            var itemResourceFilePath = directoryInfo.GetItemResourcePath(item.SID, new ResourceFileNaming(resourceSID, ".zip"));
                            //获取该应试项的文件夹路径
                            var itemDirPath = directoryInfo.GetItemDirPath(item.SID);
                            (new SharpZipPackaging()).Uncompress(new FileInfo(itemResourceFilePath),
                                new DirectoryInfo(itemDirPath),
                                ZipPackagingUncompressSetting.Default());
                            // Without option_coverCandidateFolder, the archive is only unzipped
                            // into the item folder. The copy and script steps below run only when
                            // the option is set.
                            if (option_coverCandidateFolder)
                            {
                                //考生资源目录和试卷资源目录覆盖
                                var itemResourceDirPath = testingPaperPackageDir.GetTestingPaperPackageDirectoryInfo().GetItemResourceDirPath(item.SID, resourceSID);
                                // Copies the resource folder for this item and resource SID into
                                // the candidate folder, passing false as CopyDir's last argument.
                                FileHelper.CopyDir(
                                    itemResourceDirPath, dirPath_candidateFolder, false);
                                var itemResourceDirInfo = new DirectoryInfo(itemResourceDirPath);
                                //覆盖或者创建
                                var candidateFolderDirInfo = new DirectoryInfo(dirPath_candidateFolder);
                                // Each known item resource script name is looked up under the
                                // resource folder. Scripts are run from their copies in the
                                // candidate folder, not from the resource folder.
                                foreach (var openInitResourceScriptName in TRItem.EnumItemResScriptNames())
                                {
                                    var sourceInitResourceFilePath = DirectoryHelper.LookupFilePathByFileName(openInitResourceScriptName, itemResourceDirInfo, true);
                                    // A name with no match yields an empty or null path and is
                                    // skipped.
                                    if (!string.IsNullOrEmpty(sourceInitResourceFilePath))
                                    {
                                        // Keeps the script's path relative to the resource folder
                                        // by stripping the folder prefix and any leading
                                        // separators, then joining the rest onto the candidate
                                        // folder. For example, resource folder C:\res, script
                                        // C:\res\sub\init.vbs and candidate folder D:\cand give
                                        // D:\cand\sub\init.vbs. The TrimStart matters because
                                        // Path.Combine returns its second part unchanged when that
                                        // part starts with a separator.
                                        var openInitResourceFilePath = Path.Combine(dirPath_candidateFolder,
                                            Path.GetFullPath(sourceInitResourceFilePath).Substring(itemResourceDirInfo.FullName.Length)
                                                .TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                                        // Runs the copy made by CopyDir above, so this step must
                                        // stay after that copy.
                                        ProcessHelper.ExecuteVBS(openInitResourceFilePath);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion DealPaperPackageV1

        public void DeployPaperPackageV2(RVContext rvContext, TRExamContext trExamContext, 
            TRTestingContext trTestingContext,
            TRAssessmentContext trAssessmentContext, TRPaperContext trPaperContext, TRCandidateContext trCandidateContext,
            TRPackageContext trPackageContext)
        {
            // The review paper drives the rest of the deploy: it supplies the package file name,
            // the paper info used for download and exchange, the div value, and both SIDs for the
            // marking paper.
            var rvPaper = rvContext.GetValidRVPaper();
            var trPaperInfo = rvPaper.GetTRPaperInfo();
            var dirFilePath = GetPaperPackageV2DirPath(rvPaper);
            var filePath_paperPackageV2 = Path.Combine(dirFilePath, rvPaper.GetPackageV2FileName());
            // The paper info ID is the paper SID sent in the download request. The file lands in
            // the V2 folder under the package file name.
            this.DoDownloadPaperPackageV2FromDBWebSite(trPaperInfo.ID, rvPaper.QBDivVal, filePath_paperPackageV2);

            // This chain resolves the same candidate, apply-assessment, package, assessment and
            // paper folders that GetMarkEvalLibDirPath later walks to find item folders.
            var testingPkgDir = TRDirectoryContext.GetValidCurrentCBTDirectory().GetTestingClientDirectory()
                .GetTestingClientCandidateDirectory(trCandidateContext.CandidateSID)
                .GetTestingPackageDirectory(trAssessmentContext.ApplyAssessmentSID, trPackageContext.DataPackageName);
            var testingPaperPackageDir = testingPkgDir.GetTestingPaperPackageDirectory(trAssessmentContext.AssessmentSID, trPaperContext.PaperSID);

            var qbExchangeSvr = new CBTQBDataPackageExchangeService();
            // The delete precedes the import, so a redeploy replaces this paper's question-bank
            // data for the div value rather than adding to it.
            qbExchangeSvr.DeleteDataToCBTByPaperWithTrans(this.cbtQBDAOFactory_main, trPaperInfo, rvPaper.QBDivVal);
            qbExchangeSvr.ImportDataToCBTFromQBSQLiteFileWithTrans(filePath_paperPackageV2, null, this.cbtQBDAOFactory_main, trPaperInfo, rvPaper.QBDivVal);
            

            // The assessment is saved into the package folder in the transfer form produced by
            // ToTransferAssessmentWithAll.
            testingPkgDir.SaveAssessment(trAssessmentContext.AssessmentSID, TRAssessment.ToTransferAssessmentWithAll(trAssessmentContext.Assessment));

            var paperPkgGenSvr = new QBDPPaperPackageConvertService();
            // Writes the V1 layout of the downloaded package into the paper package folder, using
            // the fixed-resource and display-view providers given to the constructor.
            paperPkgGenSvr.ConvertPaperPackageByPaperSIDFromV2ToV1(rvPaper.QBDivVal,
                trPaperInfo.ID, filePath_paperPackageV2, testingPaperPackageDir.GetTestingPaperPackageDirectoryInfo().GetDirPath(),
                false, false, this.paperFixedResourceProvideService, this.paperDisplayViewProvideService);
            // This must come last, because it loads the TR paper from testingPaperPackageDir,
            // which the conversion above fills. rvPaper.GetSID() is passed as the TR paper SID,
            // and trTestingContext supplies the testing SID.
            DoGenerateAndSaveMKPaperByTRPaperSID(rvPaper.GetSID(), trTestingContext.TestingSID,
                rvPaper.GetMKPaperSID(), testingPaperPackageDir);
        }
    }
}
