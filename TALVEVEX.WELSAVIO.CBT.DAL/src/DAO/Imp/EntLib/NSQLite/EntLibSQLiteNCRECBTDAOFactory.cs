#region 程序集引用
//系统默认引用
using System;
using System.Data.SqlClient;

//框架文件
using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
#endregion

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// NCRECBTDAO层的工厂
    /// </summary>
    public class EntLibSQLiteNCRECBTDAOFactory
        : TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf.INCRECBTDAOFactory
    {
        #region 构造函数

        /// <summary>
        /// EntLibSQLiteNCRECBTDAOFactory的构造函数
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibSQLiteNCRECBTDAOFactory(string connectionString)
        {
            // The string is stored exactly as given, with no check for null or empty, and every
            // getter below passes this same value on, so nothing in this class rejects a bad
            // connection string.
            ConnectionString = connectionString;
        }
        #endregion

        #region 持久属性

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString { get; protected set; }
        #endregion

        #region DAO工厂操作

        /// <summary>
        /// 获取CommandExecuteDAO。
        /// </summary>
        /// <returns>ICommandExecuteDAO。</returns>
        public TelleRio.SubSystem.CBT.DAL.DAO.Inf.ICommandExecuteDAO GetCommandExecuteDAO()
        {
            // This DAO comes from the shared TelleRio SQLite layer instead of this assembly's
            // own namespace, yet it is built from the same connection string as the exam-specific
            // DAOs.
            return new TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteCommandExecuteDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTManagerDAO。
        /// </summary>
        /// <returns>INCRECBTManagerDAO。</returns>
        public INCRECBTManagerDAO GetCBTManagerDAO()
        {
            // Each getter builds a fresh DAO on every call with no caching. Two calls return two
            // distinct objects that share only the connection string, and the declared return type
            // is the interface, so callers never depend on the SQLite class.
            return new EntLibSQLiteNCRECBTManagerDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRETestCandidateDAO。
        /// </summary>
        /// <returns>INCRETestCandidateDAO。</returns>
        public INCRETestCandidateDAO GetTestCandidateDAO()
        {
            // ConnectionString has a protected setter, so a subclass can change it. This and every
            // other getter reads the property at call time, so DAOs made after such a change get
            // the new string, while ones made earlier keep the value passed to their constructor.
            return new EntLibSQLiteWELSAVIOTestCandidateDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingCandidateDAO。
        /// </summary>
        /// <returns>INCRECBTTestingCandidateDAO。</returns>
        public INCRECBTTestingCandidateDAO GetCBTTestingCandidateDAO()
        {
            // The testing-candidate DAO is a different type from the test-candidate DAO above,
            // with its own interface, though both are built from the same connection string.
            return new EntLibSQLiteNCRECBTTestingCandidateDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingPaperDAO。
        /// </summary>
        /// <returns>INCRECBTTestingPaperDAO。</returns>
        public INCRECBTTestingPaperDAO GetCBTPaperDAO()
        {
            // The method name GetCBTPaperDAO leaves out the word Testing, but the object it builds
            // is the testing-paper DAO behind INCRECBTTestingPaperDAO.
            return new EntLibSQLiteNCRECBTTestingPaperDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingAssessmentDAO。
        /// </summary>
        /// <returns>INCRECBTTestingAssessmentDAO。</returns>
        public INCRECBTTestingAssessmentDAO GetCBTTestingAssessmentDAO()
        {
            // The assessment DAO and the assessment-paper DAO below are separate types with
            // separate interfaces, each created independently on every call.
            return new EntLibSQLiteNCRECBTTestingAssessmentDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingAssessmentPaperDAO。
        /// </summary>
        /// <returns>INCRECBTTestingAssessmentPaperDAO。</returns>
        public INCRECBTTestingAssessmentPaperDAO GetCBTTestingAssessmentPaperDAO()
        {
            // Callers that need both assessment and assessment-paper access get two independent
            // objects that share nothing here but ConnectionString.
            return new EntLibSQLiteNCRECBTTestingAssessmentPaperDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingOpenDAO。
        /// </summary>
        /// <returns>INCRECBTTestingOpenDAO。</returns>
        public INCRECBTTestingOpenDAO GetCBTTestingOpenDAO()
        {
            // The constructor argument is the only input to the object built here, so it depends
            // on nothing else in this factory.
            return new EntLibSQLiteNCRECBTTestingOpenDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingArrangeDAO。
        /// </summary>
        /// <returns>INCRECBTTestingArrangeDAO。</returns>
        public INCRECBTTestingArrangeDAO GetCBTTestingArrangeDAO()
        {
            // The arrange DAO is built the same way as the others, and a caller may request it any
            // number of times.
            return new EntLibSQLiteNCRECBTTestingArrangeDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingDAO。
        /// </summary>
        /// <returns>INCRECBTTestingDAO。</returns>
        public INCRECBTTestingDAO GetCBTTestingDAO()
        {
            // The testing DAO is created per call like every other getter, so holding one instance
            // across operations is left to the caller.
            return new EntLibSQLiteNCRECBTTestingDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingCenterDAO。
        /// </summary>
        /// <returns>INCRECBTTestingCenterDAO。</returns>
        public INCRECBTTestingCenterDAO GetCBTTestingCenterDAO()
        {
            // The center DAO and the room DAO below come from separate getters, so callers request
            // each on its own.
            return new EntLibSQLiteNCRECBTTestingCenterDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingRoomDAO。
        /// </summary>
        /// <returns>INCRECBTTestingRoomDAO。</returns>
        public INCRECBTTestingRoomDAO GetCBTTestingRoomDAO()
        {
            // The room DAO gets the same connection string as the center DAO above, so both
            // address the same SQLite database.
            return new EntLibSQLiteNCRECBTTestingRoomDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingPublishLogEntryDAO。
        /// </summary>
        /// <returns>INCRECBTTestingPublishLogEntryDAO。</returns>
        public INCRECBTTestingPublishLogEntryDAO GetCBTTestingPublishLogEntryDAO()
        {
            // The publish-log DAO and the recycle-log DAO below are distinct types behind distinct
            // interfaces.
            return new EntLibSQLiteNCRECBTTestingPublishLogEntryDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingRecycleLogEntryDAO。
        /// </summary>
        /// <returns>INCRECBTTestingRecycleLogEntryDAO。</returns>
        public INCRECBTTestingRecycleLogEntryDAO GetCBTTestingRecycleLogEntryDAO()
        {
            // The recycle-log DAO is separate from the recycle DAO and the recycle-combin DAO that
            // follow, and each has its own getter.
            return new EntLibSQLiteNCRECBTTestingRecycleLogEntryDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingRecycleDAO。
        /// </summary>
        /// <returns>INCRECBTTestingRecycleDAO。</returns>
        public INCRECBTTestingRecycleDAO GetCBTTestingRecycleDAO()
        {
            // The recycle DAO is created fresh each call, like the recycle-log and recycle-combin
            // DAOs around it.
            return new EntLibSQLiteNCRECBTTestingRecycleDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingRecycleCombinDAO。
        /// </summary>
        /// <returns>INCRECBTTestingRecycleCombinDAO。</returns>
        public INCRECBTTestingRecycleCombinDAO GetCBTTestingRecycleCombinDAO()
        {
            // The combin DAO shares nothing with the recycle DAO above except the connection
            // string.
            return new EntLibSQLiteNCRECBTTestingRecycleCombinDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingStatTraceDAO。
        /// </summary>
        /// <returns>INCRECBTTestingStatTraceDAO。</returns>
        public INCRECBTTestingStatTraceDAO GetCBTTestingStateTraceDAO()
        {
            // The method name spells StateTrace, while the interface and the class it builds spell
            // StatTrace.
            return new EntLibSQLiteNCRECBTTestingStatTraceDAO(ConnectionString);
        }


        /// <summary>
        /// 获取NCRECBTTestingAccountRoleDAO。
        /// </summary>
        /// <returns>INCRECBTTestingAccountRoleDAO。</returns>
        public INCRECBTTestingAccountRoleDAO GetCBTTestingAccountRoleDAO()
        {
            // The account-role DAO follows the same one-argument construction as every other
            // getter here.
            return new EntLibSQLiteNCRECBTTestingAccountRoleDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingSettingDAO
        /// </summary>
        /// <returns>INCRECBTTestingSettingDAO</returns>
        public INCRECBTTestingSettingDAO GetCBTTestingSettingDAO()
        {
            // The settings DAO built here is EntLibSQLiteNCRECBTTestingSettingDAO, whose
            // LoadSettingList reads every row of WELSAVIO_CBT_TT_SETT.
            return new EntLibSQLiteNCRECBTTestingSettingDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRERecycleCandidateDataDeleteDAO
        /// </summary>
        /// <returns>INCRERecycleCandidateDataDeleteDAO</returns>
        public INCRERecycleCandidateDataDeleteDAO GetRecycleCandidateDataDeleteDAO()
        {
            // Like the test-candidate DAO above, this class carries the WELSAVIO prefix, while the
            // others carry NCRECBT.
            return new EntLibSQLiteWELSAVIORecycleCandidateDataDeleteDAO(ConnectionString);
        }


        /// <summary>
        /// 获取NCRECBTExamDAO
        /// </summary>
        /// <returns>INCRECBTExamDAO</returns>
        public INCRECBTExamDAO GetCBTExamDAO()
        {
            // The exam DAO is built per call from the current ConnectionString, like its
            // neighbours.
            return new EntLibSQLiteNCRECBTExamDAO(ConnectionString);
        }

        /// <summary>
        /// 获取NCRECBTTestingRunResourceDAO
        /// </summary>
        /// <returns>INCRECBTTestingRunResourceDAO</returns>
        public INCRECBTTestingRunResourceDAO GetCBTTestingRunResourceDAO()
        {
            // The class implements INCRECBTDAOFactory, so any getter added to that interface must
            // also be added here, passing ConnectionString in the same way.
            return new EntLibSQLiteNCRECBTTestingRunResourceDAO(ConnectionString);
        }
        #endregion
    }
}
