/*
 * Maps a section pick mode to a picker. Each known mode constructs its picker over the shared
 * counter, the candidate item groups and the section SID. Any other mode throws
 * NotSupportedException naming that mode. The default variant asks TRPaperExtractContext for the
 * valid default mode and goes through the same switch.
 */
using System;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 标准的节题项组挑选器提供者：按挑选方式创建挑选器。
    /// </summary>
    public class TRSectionPIGPickProvider : ITRSectionPIGPickProvider
    {
        public TRSectionPIGPickBase GetSectionPIGPick(TRSectionPIGPickMode sectionPIGPickMode, TRSectionPIGPickCounter pigPickCounter, IPartitionItemGroupCollection pigRange, string sectionStructSID)
        {
            switch (sectionPIGPickMode)
            {
                case TRSectionPIGPickMode.Random:
                    return new TRSectionPIGPickRandom(pigPickCounter, pigRange, sectionStructSID);
                case TRSectionPIGPickMode.MinCountThenFirst:
                    return new TRSectionPIGPickMinCountThenFirst(pigPickCounter, pigRange, sectionStructSID);
                case TRSectionPIGPickMode.MinCountThenRandom:
                    return new TRSectionPIGPickMinCountThenRandom(pigPickCounter, pigRange, sectionStructSID);
                default:
                    // Catches enum values outside the three cases, such as an integer cast to the
                    // mode type or a mode that has no picker here.
                    throw new NotSupportedException(sectionPIGPickMode.ToString());
            }
        }

        public TRSectionPIGPickBase GetSectionPIGPickWithDefault(TRSectionPIGPickCounter pigPickCounter, IPartitionItemGroupCollection pigRange, string sectionStructSID)
        {
            return GetSectionPIGPick(TRPaperExtractContext.GetValidDefaultSectionPIGPickMode(), pigPickCounter, pigRange, sectionStructSID);
        }
    }
}
