/*
 * Holds the review subsystem's shared data-access factories and service instances in static
 * fields, so all callers share one set. InitBLL must run first: it stores the three DAO factories
 * and the clocking DAO, then builds every service, passing a factory to the ones that need one.
 * Each getter returns the stored instance, or null if InitBLL has not run. Calling InitBLL again
 * replaces every instance, so later getter calls return the new ones.
 */
using System;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Review.BLL.Service;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.MSSQL;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.Review.BLL
{
    public class RVBLL
    {
        /// <summary>
        /// These three factory fields are public, so outside code can replace them directly.
        /// Services built earlier in InitBLL are not rebuilt when that happens.
        /// </summary>
        public static ICBTRVDAOFactory _cbtRVDAOFactory = null;
        public static ICBTQBDAOFactory _cbtQBDAOFactory = null;
        public static ICBTTRDAOFactory _cbtTRDAOFactory = null;
        /// <summary>
        /// Only GetCurrentTime reads this DAO, and it stays null until InitBLL assigns it.
        /// </summary>
        private static ICBTClockingDAO _cbtClockingDAO = null;

        private static RVSigningBLLService _rvSigningService = null;

        private static RVPaperChooseBLLService _rvPaperChooseService = null;

        private static RVDisplayViewBLLService _rvDisplayViewService = null;

        private static RVPreprocessService _rvPreprocessService = null;

        private static RVHostBLLService _rvHostBLLService = null;

        private static CBTTRAssessmentCacheService _trAssessmentCacheService = null;

        private static RVAssessmentBLLService _rvAssessmentBLLService = null;

        private static RVTRBLLService _rvTRBLLService = null;

        private static QBDPItemService _rvQBItemMngService = null;

        private static RVQBAttributeMngService _rvQBAttributeMngService = null;

        private static RVAAPPageBLLService _rvAAPPageBLLService = null;

        private static RVAAPPageFlagBLLService _rvAAPPageFlagBLLService = null;

        private static RVAAPPageResponseBLLService _rvAAPPageResponseBLLService = null;

        private static RVApplyAssessmentBLLService _rvAABLLService = null;

        /// <summary>
        /// Nothing is set up here, so every field starts out null.
        /// </summary>
        static RVBLL()
        {

        }

        /// <summary>
        /// Builds the MSSQL factory implementations and the clocking DAO from the two connection
        /// strings, then hands them to the factory overload. Both entry points therefore end in the
        /// same wiring.
        /// </summary>
        public static void InitBLL(string dbConnString_qb,string dbConnString_cbt)
        {
            InitBLL(new EntLibMSSQLCBTRVDAOFactory( dbConnString_qb ),
                new QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL.EntLibMSSQLCBTQBDAOFactory( dbConnString_cbt ),
                new EntLibMSSQLCBTTRDAOFactory( dbConnString_cbt ),
                new TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL.EntLibMSSQLCBTClockingDAO( dbConnString_cbt ));
        }

        /// <summary>
        /// 以给定的数据访问工厂（如 SQLite 的）初始化各服务
        /// </summary>
        public static void InitBLL(ICBTRVDAOFactory cbtRVDAOFactory, ICBTQBDAOFactory cbtQBDAOFactory, ICBTTRDAOFactory cbtTRDAOFactory, ICBTClockingDAO cbtClockingDAO)
        {
            // The factories are stored before any service is created because the constructors
            // below read these fields, not the parameters.
            _cbtRVDAOFactory = cbtRVDAOFactory;

            _cbtQBDAOFactory = cbtQBDAOFactory;

            _cbtTRDAOFactory = cbtTRDAOFactory;

            _cbtClockingDAO = cbtClockingDAO;

            _rvSigningService = new RVSigningBLLService(_cbtRVDAOFactory);

            _rvPaperChooseService = new RVPaperChooseBLLService( _cbtRVDAOFactory );

            // Unlike the signing and paper-choose services, this one and the next four take no
            // factory when built.
            _rvDisplayViewService = new RVDisplayViewBLLService();

            _rvPreprocessService = new RVPreprocessService();

            _rvHostBLLService = new RVHostBLLService();

            _trAssessmentCacheService = new CBTTRAssessmentCacheService();

            _rvAssessmentBLLService = new RVAssessmentBLLService();

            // The test-run factory is shared by this service and the four apply-assessment page
            // services created below.
            _rvTRBLLService = new RVTRBLLService( _cbtTRDAOFactory );

            // The item service and the attribute service both receive the same question-bank
            // factory.
            _rvQBItemMngService = new QBDPItemService( _cbtQBDAOFactory );

            _rvQBAttributeMngService = new RVQBAttributeMngService( _cbtQBDAOFactory );

            _rvAABLLService = new RVApplyAssessmentBLLService( _cbtTRDAOFactory );

            _rvAAPPageBLLService = new RVAAPPageBLLService( _cbtTRDAOFactory );

            _rvAAPPageFlagBLLService = new RVAAPPageFlagBLLService( _cbtTRDAOFactory );

            _rvAAPPageResponseBLLService = new RVAAPPageResponseBLLService( _cbtTRDAOFactory );
        }

        public static ICBTRVDAOFactory GetCBTRVDAOFactory()
        {
            return _cbtRVDAOFactory;
        }

        public static RVSigningBLLService GetRVSigningBLLService()
        {
            return _rvSigningService;
        }

        public static RVPaperChooseBLLService GetRVPaperChooseBLLService()
        {
            return _rvPaperChooseService;
        }

        public static RVDisplayViewBLLService GetRVDisplayViewBLLService()
        {
            return _rvDisplayViewService;
        }
        public static RVPreprocessService GetRVPreprocessBLLService()
        {
            return _rvPreprocessService;
        }
        public static RVHostBLLService GetRVHostBLLService()
        {
            return _rvHostBLLService;
        }

        /// <summary>
        /// Returns the concrete cache typed as its interface, so callers see only
        /// ITRAssessmentCacheService members.
        /// </summary>
        public static ITRAssessmentCacheService GetTRAssessmentCacheService()
        {
            return _trAssessmentCacheService;
        }

        public static RVAssessmentBLLService GetRVAssessmentBLLService()
        {
            return _rvAssessmentBLLService;
        }

        public static RVTRBLLService GetRVTRBLLService()
        {
            return _rvTRBLLService;
        }

        public static QBDPItemService GetRVQBItemMngService()
        {
            return _rvQBItemMngService;
        }

        public static RVQBAttributeMngService GetRVQBAttributeMngService()
        {
            return _rvQBAttributeMngService;
        }

        public static RVAAPPageBLLService GetRVAAPPageBLLService()
        {
            return _rvAAPPageBLLService;
        }
        public static RVAAPPageFlagBLLService GetRVAAPPageFlagBLLService()
        {
            return _rvAAPPageFlagBLLService;
        }
        public static RVAAPPageResponseBLLService GetRVAAPPageResponseBLLService()
        {
            return _rvAAPPageResponseBLLService;
        }

        public static RVApplyAssessmentBLLService GetRVAABLLService()
        {
            return _rvAABLLService;
        }

        /// <summary>
        /// Reads the time through the clocking DAO instead of the local machine clock. It throws
        /// NullReferenceException if InitBLL has never run.
        /// </summary>
        public static DateTime GetCurrentTime()
        {
            return _cbtClockingDAO.LoadCurrentTime();
        }
    }
}
