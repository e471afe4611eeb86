/*
 * Converts an apply-assessment process between the database row type
 * CBT_TR_APPLY_ASSESSMENT_PROCESS and the TRApplyAssessmentProcess business object, in both
 * directions. The row stores only the SID of its apply-assessment, so loading resolves that SID
 * through the supplied ITRApplyAssessmentSource, while saving writes back ApplyAssessment.SID. The
 * paper, page, section and apply-assessment-paper values are copied across unchanged.
 */
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
	/// <summary>
	/// 测试活动的测试进程 的数据实体转业务实体的适配工厂方法集合
	/// </summary>
	public static class CBTTRApplyAssessmentProcessFactory
	{
		/// <summary>
		/// 由数据实体转业务实体
        /// <param name="entity_ApplyAssessmentProcess">测试活动的测试进程 数据实体 不能为空</param>		
        /// <param name="applyAssessmentSource">评估应用源 不能为空</param>
        /// <return> 测试活动的测试进程 业务实体 </return>
		/// </summary>
		public static TRApplyAssessmentProcess MakeTestingRunApplyAssessmentProcessFromEntity(CBT_TR_APPLY_ASSESSMENT_PROCESS entity_ApplyAssessmentProcess,
            ITRApplyAssessmentSource applyAssessmentSource)
		{
			// Debug.Assert is compiled out of release builds, so there a null source shows up as a
			// NullReferenceException at the lookup below rather than as an assertion.
			System.Diagnostics.Debug.Assert(applyAssessmentSource != null);


			// Argument order mirrors the reverse conversion: apply-assessment, then paper, page,
			// section and apply-assessment paper. The four SIDs are all strings, so swapping two
			// of them would still compile.
			TRApplyAssessmentProcess testingRunApplyAssessmentProcess = new TRApplyAssessmentProcess(

                applyAssessmentSource.GetTRApplyAssessmentBySID(entity_ApplyAssessmentProcess.APPLY_ASSESSMENT),

				entity_ApplyAssessmentProcess.CURRENT_PAPER,
				
				entity_ApplyAssessmentProcess.CURRENT_PAGE,

				entity_ApplyAssessmentProcess.CURRENT_SECTION,

				entity_ApplyAssessmentProcess.CURRENT_APPLY_ASSESSMENT_PAPER

			);

			return testingRunApplyAssessmentProcess;
		}

		/// <summary>
		/// 由业务实体转数据实体
        /// <param name="testingApplyAssessmentProcess">测试活动的测试进程 业务实体 不能为空</param>
        /// <return> 测试活动的测试进程 数据实体 </return>
		/// </summary>
		public static CBT_TR_APPLY_ASSESSMENT_PROCESS MakeEntityFromTestingRunApplyAssessmentProcess(TRApplyAssessmentProcess testingApplyAssessmentProcess)
		{
			// The process must hold an apply-assessment, because its SID is read below to fill the
			// row's reference to it. Release builds skip this check.
			System.Diagnostics.Debug.Assert(testingApplyAssessmentProcess.ExistsApplyAssessment());


			// The SIDs are passed in the same order the business constructor takes them, so a
			// round trip keeps each value in its slot.
			CBT_TR_APPLY_ASSESSMENT_PROCESS entity = new CBT_TR_APPLY_ASSESSMENT_PROCESS(

				testingApplyAssessmentProcess.ApplyAssessment.SID,

				testingApplyAssessmentProcess.PaperSID,
				
				testingApplyAssessmentProcess.PageSID,

                testingApplyAssessmentProcess.SectionSID,

                testingApplyAssessmentProcess.ApplyAssessmentPaperSID

			);

			return entity;
		}
	}
}
