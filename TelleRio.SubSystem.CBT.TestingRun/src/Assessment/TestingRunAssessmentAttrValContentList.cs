/*
 * A list of assessment attribute value contents that can be searched by assessment code; the
 * lookup returns the first content whose code matches exactly, or null.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
    /// <summary>
    /// 评估属性值内容列表
    /// </summary>
    public class TestingRunAssessmentAttrValContentList : List<TRAssessmentAttrValContent>, ITRAssessmentAttrValContentCollection
    {
        public TRAssessmentAttrValContent GetTRAssessmentAttrValContentByAssessmentCode(String assessmentCode)
        {
            return this.Find(content => String.Equals(content.AssessmentCode, assessmentCode));
        }
    }
}
