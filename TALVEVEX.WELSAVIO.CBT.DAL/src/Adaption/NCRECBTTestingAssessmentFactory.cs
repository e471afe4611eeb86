/*
 * Converts assessment rows between the WELSAVIO_CBT_TESTING_ASSESSMENT entity and the
 * NCRECBTTestingAssessment domain object, in both directions. Going to the domain, the integer
 * grade becomes a subject grade via WELSAVIOSubjectGrade.ConvertFromInteger, the stored duration
 * goes through TimeValue.MakeStandard, and the caller's testing object is attached. The list
 * method runs each row through the single-row method with that same testing object. Going back,
 * both conversions are reversed, and the parent is stored only as the testing SID string the
 * caller passes.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    /// <summary>
    /// 构造NCRE_CBT领域对象工厂静态类
    /// </summary>
    public static class NCRECBTTestingAssessmentFactory
    {
        /// <summary>
        /// 生成考试场次内考试科目领域对象
        /// </summary>
        /// <param name="entityTestingAssessment">考试场次内考试科目实体</param>
        /// <returns>考试场次内考试科目领域对象实体</returns>
        public static NCRECBTTestingAssessment MakeTestingAssessmentFromEntity(WELSAVIO_CBT_TESTING_ASSESSMENT entityTestingAssessment, NCRECBTTesting testing)
        {
            // A null entity yields null instead of an exception, so callers must check the result.
            if (entityTestingAssessment == null) return null;

            // The parent testing is not looked up here, so the caller must already have built it
            // and passes it in.
            return new NCRECBTTestingAssessment(
                entityTestingAssessment.SID,
                entityTestingAssessment.NAME,
                entityTestingAssessment.CODE,
                WELSAVIOSubjectGrade.ConvertFromInteger(entityTestingAssessment.GRADE),
                 TimeValue.MakeStandard( entityTestingAssessment.TIMING_DURATION),
                entityTestingAssessment.BEGIN_TIME,
                entityTestingAssessment.END_TIME,
                testing//处于循环引用关系
            );

        }

        /// <summary>
        /// 生成考试场次内考试科目领域对象列表
        /// </summary>
        /// <param name="entityTestingAssessments">考试场次内考试科目实体列表</param>
        /// <returns>考试场次内考试科目领域对象实体列表</returns>
        public static NCRECBTTestingAssessmentList MakeTestingAssessmentsFromEntities(IEnumerable<WELSAVIO_CBT_TESTING_ASSESSMENT> entityTestingAssessments, NCRECBTTesting testing)
        {
            NCRECBTTestingAssessmentList assessments = new NCRECBTTestingAssessmentList();
            // A null sequence throws when enumerated. A null element becomes a null handed to Add,
            // because the single-row method returns null for it.
            foreach (var entityTestingAssessment in entityTestingAssessments)
            {
                assessments.Add(NCRECBTTestingAssessmentFactory.MakeTestingAssessmentFromEntity(entityTestingAssessment, testing));
            }
            return assessments;

        }


        /// <summary>
        /// 生成考试科目实体
        /// </summary>
        /// <param name="testingAssessment">考试科目领域对象实体</param>
        /// <param name="testingSID">考试场次SID</param>
        /// <returns>考试科目实体</returns>
        public static WELSAVIO_CBT_TESTING_ASSESSMENT MakeEntityFromTestingAssessment(NCRECBTTestingAssessment testingAssessment,String testingSID)
        {
            // Casting to object forces a plain reference check, which bypasses any == operator the
            // domain type may overload.
            if ((object)testingAssessment == null) return null;

            // testingSID is the last constructor argument. Grade and duration use the inverse
            // conversions of the ones used when loading.
            var entity = new WELSAVIO_CBT_TESTING_ASSESSMENT(
                testingAssessment.SID,
                testingAssessment.Name,
                testingAssessment.Code,
                WELSAVIOSubjectGrade.ConvertToInteger( testingAssessment.Grade),
                testingAssessment.TimingDuration.ToStandard(),
                testingAssessment.BeginTime,
                testingAssessment.EndTime,
                testingSID);
           return entity;
        }
    }
}
