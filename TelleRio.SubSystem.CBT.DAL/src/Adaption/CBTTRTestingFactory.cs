/*
 * Converts between CBT_TR_TESTING database rows and TRTesting runtime objects, in both directions.
 * Going from entity to object, the scalar columns go through the TRTesting constructor, then the
 * stored attribute values are assigned, and the linked exam is loaded only when an exam source is
 * supplied. The list method passes no source, so it does not load exams. Going from object to
 * entity, the exam is written back as its SID via GetExamSID, and the effective time range is
 * split into begin and end columns.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using UsingStateValue = TelleRio.Biz.DataField.UsingState.UsingStateValue;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
	/// <summary>
	/// CBT测试运行时：测试的工厂，用于实体与对象的相互转换
	/// </summary>
	public class CBTTRTestingFactory
	{
		/// <summary>
        /// 从实体到测试对象
        /// </summary>
        /// <param name="entity_Testing">实体</param>
        /// <param name="testingRunExamSource">测试对象中的试卷属性的来源接口</param>
        /// <returns>作业管理中的对象，测试</returns>
        public static TRTesting MakeTRTestingFromEntity(CBT_TR_TESTING entity_Testing, ITRExamSource testingRunExamSource = null)
        {                       
            // A null entity yields null rather than an exception, so callers must handle a null
            // result.
            if (entity_Testing == null)
            {
                return null;
            }
            
            // USING_STATE is stored as an integer and cast to UsingStateValue here;
            // MakeEntityFromTRTesting casts it back with (int), so both directions rely on the
            // same numeric values.
            var testing = new TRTesting(
                entity_Testing.SID
                , entity_Testing.CREATE_TIME
                , entity_Testing.NAME
                , entity_Testing.CODE
                , (UsingStateValue)entity_Testing.USING_STATE
                , entity_Testing.EFFECTIVE_BEGIN_TIME
                , entity_Testing.EFFECTIVE_END_TIME
                , entity_Testing.VERSION_SEQ);

            //实体里面的属性值拥有优先权
            testing.AttrVals = entity_Testing.ATTR_VALS;
            
            //属性扩展的加载
            if (testingRunExamSource != null)
            {
                // The EXAM column holds only the exam's SID; the full exam object comes from the
                // source through that SID.
                testing.Exam = testingRunExamSource.GetTestingRunExamBySID(entity_Testing.EXAM);
            }

            return testing;
        }


        /// <summary>
        /// 从实体到测试对象集合
        /// </summary>
        /// <param name="entity_Testings">实体集合</param>
        /// <returns>测试对象集合</returns>
        public static TRTestingList MakeTRTestingsFromEntities(IEnumerable<CBT_TR_TESTING> entity_Testings)
        {
            TRTestingList testings = new TRTestingList();
            // A null sequence throws when enumerated; an empty one returns an empty TRTestingList.
            foreach (var entity in entity_Testings)
            {
                // No exam source is passed, so Exam is not loaded for these items; a null element
                // in the sequence leads to a null being passed to Add.
                testings.Add(MakeTRTestingFromEntity(entity));
            }

            return testings;
        }
       

        /// <summary>
        /// 从TRTesting对象到CBT_TR_TESTING实体
        /// </summary>
        /// <param name="testing">TRTesting对象</param>
        /// <returns>CBT_TR_TESTING实体</returns>
        public static CBT_TR_TESTING MakeEntityFromTRTesting(TRTesting testing)
        {
            if (testing == null)
            {
                return null;
            }

            // The arguments are positional and must follow the CBT_TR_TESTING constructor's
            // parameter order; the exam is stored by SID only.
            return new CBT_TR_TESTING(
                testing.SID
                , testing.GetExamSID()
                , testing.CreateTime
                , testing.Name
                , testing.Code
                , testing.AttrVals
                , (int)testing.UsingState
                , testing.EffectiveTimeRange.Begin
                , testing.EffectiveTimeRange.End
                , testing.VersionSeq);
        }   
	}
}
