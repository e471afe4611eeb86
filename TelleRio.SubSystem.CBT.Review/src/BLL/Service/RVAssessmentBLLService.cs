/*
 * Builds a complete in-memory assessment for the review module, first asking the assessment cache
 * and, on a miss, loading it from the current candidate's testing package directory and caching
 * the result. Loading reads the assessment and then each of its papers: the paper content, an SN
 * mapping built by the standard factory, templates for Xslt pages, and item attributes initialized
 * with the division value of the paper held in RVContext. The testing, candidate, apply-assessment
 * and package name all come from static context objects, so they must be selected before
 * GetAssessmentBySID or GetPaperBySID runs, and RVContext must hold a paper for a file load.
 */
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Directory;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.SN;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.Xslt;
using TelleRio.Biz.Model.Paper;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVAssessmentBLLService
    {
        public RVAssessmentBLLService()
        {
        }

        protected ITRAssessmentCacheService GetAssessmentCacheService()
        {
            return RVBLL.GetTRAssessmentCacheService();
        }

        protected TRCandidate GetContextCandidate()
        {
            return TRCandidateContext.GetValidSelectingCandidate();
        }

        protected TelleRio.SubSystem.CBT.TestingRun.Testing.TRTesting GetContextTesting()
        {
            return TRTestingContext.GetValidSelectingTesting();
        }

        protected TRAssessment GetContextAssessment()
        {
            return TRAssessmentContext.GetValidSelectingAssessment();
        }

        protected string GetContextApplyAssessment()
        {
            return TRAssessmentContext.GetValidSelectingApplyAssessmentSID();
        }

        /// <summary>
        /// Walks from the current CBT directory to the client, then to the candidate's folder, then
        /// to the package named by applyAssessmentSID and the context's data package name.
        /// </summary>
        protected ITestingPackageDirectory GetContextTestingPackageDirectory(string candidateSID, string applyAssessmentSID)
        {
            return
                TRDirectoryContext.GetValidCurrentCBTDirectory().
                GetTestingClientDirectory().
                GetTestingClientCandidateDirectory(candidateSID).
                GetTestingPackageDirectory(applyAssessmentSID, TRPackageContext.Current.DataPackageName);
        }

        /// <summary>
        /// Every paper listed in the transfer assessment is loaded and appended in the listed
        /// order. Nothing here catches exceptions, so an error on one paper ends the whole load and
        /// no partial assessment is returned.
        /// </summary>
        protected TRAssessment LoadAssessmentFromFile(ITestingPackageDirectory testingPackageDirectory, TRTesting testing, string assessmentSID)
        {
            TransferAssessment ta = testingPackageDirectory.LoadAssessment(assessmentSID);

            TRAssessment assessment = TRAssessment.FromTransferAssessment(ta, testing);

            //逐一装载试卷
            foreach (TransferPaper tp in ta.Papers)
            {
                string paperSID = tp.SID;
                ITestingPaperPackageDirectory testingPaperPackageDirectory = testingPackageDirectory.GetTestingPaperPackageDirectory(assessmentSID, paperSID);

                //装载试卷内容
                TRPaper paper = TRPaper.LoadFromDirectory(testingPaperPackageDirectory);
                // The SN mapping is computed from this paper's own content and stored on it, one
                // mapping per paper.
                ISNMappingFactory snMappingFactory = new STDSNMappingFactory();
                SNMappingList sl = snMappingFactory.MakeSNMappings(paper);
                paper.PaperSNMapping = new PaperSNMapping(sl);

                //装载其中Xslt类型页面的模板文件
                foreach (PageBase page in paper.PaperPage.GetPageSet().EnumPages())
                {
                    // Only Xslt pages get their template read from their page folder inside the
                    // paper package; other page types are left as loaded.
                    if (page is XsltPage)
                    {
                        XsltPage xp = page as XsltPage;
                        string pageSID = xp.GetSID();
                        string xsltSysPageDirPath = testingPaperPackageDirectory.GetTestingPaperPackageDirectoryInfo().GetPageDirPath(pageSID);
                        FSXsltTestingPagePackageDirectory xsltSysPageDir = new FSXsltTestingPagePackageDirectory(xsltSysPageDirPath);
                        xp.Template = xsltSysPageDir.ReadTemplateFile();
                    }
                }

                // Reads QBDivVal from the paper held in RVContext, so this throws
                // ArgumentNullException when no review paper has been chosen, even if the
                // assessment itself loaded.
                RVBLL.GetRVQBItemMngService().InitItemAttributes(paper.ItemPool.GetAllItems(), RVContext.GetValidCurrent().GetValidRVPaper().QBDivVal);
                assessment.Papers.Add(paper);
            }
            return assessment;
        }

        protected TRAssessment LoadAssessmentFromCache(TRTesting testing, string assessmentSID)
        {
            System.Diagnostics.Debug.Assert(testing != null);
            ITRAssessmentCacheService cacheService = GetAssessmentCacheService();
            return cacheService.GetAssessmentBySID(testing.SID, assessmentSID);
        }

        protected void SaveAssessmentToCache(TRTesting testing, TRAssessment assessment)
        {
            System.Diagnostics.Debug.Assert(testing != null);
            System.Diagnostics.Debug.Assert(assessment != null);
            ITRAssessmentCacheService cacheService = GetAssessmentCacheService();
            cacheService.SaveAssessment(testing.SID, assessment);
        }

        /// <summary>
        /// 按照SID装载一个完整的内存Assessment对象
        /// </summary>
        public TRAssessment GetAssessmentBySID(string assessmentSID)
        {
            TRTesting testing = GetContextTesting();
            
            // A cache hit returns at once and skips the candidate and directory lookups entirely.
            TRAssessment ass = LoadAssessmentFromCache(testing, assessmentSID);
            if (ass != null)
            {
                return ass;
            }
            else
            {
                //从cache中取不到,自己load
                TRCandidate candidate = GetContextCandidate();
                // The apply-assessment SID picks which package folder under the candidate is read.
                string applyAssessmentSID = GetContextApplyAssessment();

                //获取testing-package-directory
                ITestingPackageDirectory testingPackageDirectory = GetContextTestingPackageDirectory(candidate.SID, applyAssessmentSID);
                //从文件夹逐一装载
                ass = LoadAssessmentFromFile(testingPackageDirectory, testing, assessmentSID);
                System.Diagnostics.Debug.Assert(ass!=null);
                //重新缓冲新装载的
                SaveAssessmentToCache(testing, ass);                
                return ass;
            }
        }

        /// <summary>
        /// 按照SID装载一个内存Paper对象
        /// </summary>
        public TRPaper GetPaperBySID(string assessmentSID, string paperSID)
        {
            TRAssessment assessment = GetAssessmentBySID(assessmentSID);
            if (assessment == null)
            {
                return null;
            }

            return assessment.Papers.GetBySID(paperSID);
        }
    }
}
