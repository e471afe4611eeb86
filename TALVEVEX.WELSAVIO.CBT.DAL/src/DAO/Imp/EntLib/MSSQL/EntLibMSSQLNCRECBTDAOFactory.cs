/*
 * Hands out SQL Server data access objects for the CBT sitting tables, all bound to the one
 * connection string given at construction. Each accessor builds a new DAO instance on every call
 * and passes it the current ConnectionString, so nothing is cached and callers share nothing but
 * that string. Callers pick the accessor for the table group they need and run their queries
 * through the returned object. The factory itself never opens a connection.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;

using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL;

using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{	
	/// <summary>
	/// 连接微软SQLServer的DAO工厂类
	/// </summary>
	public class EntLibMSSQLNCRECBTDAOFactory : INCRECBTDAOFactory
	{
		/// <summary>
		/// 连接数据库的构造函数
		/// </summary>
		/// <param name="connectionString">连接字符串</param>
		public EntLibMSSQLNCRECBTDAOFactory(string connectionString)
		{
			// The value is stored as given, with no check for null or empty. A bad string only
			// shows up when a DAO built later tries to reach the database.
			this.ConnectionString = connectionString;
		}


		/// <summary>
		/// 连接字符串
		/// </summary>
		public string ConnectionString { get; protected set; }


        #region INCRECBTDAOFactory 成员

        /// <summary>
        /// Every call returns a fresh object, so two calls give two separate instances that share
        /// only the connection string. A caller that wants one instance across several steps must
        /// keep the reference itself.
        /// </summary>
        public ICommandExecuteDAO GetCommandExecuteDAO()
        {
            // ConnectionString is read at call time. If a subclass resets it through the protected
            // setter, DAOs created afterwards use the new value, while ones already handed out
            // keep the string they were built with.
            return new EntLibMSSQLCommandExecuteDAO(this.ConnectionString);
        }

        public INCRECBTManagerDAO GetCBTManagerDAO()
        {
            return new EntLibMSSQLNCRECBTManagerDAO(this.ConnectionString);
        }

        public INCRETestCandidateDAO GetTestCandidateDAO()
        {
            return new EntLibMSSQLNCRETestCandidateDAO(this.ConnectionString);
        }

        public INCRECBTTestingCandidateDAO GetCBTTestingCandidateDAO()
        {
            return new EntLibMSSQLNCRECBTTestingCandidateDAO(this.ConnectionString);
        }

        public INCRECBTTestingPaperDAO GetCBTPaperDAO()
        {
            return new EntLibMSSQLNCRECBTTestingPaperDAO(this.ConnectionString);
        }

        public INCRECBTTestingAssessmentDAO GetCBTTestingAssessmentDAO()
        {
            return new EntLibMSSQLNCRECBTTestingAssessmentDAO(this.ConnectionString);
        }

        public INCRECBTTestingAssessmentPaperDAO GetCBTTestingAssessmentPaperDAO()
        {
            return new EntLibMSSQLNCRECBTTestingAssessmentPaperDAO(this.ConnectionString);
        }

        public INCRECBTTestingOpenDAO GetCBTTestingOpenDAO()
        {
            return new EntLibMSSQLNCRECBTTestingOpenDAO(this.ConnectionString);
        }

        public INCRECBTTestingArrangeDAO GetCBTTestingArrangeDAO()
        {
            return new EntLibMSSQLNCRECBTTestingArrangeDAO(this.ConnectionString);
        }

        public INCRECBTTestingDAO GetCBTTestingDAO()
        {
            return new EntLibMSSQLNCRECBTTestingDAO(this.ConnectionString);
        }

        public INCRECBTTestingCenterDAO GetCBTTestingCenterDAO()
        {
            return new EntLibMSSQLNCRECBTTestingCenterDAO(this.ConnectionString);
        }

        public INCRECBTTestingRoomDAO GetCBTTestingRoomDAO()
        {
            return new EntLibMSSQLNCRECBTTestingRoomDAO(this.ConnectionString);
        }

        public INCRECBTTestingPublishLogEntryDAO GetCBTTestingPublishLogEntryDAO()
        {
            return new EntLibMSSQLNCRECBTTestingPublishLogEntryDAO(this.ConnectionString);
        }

        public INCRECBTTestingRecycleLogEntryDAO GetCBTTestingRecycleLogEntryDAO()
        {
            return new EntLibMSSQLNCRECBTTestingRecycleLogEntryDAO(this.ConnectionString);
        }

        public INCRECBTTestingRecycleDAO GetCBTTestingRecycleDAO()
        {
            return new EntLibMSSQLNCRECBTTestingRecycleDAO(this.ConnectionString);
        }

        public INCRECBTTestingRecycleCombinDAO GetCBTTestingRecycleCombinDAO()
        {
            return new EntLibMSSQLNCRECBTTestingRecycleCombinDAO(this.ConnectionString);
        }

        public INCRECBTTestingStatTraceDAO GetCBTTestingStateTraceDAO()
        {
            return new EntLibMSSQLNCRECBTTestingStatTraceDAO(this.ConnectionString);
        }

        public INCRECBTTestingAccountRoleDAO GetCBTTestingAccountRoleDAO()
        {
            return new EntLibMSSQLNCRECBTTestingAccountRoleDAO(this.ConnectionString);
        }

        public INCRECBTTestingSettingDAO GetCBTTestingSettingDAO()
        {
            return new EntLibMSSQLNCRECBTTestingSettingDAO(this.ConnectionString);
        }

        public INCRERecycleCandidateDataDeleteDAO GetRecycleCandidateDataDeleteDAO()
        {
            return new EntLibMSSQLNCRERecycleCandidateDataDeleteDAO(this.ConnectionString);
        }
        
        public INCRECBTExamDAO GetCBTExamDAO()
        {
            return new EntLibMSSQLNCRECBTExamDAO(this.ConnectionString);
        }

        public INCRECBTTestingRunResourceDAO GetCBTTestingRunResourceDAO()
        {
            // To expose another DAO type, add a method that follows the same pattern: a new
            // instance constructed with ConnectionString.
            return new EntLibMSSQLNCRECBTTestingRunResourceDAO(this.ConnectionString);
        }

        #endregion
    }
}
