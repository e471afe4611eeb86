/*
 * Reads and writes mark standards as XML, either one at a time or as a list. The single form
 * serializes through PFMarkStandardBase, so XmlInclude picks the concrete entity. The list form
 * serializes a List of that base type. Every element goes through PFMarkStandardBase's converters,
 * so an unsupported type throws ArgumentException.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Profile.Entity.Mark.Standard;

namespace TelleRio.Biz.Profile
{
    /// <summary>
    /// 评分标准档案（单个或列表）
    /// </summary>
    public class MarkStandardProfile : ProfileBase
    {
        public MarkStandardBase LoadFromFile(string filePath)
        {
            return LoadFromString(ReadFromFile(filePath));
        }

        public void SaveToFile(MarkStandardBase markStandard, string filePath)
        {
            WriteToFile(SaveToString(markStandard), filePath);
        }

        public MarkStandardBase LoadFromString(string s)
        {
            return PFMarkStandardBase.ToMarkStandard(ProfileSerializer.DeserializeXml<PFMarkStandardBase>(s));
        }

        public string SaveToString(MarkStandardBase markStandard)
        {
            return ProfileSerializer.SerializeXml(PFMarkStandardBase.FromMarkStandard(markStandard));
        }

        public List<MarkStandardBase> LoadListFromString(string s)
        {
            List<MarkStandardBase> markStandards = new List<MarkStandardBase>();
            // Conversion happens element by element. The first element that fails throws, and no
            // partial list is returned.
            foreach (PFMarkStandardBase pfMarkStandard in ProfileSerializer.DeserializeXml<List<PFMarkStandardBase>>(s))
            {
                markStandards.Add(PFMarkStandardBase.ToMarkStandard(pfMarkStandard));
            }
            return markStandards;
        }

        public string SaveListToString(List<MarkStandardBase> markStandards)
        {
            // ConvertAll keeps element order. A null or unsupported element throws
            // ArgumentException before any XML is written.
            List<PFMarkStandardBase> pfMarkStandards = markStandards.ConvertAll(PFMarkStandardBase.FromMarkStandard);
            return ProfileSerializer.SerializeXml(pfMarkStandards);
        }
    }
}
