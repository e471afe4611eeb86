/*
 * Converts a session login record between the database row CBT_TR_SESSION_LOGIN and the
 * TRSessionLogin business object. Both directions accept null and return null. Loading resolves
 * the stored session SID through an ITRSessionSource and turns the integer login state into a
 * LoginState via LoginState.ConvertFromInteger. Saving reverses both steps with Session.GetSID()
 * and LoginState.ConvertToInteger. Address and last communication time are copied as they are.
 */
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Session;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
	/// <summary>
	/// 测试活动的测试进程-会话登录信息 的数据实体转业务实体的适配工厂方法集合
	/// </summary>
	public static class CBTTRSessionLoginFactory
	{
		/// <summary>
		/// 由数据实体转业务实体
        /// <param name="entity_SessionLogin">测试活动的测试进程-会话登录信息 数据实体 为空时返回空</param>		
        /// <param name="sessionSource">测试活动的测试进程-会话对象源 不能为空</param>
        /// <return> 测试活动的测试进程-会话登录信息 业务实体 </return>
		/// </summary>
		public static TRSessionLogin MakeTestingRunSessionLoginFromEntity(CBT_TR_SESSION_LOGIN entity_SessionLogin,
            ITRSessionSource sessionSource)
		{
			System.Diagnostics.Debug.Assert(sessionSource != null);
			// A missing row yields a null login rather than an exception, so callers must handle
			// null.
			if (null == entity_SessionLogin)
			{
				return null;
			}

			TRSessionLogin testingRunSessionLogin = new TRSessionLogin(

                sessionSource.GetTRSessionBySID(entity_SessionLogin.SESSION),

				LoginState.ConvertFromInteger(entity_SessionLogin.LOGIN_STATE),
                

				entity_SessionLogin.LOGIN_ADDRESS,

				entity_SessionLogin.LOGIN_LAST_COMM_TIME

			);

			return testingRunSessionLogin;
		}

		/// <summary>
		/// 由业务实体转数据实体
        /// <param name="testingSessionLogin">测试活动的测试进程-会话登录信息 业务实体 为空时返回空</param>
        /// <return> 测试活动的测试进程-会话登录信息 数据实体 </return>
		/// </summary>
		public static CBT_TR_SESSION_LOGIN MakeEntityFromTestingRunSessionLogin(TRSessionLogin testingSessionLogin)
		{
			// Null passes the assertion. A non-null login must carry a session, because its SID
			// becomes the row's session value.
			System.Diagnostics.Debug.Assert(null == testingSessionLogin || testingSessionLogin.ExistsSession());
			if (null == testingSessionLogin)
			{
				return null;
			}

			CBT_TR_SESSION_LOGIN entity = new CBT_TR_SESSION_LOGIN(

				testingSessionLogin.Session.GetSID(),

				LoginState.ConvertToInteger(testingSessionLogin.LoginState),
				
				testingSessionLogin.LoginAddress,

				testingSessionLogin.LoginLastCommTime

			);

			return entity;
		}
	}
}
