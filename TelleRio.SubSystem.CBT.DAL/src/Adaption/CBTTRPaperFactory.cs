/*
 * Maps paper records onto testing-run papers, either creating a new paper or overwriting the
 * metadata of one already loaded. Integer using states are converted with
 * UsingState.ConvertFromInteger, and each paper is attached to the assessment passed in.
 */
using System.Collections.Generic;

using TelleRio.Biz.DataField;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    /// <summary>
    /// CBT试卷工厂：试卷记录（不含数据内容）与测试运行试卷之间的类型转换。
    /// </summary>
    public static class CBTTRPaperFactory
    {
        public static TRPaper MakeTRPaperFromEntity(CBT_TR_PAPER entity, TRAssessment assessment)
        {
            // The effective begin and end times are passed separately here, whereas
            // InitTRPaperFromEntity combines them into a DateTimeRange.
            TRPaper paper = new TRPaper(entity.PAPER_SID, entity.NAME, entity.CODE, entity.CREATE_TIME,
                UsingState.ConvertFromInteger(entity.USING_STATE), entity.ATTR_VALS,
                entity.EFFECTIVE_BEGIN_TIME, entity.EFFECTIVE_END_TIME, entity.DATA_NAME,
                UsingState.ConvertFromInteger(entity.DATA_CONTENT_USING_STATE));
            paper.Assessment = assessment;
            return paper;
        }

        public static TRPaperList MakeTRPapersFromEntities(IEnumerable<CBT_TR_PAPER> entities, TRAssessment assessment)
        {
            TRPaperList papers = new TRPaperList();
            foreach (CBT_TR_PAPER entity in entities)
            {
                // Every paper in the list shares the same assessment.
                papers.Add(MakeTRPaperFromEntity(entity, assessment));
            }
            return papers;
        }

        /// <summary>
        /// 将试卷记录的元数据写入已加载的试卷，并将试卷关联到测试评估。
        /// </summary>
        public static void InitTRPaperFromEntity(CBT_TR_PAPER entity, TRAssessment assessment, ref TRPaper paper)
        {
            // Only assigns properties on the given object and never replaces paper, so the
            // caller's reference stays the same and any field not set here keeps its loaded value.
            paper.SID = entity.PAPER_SID;
            paper.Name = entity.NAME;
            paper.Code = entity.CODE;
            paper.CreateTime = entity.CREATE_TIME;
            paper.AttrVals = entity.ATTR_VALS;
            paper.UsingState = UsingState.ConvertFromInteger(entity.USING_STATE);
            paper.EffectiveTimeRange = new DateTimeRange(entity.EFFECTIVE_BEGIN_TIME, entity.EFFECTIVE_END_TIME);
            paper.DataName = entity.DATA_NAME;
            paper.DataContentUsingState = UsingState.ConvertFromInteger(entity.DATA_CONTENT_USING_STATE);
            paper.Assessment = assessment;
        }
    }
}
