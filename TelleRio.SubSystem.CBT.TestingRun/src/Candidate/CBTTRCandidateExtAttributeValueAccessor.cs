/*
 * Turns one candidate into a fresh set of three labelled string values: the test code, the XM
 * value and the ID code, each under a fixed caption ending in a full-width colon.
 */
using TelleRio.SubSystem.CBT.Model.Attribute.Extends.Ext;

namespace TelleRio.SubSystem.CBT.TestingRun.Candidate
{
    /// <summary>
    /// 试卷中考生扩展属性值供给器类
    /// </summary>
    public class CBTTRCandidateExtAttributeValueAccessor
    {
        /// <summary>
        /// 默认构造器
        /// </summary>
        public CBTTRCandidateExtAttributeValueAccessor()
        { }

        /// <summary>
        /// Static, so no instance is needed; a null candidate fails at the first property read with
        /// a NullReferenceException.
        /// </summary>
        public static ExtAttributeValueSet GetExtAttributeValues(TRCandidate candidate)
        {
            ExtAttributeValueSet extAttributeValueSet = new ExtAttributeValueSet();

            //考号
            extAttributeValueSet.SetAttributeValue(new ExtStringAttributeValue
                ("考号：", 
                candidate.TestCode));

            //姓名
            extAttributeValueSet.SetAttributeValue(new ExtStringAttributeValue
                ("姓名：",
                candidate.XM));

            //证件号
            extAttributeValueSet.SetAttributeValue(new ExtStringAttributeValue
                ("证件：",
                candidate.IDCode));

            return extAttributeValueSet;
        }
    }
}
