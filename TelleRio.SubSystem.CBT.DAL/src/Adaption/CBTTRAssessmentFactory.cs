/*
 * Converts assessment rules and their settings between database rows and domain objects. Reading a
 * row is more than a copy: an assessment's Testing is looked up from the stored TESTING SID
 * through ITRTestingSource, and a setting's Assessment is looked up from ASSESSMENT_SID through
 * ITRAssessmentSource. Writing back flattens these references into SIDs. Debug.Assert checks that
 * the references are present, but only in debug builds. The maximum duration moves through
 * TimeValue.FromStandard and ToStandard, and the using state is cast between its enum and Int32.
 */
using System;
using System.Collections.Generic;

using TelleRio.Biz.Model.Paper.Item;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    /// <summary>
    /// CBT测试运行组卷规则类型工厂：类型转换。
    /// </summary>
    public class CBTTRAssessmentFactory
    {
        /// <summary>
        /// 将测试运行组卷规则数据库对象转换为组卷规则对象。
        /// </summary>
        /// <param name="entity_Assessment">测试运行组卷规则数据库对象</param>
        /// <param name="testingSource">考试数据源</param>
        /// <returns>组卷规则对象，转换失败返回null</returns>
        public static TRAssessment MakeTRAssessmentFromEntity(CBT_TR_ASSESSMENT entity_Assessment, ITRTestingSource testingSource)
        {
            //判断源是否为空
            if (entity_Assessment == null) return null;

            //转换
            var assessment = new TRAssessment(entity_Assessment.ASSESSMENT_SID,
                                              entity_Assessment.CREATE_TIME,
                                              entity_Assessment.NAME,
                                              entity_Assessment.CODE,
                                              (TelleRio.Biz.DataField.UsingState.UsingStateValue)entity_Assessment.USING_STATE,
                                              entity_Assessment.EFFECTIVE_BEGIN_TIME,
                                              entity_Assessment.EFFECTIVE_END_TIME,
                                              TelleRio.Infrastructure.DataType.TimeValue.FromStandard(entity_Assessment.TIMING_MAX_DURATION))
            {
                AttrVals = entity_Assessment.ATTR_VALS,
                Testing = testingSource.GetTRTestingBySID(entity_Assessment.TESTING)
            };

            //返回对象
            return assessment;
        }

        /// <summary>
        /// 将测试运行组卷规则数据库对象集合转换为组卷规则对象集合。
        /// </summary>
        /// <param name="entity_Assessments">测试运行组卷规则数据库对象集合</param>
        /// <param name="testingSource">考试数据源</param>
        /// <returns>组卷规则对象集合</returns>
        public static TRAssessmentList MakeTRAssessmentsFromEntities(IEnumerable<CBT_TR_ASSESSMENT> entity_Assessments, ITRTestingSource testingSource)
        {
            //返回对象集合
            TRAssessmentList assessments = new TRAssessmentList();
            //添加对象
            foreach (CBT_TR_ASSESSMENT entity_assessment in entity_Assessments)
            {
                // The collection itself must not be null, because there is no null check before
                // the foreach. testingSource must also be non-null, because the single converter
                // calls it without a check. N rows cause N GetTRTestingBySID lookups, and a null
                // row becomes a null entry.
                assessments.Add(MakeTRAssessmentFromEntity(entity_assessment, testingSource));
            }

            //返回对象集合
            return assessments;
        }

        /// <summary>
        /// 将组卷规则对象转换为测试运行组卷规则数据库对象。
        /// </summary>
        /// <param name="assessment">组卷规则对象</param>
        /// <returns>测试运行组卷规则数据库对象，转换失败返回null</returns>
        public static CBT_TR_ASSESSMENT MakeEntityFromTRAssessment(TRAssessment assessment)
        {
            //判断源是否为空
            if (assessment == null) return null;

            //需要指定组卷规则所从属的考试
            System.Diagnostics.Debug.Assert(assessment.Testing != null);

            //转换
            var entity_Assessment = new CBT_TR_ASSESSMENT(assessment.SID,
                                                          assessment.Testing.SID,
                                                          assessment.CreateTime,
                                                          assessment.Name,
                                                          assessment.Code,
                                                          assessment.AttrVals,
                                                          (Int32)assessment.UsingState,
                                                          assessment.EffectiveTimeRange.Begin,
                                                          assessment.EffectiveTimeRange.End,
                                                          assessment.TimingMaxDuration.ToStandard());

            //返回对象
            return entity_Assessment;
        }

        /// <summary>
        /// 将测试运行组卷规则设置数据库对象转换为组卷规则设置对象。
        /// </summary>
        /// <param name="entity_AssessmentSetting">测试运行组卷规则设置数据库对象</param>
        /// <param name="assessmentSource">组卷规则来源</param>
        /// <returns>组卷规则设置对象，转换失败返回null</returns>
        public static TRAssessmentSetting MakeTRAssessmentSettingFromEntity(CBT_TR_ASSESSMENT_SETTING entity_AssessmentSetting, ITRAssessmentSource assessmentSource)
        {
            //判断源是否为空
            if (entity_AssessmentSetting == null) return null;

            //创建对象
            var assessmentSetting = new TRAssessmentSetting(entity_AssessmentSetting.SETTING_TIP_TIMING_REMAIN);

            // The assessment source is optional here. When it is null, the setting carries only
            // the timing tip value, and nothing assigns Assessment. The reverse converter asserts
            // ExistsAssessment() before it writes.
            if (assessmentSource != null)
            {
                // Only the stored assessment SID is used on read. The testing SID that
                // MakeEntityFromTRAssessmentSetting writes is not read back here.
                assessmentSetting.Assessment = assessmentSource.GetTRAssessmentBySID(entity_AssessmentSetting.ASSESSMENT_SID);
            }

            //返回对象
            return assessmentSetting;
        }

        /// <summary>
        /// 将组卷规则设置对象转换为测试运行组卷规则设置数据库对象。
        /// </summary>
        /// <param name="assessmentSetting">组卷规则设置对象</param>
        /// <returns>测试运行组卷规则设置数据库对象，转换失败返回null</returns>
        public static CBT_TR_ASSESSMENT_SETTING MakeEntityFromTRAssessmentSetting(TRAssessmentSetting assessmentSetting)
        {
            //判断源是否为空
            if (assessmentSetting == null) return null;

            //判断数据环境是否存在
            System.Diagnostics.Debug.Assert(assessmentSetting.ExistsAssessment());

            //转换
            var entity_AssessmentSetting = new CBT_TR_ASSESSMENT_SETTING(assessmentSetting.GetAssessmentSID(),
                                                                         assessmentSetting.GetTestingSID(),
                                                                         assessmentSetting.TipTimingRemainValue);

            //返回对象
            return entity_AssessmentSetting;
        }
    }
}
