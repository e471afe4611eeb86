/*
 * Wires up the review tool's data access and marking services as shared static singletons, so the
 * rest of the review layer can reach them through static getters. InitBLL must run first, because
 * every field starts out null. InitBLL takes the DAO factories (from connection strings it builds the
 * SQL Server ones), then builds the services that depend on those factories, and only then the
 * marking service, which is assembled from the already-filled fields through the getters. Two
 * getters, GetMKCandidateService and GetMKResultGenerateService, build a new object on every call
 * instead of returning a field.
 */
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{   
    /// <summary>
    /// Static registry for the review business layer; it holds no per-instance state, so every
    /// caller shares one set of service instances until InitBLL is called again.
    /// </summary>
    public class NCRERVBLL
    {

        //1. 数据访问
        public static ICBTRVDAOFactory _cbtRVDAOFactory;
        /// <summary>
        /// The factories are public and writable, so any code can swap them, but services built in
        /// InitBLL keep the factory they were given at construction.
        /// </summary>
        public static ICBTQBDAOFactory _cbtQBDAOFactory;
        public static ICBTTRDAOFactory _cbtTRDAOFactory;
        public static INCRECBMMKDAOFactory _cbmMKDAOFactory;

        //2. 业务服务组件
        private static NCRERVMarkingService _rvMarkingService;
        /// <summary>
        /// Service fields are private and only exposed through getters; each stays null until
        /// InitBLL assigns it.
        /// </summary>
        private static NCRERVMKExamService _rvMKExamService;
        private static NCRERVMKTestingService _rvMKTestingService;
        private static NCRERVMKAssessmentService _rvMKAssessmentService;
        private static NCRERVMKPaperService _mkPaperService;
        private static NCREMKCandidatePaperResultServiceImp _mkCandidatePaperResultService;
        private static NCREMKTRDirectoryServiceImp _mktrDirectoryService;
        private static NCRERVMKTRCandidateApplyService _mktrCandidateApplyService;
        private static NCRERVMKTRAssessmentService _mktrAssessmentService;
        private static CBTTRAssessmentCacheService _trAssessmentCacheService;
        private static NCRERVMKCandidatePaperEvalMarkPathService _rvMKCandidatePaperEvalMarkPathService;
        private static NCRERVMKFeedbackGenerateService _rvMKFeedbackGenerateService;
        private static NCRERVTestingBLLService _rvTestingBLLService;
        private static TelleRio.SubSystem.CBT.Review.BLL.Service.RVExternalAPPService _rvExternalAPPService;

        #region 文件系统相关的服务-----------


        private static RVTRCandidateFolderInternalPathProviderImp _rvtrCandidateFolderInternalPathProvider;
        #region 题包管理
        private static NCRERVTestingPackageService _rvTestingPackageService;
        #endregion
        #endregion

        static NCRERVBLL()
        {
        }
        /// <summary>
        /// The four path arguments and the URL are not kept in fields; they only reach the package
        /// service and its two resource providers. Calling InitBLL again replaces every instance,
        /// and callers that kept an old reference keep using the old one.
        /// </summary>
        public static void InitBLL(string dbConnString_qb , string dbConnString_cbt, string dbConnString_cbm , string dirPath_paperScript,
            string dirPath_paperCss, string dirPath_paperImage, string dirPath_paperDisplayViewResource,
             string dirPath_paperPackageV2 , string url_paperPackageV2_get)
        {
            InitBLL(new TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.MSSQL.EntLibMSSQLCBTRVDAOFactory(dbConnString_qb),
                new TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL.EntLibMSSQLCBTQBDAOFactory(dbConnString_cbt),
                new TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL.EntLibMSSQLCBTTRDAOFactory(dbConnString_cbt),
                new TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL.EntLibMSSQLNCRECBMMKDAOFactory(dbConnString_cbm),
                dirPath_paperScript, dirPath_paperCss, dirPath_paperImage, dirPath_paperDisplayViewResource, dirPath_paperPackageV2, url_paperPackageV2_get);
        }

        /// <summary>
        /// 以给定的数据访问工厂（如 SQLite 的）初始化各服务
        /// </summary>
        public static void InitBLL(ICBTRVDAOFactory cbtRVDAOFactory, ICBTQBDAOFactory cbtQBDAOFactory, ICBTTRDAOFactory cbtTRDAOFactory,
            INCRECBMMKDAOFactory cbmMKDAOFactory, string dirPath_paperScript,
            string dirPath_paperCss, string dirPath_paperImage, string dirPath_paperDisplayViewResource,
             string dirPath_paperPackageV2 , string url_paperPackageV2_get)
        {
            // The factories must be assigned before any service below, because several services
            // capture them in their constructors.
            _cbtRVDAOFactory = cbtRVDAOFactory;
            _cbtQBDAOFactory = cbtQBDAOFactory;
            _cbtTRDAOFactory = cbtTRDAOFactory;
            _cbmMKDAOFactory = cbmMKDAOFactory;

            _trAssessmentCacheService = new CBTTRAssessmentCacheService();

            _rvMKExamService = new NCRERVMKExamService();
            _rvMKTestingService = new NCRERVMKTestingService();
            _rvMKAssessmentService = new NCRERVMKAssessmentService();
            _mkPaperService = new NCRERVMKPaperService(_cbmMKDAOFactory);

            _rvMKCandidatePaperEvalMarkPathService = new NCRERVMKCandidatePaperEvalMarkPathService();
            _rvMKFeedbackGenerateService = new NCRERVMKFeedbackGenerateService();

            _mkCandidatePaperResultService = new NCREMKCandidatePaperResultServiceImp(_cbmMKDAOFactory);
            _mktrDirectoryService = new NCREMKTRDirectoryServiceImp();
            _mktrCandidateApplyService = new NCRERVMKTRCandidateApplyService(_cbtTRDAOFactory);
            _mktrAssessmentService = new NCRERVMKTRAssessmentService();
            _rvMarkingService = new NCRERVMarkingService(GetMKExamService(), GetMKTestingService(),
                 GetMKAssessmentService(), GetMKCandidateService(), GetMKCandidatePaperResultService() ,GetMKResultGenerateService());


            _rvTestingBLLService = new NCRERVTestingBLLService();
            _rvExternalAPPService = new TelleRio.SubSystem.CBT.Review.BLL.Service.RVExternalAPPService();

            _rvtrCandidateFolderInternalPathProvider = new RVTRCandidateFolderInternalPathProviderImp();


            // The image directory goes to the fixed-resource provider, while the script, CSS and
            // display-view directories go to the display-view provider; the package directory and
            // retrieval URL go to the package service itself.
            _rvTestingPackageService = new NCRERVTestingPackageService(_cbtQBDAOFactory,_cbtTRDAOFactory, _cbmMKDAOFactory,
                new TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage.QBDPPaperPackageConvertService.PaperFixedResourceProvideService(dirPath_paperImage),
                new TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage.QBDPPaperPackageConvertService.PaperDisplayViewProvideService(dirPath_paperScript, dirPath_paperCss, dirPath_paperDisplayViewResource),
                dirPath_paperPackageV2, url_paperPackageV2_get);
            
        }
        public static NCRERVMKExamService GetMKExamService()
        {
            return _rvMKExamService;
        }
        //获取RVTesting测试管理服务
        public static NCRERVMKTestingService GetMKTestingService()
        {
            return _rvMKTestingService;
        }
        public static NCRERVMKAssessmentService GetMKAssessmentService()
        {
            return _rvMKAssessmentService;
        }
        //获取Paper试卷管理服务
        public static TALVEVEX.WELSAVIO.CBM.Service.Marking.INCREMKPaperService GetMKPaperService()
        {
            return _mkPaperService;
        }
        //获取Candidate考生管理服务
        public static NCRERVMKCandidateService GetMKCandidateService()//根据业务上下文来初始化实例
        {
            // A new candidate service is built on every call from the review context current at
            // that moment and the selecting candidate context, so two calls can give services
            // bound to different contexts.
            return new NCRERVMKCandidateService(TelleRio.SubSystem.CBT.Review.BLL.RVContext.GetValidCurrent(), TelleRio.SubSystem.CBT.TestingRun.Candidate.TRCandidateContext.Selecting);
        }
        public static NCRERVMarkingService GetRVMarkingService()
        {   
            return _rvMarkingService;
        }

        public static TALVEVEX.WELSAVIO.CBM.Service.Marking.INCREMKCandidatePaperResultService GetMKCandidatePaperResultService()
        {
            return _mkCandidatePaperResultService; 
        }

        public static TALVEVEX.WELSAVIO.CBM.Service.Marking.INCREMKResultGenerateService GetMKResultGenerateService()
        {
            // A new result-generate service is built on every call from the current fields and the
            // lookup registry; it returns services with null members if it is called before
            // InitBLL.
            return new TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp.NCREMKResultGenerateServiceImp_CLN(_cbtTRDAOFactory ,  _cbmMKDAOFactory,
                GetTRAssessmentCacheService(),
                GetTRPaperLookupPathCollection(),
                GetMKPaperService(),
                GetMKCandidatePaperResultService(),
                GetMKCandidatePaperEvalMarkPathService(),
                GetMKFeedbackGenerateService(),
                GetMKTRCandidateApplyService() ,
                GetMKTRAssessmentService());
        }

        public static TALVEVEX.WELSAVIO.CBM.Service.Marking.INCREMKTRCandidateApplyService GetMKTRCandidateApplyService()
        {
            return _mktrCandidateApplyService;
        }

        public static TALVEVEX.WELSAVIO.CBM.Service.Marking.INCREMKTRAssessmentService GetMKTRAssessmentService()
        {
            return _mktrAssessmentService; 
        }

        public static TALVEVEX.WELSAVIO.CBM.Service.Marking.INCREMKCandidatePaperEvalMarkPathService GetMKCandidatePaperEvalMarkPathService()
        {
            return _rvMKCandidatePaperEvalMarkPathService; 
        }

        public static TALVEVEX.WELSAVIO.CBM.Service.Marking.INCREMKFeedbackGenerateService GetMKFeedbackGenerateService()
        {
            return _rvMKFeedbackGenerateService;
        }



        public static TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup.ITRPaperLookupPathCollection GetTRPaperLookupPathCollection()
        {
            // This is not cached in a field; it comes from the registry's own GetInstance on each
            // call.
            return TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup.TRPaperLookupDirectoryRegistry.GetInstance();
        }
        public static TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.ITRAssessmentCacheService GetTRAssessmentCacheService()
        {
            return _trAssessmentCacheService; 
        }


        public static NCRERVTestingPackageService GetRVTestingPackageService()
        {
            return _rvTestingPackageService;
        }
        public static NCRERVTestingBLLService GetRVTestingBLLService()
        {
            return _rvTestingBLLService;
        }
        public static TelleRio.SubSystem.CBT.Review.BLL.Service.RVExternalAPPService GetRVExternalAPPService()
        {
            return _rvExternalAPPService;
        }

        public static RVTRCandidateFolderInternalPathProviderImp GetTRCandidateFolderInternalPathProvider()
        {
            return _rvtrCandidateFolderInternalPathProvider; 
        }
    }
}
